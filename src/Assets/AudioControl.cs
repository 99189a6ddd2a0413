using UnityEngine;

public class AudioControl : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// These three buttons, 60 pixels apart, drive this object's AudioSource.
	/// </summary>
	void OnGUI() {  
		if(GUI.Button(new Rect(0,60,100,50),"Play")) {  
			audio.Play();  
		}  
		if(GUI.Button(new Rect(0,120,100,50),"Pause")) {  
			audio.Pause();  
		}  
		if(GUI.Button(new Rect(0,180,100,50),"Stop")) {  
			audio.Stop();  
		}  
	}  
}
