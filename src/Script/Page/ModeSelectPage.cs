/*
 * Mode selection menu with two entries. Each time PageBase.setPageShow calls pageInit, the menu
 * unpauses the game, applies the stored audio settings and starts the pulse on the selected entry.
 * Up and down move the selection within 0..1, and Back calls BXJoystickBinding.GoExit. Enter locks
 * input, and 0.8 s later it opens the player select page or the set page on the game scene, then
 * unlocks input and resets the selection. The pulse works the same way as on the game over page:
 * scaleToAni and AnimationScaleEnd keep calling each other.
 */
using UnityEngine;
using System.Collections;

public class ModeSelectPage : PageBase
{

		public GameObject maoXianMode;

		public GameObject gameSetMode;

		/// <summary>
		/// 0 selects maoXianMode and 1 selects gameSetMode.
		/// </summary>
		int selectIndex;

		/// <summary>
		/// Closed from Enter until selectButtonEnter runs; while closed, inputDeviceControl handles
		/// no keys.
		/// </summary>
		bool allowEnter = true;

		/// <summary>
		/// selectIndex is not reset here; clearData sets it to 0 after each Enter, so a menu shown
		/// again usually starts on entry 0.
		/// </summary>
		public override void pageInit ()
		{
				GlobalData.isPause = false;
		
				initAudio ();
        
				displayButton (selectIndex);
		}

		void Start ()
		{
		}

		/// <summary>
		/// Also starts or stops the AudioSource on Camera.main, so the main camera needs one; a
		/// missing key reads as 1 (on).
		/// </summary>
		private void initAudio ()
		{
				if (PlayerPrefs.GetInt ("Musical", 1) == 1) {
						Camera.main.gameObject.GetComponent<AudioSource> ().Play ();
						BMsoundManager.GetInstance ().isMusicOn = true;
				} else {
						Camera.main.gameObject.GetComponent<AudioSource> ().Stop ();
						BMsoundManager.GetInstance ().isMusicOn = false;
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
						BMsoundManager.GetInstance ().isEffectOn = true;
				} else {						
						BMsoundManager.GetInstance ().isEffectOn = false;
				}
		}
	
		// Update is called once per frame
		void Update ()
		{
				inputDeviceControl ();
		}

		private void inputDeviceControl ()
		{
				if (!allowEnter) {
						return;
				}
				if (GlobalData.GetInstance ().isHandSetUP ()) {
						keyUp ();
				}
				if (GlobalData.GetInstance ().isHandSetDOWN ()) {
						keyDown ();
				}
				if (GlobalData.GetInstance ().isHandSetBACK ()) {
						// GoExit is called with an empty string.
						BXJoystickBinding.GoExit (string.Empty);
				}
				if (GlobalData.GetInstance ().isHandSetENTER ()) {
						if (!allowEnter) {
								return;
						}
						// Closing the gate first means that repeated Enter presses during the 0.8
						// s wait schedule no second switch.
						allowEnter = false;
						GlobalData.GetInstance ().playUIAudio (this.gameObject, "uiqueding");
						Invoke ("enterNextPage", 0.8f);
				}
		}

	private void enterNextPage ()
		{
				// Removes every pending Invoke on this behaviour before acting on the selection.
				CancelInvoke();
				selectButtonEnter (selectIndex);
		}

		private void keyUp ()
		{
				if (selectIndex <= 0) {
						return;
				}
				toNormalSize ();
				selectIndex--;
				displayButton (selectIndex);	
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
		}

		private void keyDown ()
		{
				if (selectIndex >= 1) {
						return;
				}
				toNormalSize ();
				selectIndex++;
				displayButton (selectIndex);
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
		}

		void displayButton (int _index)
		{
				switch (_index) {
				case 0:
						scaleToAni (maoXianMode, true, this.gameObject);
						break;
				case 1:
						scaleToAni (gameSetMode, true, this.gameObject);
						break;
				default:
						break;
				}
		}

		/// <summary>
		/// An out-of-range index opens nothing, but input is still reopened and the selection
		/// reset.
		/// </summary>
		void selectButtonEnter (int _index)
		{
				switch (_index) {
				case 0:
						GameSceneManager.GetInstance ().getGameScene ().openPlayerSelectPage ();
						break;
				case 1:
						GlobalData.curPlayMode = 0; //进入正常游戏模式
						GameSceneManager.GetInstance ().getGameScene ().openSetPage ();
						break;
				default:
						break;
				}
				// Reopened here so the page accepts keys again the next time it is shown.
				allowEnter = true;
				clearData ();
		}
		/// <summary>  清理数据 </summary>
		private void clearData(){
				selectIndex = 0;
		}
	
		/// <summary>
		/// Same settings as GameOverPage.scaleToAni: scales to (1.05, 1.01, 1) or (0.95, 0.99, 1)
		/// over 0.5 s, then sends AnimationScaleEnd with "true" or "false" to constGameObject.
		/// </summary>
		void scaleToAni (GameObject _gameObject, bool isbig, GameObject constGameObject)
		{
				Hashtable scaleTo = new Hashtable ();
				scaleTo.Add ("time", 0.5);
				scaleTo.Add ("looptype", iTween.LoopType.none);
				scaleTo.Add ("easeType", iTween.EaseType.linear);
				scaleTo.Add ("oncomplete", "AnimationScaleEnd");
				if (isbig) {
						scaleTo.Add ("x", 1.05);
						scaleTo.Add ("y", 1.01);
						scaleTo.Add ("z", 1);
						scaleTo.Add ("oncompleteparams", "true");
				} else {
						scaleTo.Add ("x", 0.95);
						scaleTo.Add ("y", 0.99);
						scaleTo.Add ("z", 1);
						scaleTo.Add ("oncompleteparams", "false");
				}
		
				scaleTo.Add ("oncompletetarget", constGameObject);
			
				iTween.ScaleTo (_gameObject, scaleTo);
		}
	
		/// <summary>
		/// Reverses the last half of the pulse on the entry chosen by the current selectIndex,
		/// which makes the pulse repeat with no end.
		/// </summary>
		void AnimationScaleEnd (string _value)
		{
				GameObject _gameObject = null;
				if (selectIndex == 0) {
						_gameObject = maoXianMode;
				} else {
						_gameObject = gameSetMode;
				}
				if (_value == "true") {
					
						scaleToAni (_gameObject, false, this.gameObject);
				} else {
						scaleToAni (_gameObject, true, this.gameObject);
				}
		}
	
		/// <summary>
		/// Resets the currently selected entry to scale 1 over 0.1 s; keyUp and keyDown call it
		/// before changing the index.
		/// </summary>
		void toNormalSize ()
		{
				GameObject _gameObject = null;
				if (selectIndex == 0) {
						_gameObject = maoXianMode;
				} else {
						_gameObject = gameSetMode;
				}
				Hashtable scaleTo = new Hashtable ();
				scaleTo.Add ("time", 0.1);
				scaleTo.Add ("looptype", iTween.LoopType.none);
				scaleTo.Add ("easeType", iTween.EaseType.linear);			
				scaleTo.Add ("x", 1);
				scaleTo.Add ("y", 1);
				scaleTo.Add ("z", 1);		
				iTween.ScaleTo (_gameObject, scaleTo);
		}
}
