/*
 * At Start, moves this object along the iTweenPath "effectPath" over 3 seconds, once and without
 * looping, after a 1-second delay.
 */
using UnityEngine;
using System.Collections;

public class RedayBeganPage : MonoBehaviour {

	// Use this for initialization
	void Start () {
		moveToPath();
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void moveToPath(){
		Vector3[] nodes = iTweenPath.GetPath("effectPath");
		
		Hashtable hashOption = new Hashtable();
		hashOption.Add("path", nodes);
		hashOption.Add("time", 3);
		hashOption.Add("movetopath", true);
		hashOption.Add("looptype", iTween.LoopType.none);
		hashOption.Add("delay", 1);
		iTween.MoveTo(gameObject, hashOption);
	}
}
