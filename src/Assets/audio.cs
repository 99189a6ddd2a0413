/*
 * Controls the AudioSource on the same object. Play applies the volume and starts it only when
 * SceneManager's SounMonster is set and both fields are non-null.
 */
using UnityEngine;




public class audio : MonoBehaviour {
	public string _musicName ;          //音乐文件的路径+文件名
	public AudioSource _music;        //AudioSource播放音源
	public float _musicVolume = 2f;  //音量大小，设置为2f是为了，实践使用时候通过增大音量来确保游戏音乐在复杂的游戏环境中被听到
	
	void Start () {
		_music = this.transform.GetComponent<AudioSource> (); 
	}

	void Update () {
	
	}
	
	//播放音乐
	public void Play(){
		if(!SceneManager.GetInstance ().SounMonster){
			return;
		}
		if (_musicName == null || _music == null) {
			return ;
		}

		_music.volume = _musicVolume;                                     
		_music.Play ();
	}
	//停止播放音乐
	public void Stop(){
		_music.Stop ();
	}
}
