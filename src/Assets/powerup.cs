using UnityEngine;
using System.Collections;

public class powerup : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StartMove(){
		// Moves once to y 0.1 over 3 seconds, starting after a 1-second delay.
		Hashtable move = new Hashtable();
		move.Add("y", 0.1);
		move.Add("time", 3);
		move.Add("looptype" , iTween.LoopType.none);
		move.Add("delay" , 1);
		iTween.MoveTo (gameObject, move);

	}
}
