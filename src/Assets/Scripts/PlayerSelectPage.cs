/*
 * Shows a two-option menu (one player or two players) driven by handset up, down, enter and back
 * inputs, which Update polls each frame. The highlighted option keeps pulsing in scale through
 * iTween, with AnimationScaleEnd switching between growing and shrinking. Enter locks input, plays
 * a sound and after 0.8 s stores the chosen mode in GlobalData and SceneManager, then opens the
 * level-select page. Back opens the mode-select page after the same delay. allowEnter gates all
 * input until pageInit sets it again.
 */
using UnityEngine;
using System.Collections;

using LitJson;
public class PlayerSelectPage : PageBase {

	public GameObject player1;
	public GameObject player2;
	
	/// <summary>
	/// Highlighted option: 0 is player1, 1 is player2; keyUp and keyDown keep it within 0..1.
	/// </summary>
	private int selectIndex = 0;
	/// <summary>
	/// Cleared by enter or back so no input is handled during the 0.8 s delay; only pageInit sets
	/// it back to true.
	/// </summary>
	private bool allowEnter = true;
	private bool isPlayer1Sele = true; // true - player 1, false - player 2
	
	void Start () {}
	
	/// <summary>
	/// Runs when the page is shown: re-enables input and starts the pulse on the current option.
	/// </summary>
	public override void pageInit(){
		allowEnter = true;
		disPlayBut();
	}
	
	// Update is called once per frame
	void Update () {
		if(!allowEnter) return;
		
		if (GlobalData.GetInstance().isHandSetUP())
			keyUp();
		
		if (GlobalData.GetInstance().isHandSetDOWN())
			keyDown();
		
		if (GlobalData.GetInstance().isHandSetENTER())
			keyEnter();
		
		if (GlobalData.GetInstance().isHandSetBACK())
			keyBack();
	}
	
	void resumePlayerMode(){
		selectIndex = 0;
	}
	
	void keyUp(){
			// Moves only from 1 to 0; toNormalSize runs before the index changes so the option
			// losing focus returns to scale 1 before the pulse starts on the new one.
			if (selectIndex >= 1) {
					toNormalSize ();
					selectIndex--;
					disPlayBut ();
					GlobalData.GetInstance ().playUIAudio (gameObject, "yidongguangbiao");
			}
	}
	
	void keyDown(){
			// Mirror of keyUp: moves only from 0 to 1.
			if (selectIndex <= 0) {
					toNormalSize ();
					selectIndex++;
					disPlayBut ();
					GlobalData.GetInstance ().playUIAudio (gameObject, "yidongguangbiao");
			}
	}
	
	void keyEnter(){
		if(!allowEnter) return;
		toNormalSize ();
		allowEnter = false;
		GlobalData.GetInstance().playUIAudio(gameObject, "uiqueding");
		
		// enterNextPage runs after 0.8 s, while allowEnter stays false so no second enter can
		// queue.
		Invoke("enterNextPage",0.8f);
	}
	
	void keyBack(){
		toNormalSize ();
		allowEnter = false;
		Invoke("countDowning", 0.8f);
		GlobalData.GetInstance().playUIAudio(gameObject, "uiqueding");
		// The index resets at once, so the next visit to this page starts on player1.
		resumePlayerMode();
	}
	
	void countDowning(){
		GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
	}
	
	void disPlayBut(){
		switch(selectIndex){
		case 0: scaleToAni(player1, true, gameObject);
			break;
		case 1: scaleToAni(player2, true, gameObject);
			break;
		}
	}
	
	void enterNextPage(){
		// Cancels any other pending Invoke on this component before switching pages.
		CancelInvoke();
		selectButtonEnter();
	}
	
	void selectButtonEnter(){
		// Index 0 gives playerModeState 1 with doublePlayer false; index 1 gives state 2 with
		// doublePlayer true.
		switch(selectIndex){
		case 0:
			GlobalData.playerModeState = 1;
			SceneManager.GetInstance().doublePlayer = false;
			break;
		case 1:
			GlobalData.playerModeState = 2;
			SceneManager.GetInstance().doublePlayer = true;
			break;
		}
		GameSceneManager.GetInstance().getGameScene().openSelectGameLevelPage();	
		resumePlayerMode();
	}
	
	/// <summary>
	/// Scales _gameObject over 0.5 s to (1.05, 1.01, 1) when isbig, else to (0.95, 0.99, 1); on
	/// completion iTween calls AnimationScaleEnd on constGameObject with "true" or "false" for the
	/// direction just finished.
	/// </summary>
	void scaleToAni(GameObject _gameObject, bool isbig,GameObject constGameObject){
		Hashtable hashOption = new Hashtable();
		hashOption.Add("time", 0.5);
		hashOption.Add("looptype", iTween.LoopType.none);
		hashOption.Add("easeType",iTween.EaseType.linear);
		hashOption.Add("oncomplete", "AnimationScaleEnd");
		if(isbig){
			hashOption.Add("x", 1.05);
			hashOption.Add("y", 1.01);
			hashOption.Add("z", 1);
			hashOption.Add("oncompleteparams", "true");
		}else{
			hashOption.Add("x", 0.95);
			hashOption.Add("y", 0.99);
			hashOption.Add("z", 1);
			hashOption.Add("oncompleteparams", "false");
		}
		hashOption.Add("oncompletetarget",constGameObject);
		iTween.ScaleTo(_gameObject, hashOption);
	}
	
	/// <summary>
	/// After a grow ("true") it shrinks, after a shrink it grows, each time on the option
	/// selectIndex points to now.
	/// </summary>
	void AnimationScaleEnd(string _value){
		GameObject _gameObject = null;
		if(selectIndex == 0){
			_gameObject = player1;
		}else{
			_gameObject = player2;
		}
		
		if(_value == "true")
			scaleToAni(_gameObject, false, gameObject);
		else
			scaleToAni(_gameObject, true, gameObject);
	}
	
	/// <summary>
	/// Returns the currently selected option to scale (1, 1, 1) over 0.1 s; callers run it before
	/// selectIndex changes or the page is left.
	/// </summary>
	void toNormalSize(){
		GameObject _gameObject = null;
		if(selectIndex == 0){
			_gameObject = player1;
		}else{
			_gameObject = player2;
		}
		Hashtable hashOption1 = new Hashtable();
		hashOption1.Add("time",0.1);
		hashOption1.Add("looptype",iTween.LoopType.none);
		hashOption1.Add("easeType",iTween.EaseType.linear);
		hashOption1.Add("x", 1);
		hashOption1.Add("y", 1);
		hashOption1.Add("z", 1);
		iTween.ScaleTo(_gameObject, hashOption1);
	}
}
