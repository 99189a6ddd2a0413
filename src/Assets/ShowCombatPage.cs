/*
 * On Start, spawns the combat UI and the in-battle settings UI from prefabs supplied by their
 * managers, then hands each instance back to its manager. The settings UI starts hidden.
 */
using UnityEngine;

public class ShowCombatPage : MonoBehaviour {
	// Use this for initialization
	void Start () {
		creatShowCombatPage ();
	}

	public void creatShowCombatPage(){
		GameObject objPrefab02 = CombatUIPageManager.GetInstance ().getCombatUIPref ();
		GameObject obj02 = Instantiate (objPrefab02) as GameObject;
		CombatUIPageManager.GetInstance ().setCombatUI (obj02);

		GameObject gameSetUIPref = GameSetOnBattleManager.GetInstance ().getGameSetUIPref ();
		GameObject gameSetUI = Instantiate (gameSetUIPref) as GameObject;
		gameSetUI.SetActive (false);
		GameSetOnBattleManager.GetInstance ().setGameSetUI (gameSetUI);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
