/*
 * Keeps two audio sources, one for music and one for effects, which Start adds to the object named
 * "Main Camera", and a shared instance looked up on that same object. The play and stop methods
 * only set the isMusicOn and isEffectOn flags, while the pause and volume methods act on the
 * sources.
 */
using UnityEngine;


public class BMsoundManager : MonoBehaviour {
	AudioSource _audioMusic;
	AudioSource _audioEffect;
	public AudioClip _clipStart;
	public AudioClip _clipEffect;

	public bool isMusicOn;
	public bool isEffectOn;

	public static BMsoundManager instance;

	public static BMsoundManager GetInstance(){
		if(instance == null){
			// GameObject.Find returns null when no active "Main Camera" exists.
			instance = GameObject.Find("Main Camera").GetComponent<BMsoundManager>();
		}
		return instance;
	}

	// Use this for initialization
	void Start () {


		_audioMusic = GameObject.Find("Main Camera").AddComponent<AudioSource>();
		_audioEffect = GameObject.Find("Main Camera").AddComponent<AudioSource>();
	}

	public void playEffect(){

		isEffectOn = true;
	}
	/// <summary>
	/// The pause and volume methods need Start to have run first, because the sources are created
	/// there.
	/// </summary>
	public void pauseEffect(){
		_audioEffect.Pause ();
	}

	public void stopEffect(){
		isEffectOn = false;
	}
	public void playMusic(){
		isMusicOn = true;
	}
	public void pauseMusic(){
		_audioMusic.Pause ();
	}
	public void stopMusic(){
		isMusicOn = false;
	}

	public void effectVolume(float  _value){
		_audioEffect.volume = _value;
	}

	public void musicVolume(float  _value){
		_audioMusic.volume = _value;
	}

}
