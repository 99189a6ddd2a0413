/*
 * Pulses an object's x scale while started, stepping a countdown from 60 by 1.2 per frame and
 * mapping it through three bands; stopScale freezes the current scale, and toNormalScale resets it
 * to 1.
 */
using UnityEngine;

public class MYScale : MonoBehaviour {

	private float timeScale = 60;
	private bool isStop = true;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	if(isStop){
			return;
		}
		
		// For example, 58.8 gives x ≈ 0.996, 44.4 gives ≈ 0.952, 14.4 gives ≈ 1.048, and at 0 or
		// below the scale snaps to 1 and the count restarts.
		timeScale -= 1.2f;
		if(timeScale>0 && timeScale<15){
			float x = timeScale / 300;
			transform.localScale = new Vector3(x+1, 1, 1);
			return;
		}
		if(timeScale>15 && timeScale<45){
			float x = timeScale / (-300);
			transform.localScale = new Vector3(x+1.1f, 1, 1);
			return;
		}
		if(timeScale>45 && timeScale<60){
			float x = timeScale / 300;
			transform.localScale = new Vector3(x+0.8f, 1, 1);
			return;
		}
		if(timeScale<=0){	
			transform.localScale = new Vector3(1, 1, 1);
			timeScale = 60;
			return;
		}
	}
	
	public void stopScale(){
		isStop = true;
	}
	
	public void startScale(){
		isStop = false;
	}
	
	public void toNormalScale(){
		transform.localScale = new Vector3(1, 1, 1);
	}
}
