/*
 * Runs the menu shown when a battle ends. The menu has two buttons, and picking one records the
 * next page in GlobalData and reloads the "bomberman" scene. Start closes the combat set page,
 * resets the selection and starts the pulse on the selected button. It also moves the title along
 * an iTween path and keeps input locked until animationStop runs 2 s later. The pulse is a loop:
 * scaleToAni grows or shrinks a button, and iTween then calls AnimationScaleEnd, which starts the
 * opposite scale. Enter locks input, and 0.8 s later selectButtonEnter picks the page and loads
 * the scene.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class GameOverPage : PageBase {

		/// <summary>
		/// Set only by GetInstance, so an instance placed in a scene some other way is not cached
		/// here.
		/// </summary>
		private static GameOverPage instance;
		//-----------------UI-----------------
		public UISprite gameOverTitleSprite;
		/// <summary>
		/// 0 selects continueGameObject and 1 selects endGameObject; keyUp and keyDown keep it
		/// within 0..1.
		/// </summary>
		int selectIndex;
		public GameObject continueGameObject;
		public GameObject endGameObject;
		bool isAllowMove = true; //是否允许移动，在播放动画时禁止玩家控制
		bool isAllowLevel = true; //是否允许移动，在播放动画时禁止玩家控制

		/// <summary>
		/// On the first call this loads the prefab named by gameDef, instantiates it and caches its
		/// component; later calls return the cached component.
		/// </summary>
		public static GameOverPage GetInstance ()
		{
				if (instance == null) {					
						GameObject res = Resources.Load (gameDef.GetInstance ().GameOverPage_prefab) as GameObject;
						GameObject go = Instantiate (res) as GameObject;

						instance = go.GetComponent<GameOverPage> ();
				}
				return instance;
		}

		void Start ()
		{
				CombatUIPageManager.GetInstance ().getCombatUI ().closeGameSetPage ();
                isAllowMove = true;
                // Update ignores all keys until animationStop sets this flag at 2 s; the title
                // move (1 s delay plus 0.5 s) has finished by then.
                isAllowLevel = false;
				GlobalData.allowSet = false;
				this.gameObject.SetActive (true);
				initSound ();
				resumePlayerMode ();
				disPlayBut ();
				movePath ();
				Invoke ("animationStop", 2f);
 
		}

		/// <summary>
		/// A key that was never stored reads as 1, so music and effects default to on; this only
		/// sets the manager's flags.
		/// </summary>
		private void initSound ()
		{
				if (PlayerPrefs.GetInt ("Musical", 1) == 1) {
						BMsoundManager.GetInstance ().isMusicOn = true;
				} else {
						BMsoundManager.GetInstance ().isMusicOn = false;
				}
				if (PlayerPrefs.GetInt ("Sound", 1) == 1) {
						BMsoundManager.GetInstance ().isEffectOn = true;
				} else {
						
						BMsoundManager.GetInstance ().isEffectOn = false;
				}
		}

		private void resumePlayerMode ()
		{
				selectIndex = 0;
		}

		private void animationStop ()
		{
				isAllowLevel = true;
		}

		void Update ()
		{
				// Both gates must be open. After Enter, isAllowMove stays false, so no further key
				// is handled before the scene loads.
				if (!isAllowLevel || !isAllowMove) {
						return;
				}
				if (GlobalData.GetInstance ().isHandSetUP ()) {
						keyUp ();
				}
				if (GlobalData.GetInstance ().isHandSetDOWN ()) {
						keyDown ();
				}
				if (GlobalData.GetInstance ().isHandSetENTER ()) {
						keyEnter ();
				}
		}

		private void keyUp ()
		{
				// Moves the selection from 1 to 0; at 0 it returns without sound. toNormalSize
				// runs before the decrement so the old button is reset.
				if (selectIndex < 1) {
						return;
				}
				toNormalSize ();
				selectIndex--;
				disPlayBut ();
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
				
		}

		private void keyDown ()
		{
				// Mirror of keyUp: moves the selection only from 0 to 1.
				if (selectIndex > 0) {
						return;
				}
				toNormalSize ();
				selectIndex++;
				disPlayBut ();
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
				
		}

		private void keyEnter ()
		{
				// The page switch itself happens in enterNextPage, 0.8 s later through Invoke.
				toNormalSize ();
                isAllowMove = false;
				GlobalData.isFromBattle = true;
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "uiqueding");
				Invoke ("enterNextPage", 0.8f);
				
		}

		/// <summary>
		/// allowSet, cleared in Start and openGameOverPage, is turned back on before the level
		/// load.
		/// </summary>
		private void loadScene ()
		{
            GlobalData.allowSet = true;
            Application.LoadLevel ("bomberman");
		}

		/// <summary>
		/// Starts the growing half of the pulse on the selected button; any other index starts
		/// nothing.
		/// </summary>
		private void disPlayBut ()
		{
				switch (selectIndex) {
				case 0:
						scaleToAni (continueGameObject, true, this.gameObject);
						break;
				case 1:
						scaleToAni (endGameObject, true, this.gameObject);
						break;
				default:
						break;
				}
		}

		/// <summary>
		/// Repeats Start's setup without the title motion, the input gates or closing the combat
		/// set page.
		/// </summary>
		public void openGameOverPage ()
		{
				GlobalData.allowSet = false;
				this.gameObject.SetActive (true);
				resumePlayerMode ();
				initSound ();
				disPlayBut ();
		}

		public void closeGameOverPage ()
		{
				this.gameObject.SetActive (false);
		}

		/// <summary>
		/// The title sprite follows the iTweenPath "movePathd" for 0.5 s after a 1 s delay; when it
		/// ends, iTween sends AnimationEnd("end") to this gameObject.
		/// </summary>
		public void movePath ()
		{
				Vector3[] path = iTweenPath.GetPath ("movePathd");
				
				Hashtable moveTo = new Hashtable ();
				moveTo.Add ("path", path);
				moveTo.Add ("time", 0.5);
				moveTo.Add ("movetopath", true);
				moveTo.Add ("looptype", iTween.LoopType.none);
				moveTo.Add ("delay", 1);
				moveTo.Add ("oncomplete", "AnimationEnd");
				moveTo.Add ("oncompleteparams", "end");
				moveTo.Add ("oncompletetarget", this.gameObject);
				iTween.MoveTo (gameOverTitleSprite.gameObject, moveTo);
		}

		private void enterNextPage ()
		{
				// Removes every pending Invoke on this behaviour, including animationStop if it
				// has not fired yet.
				CancelInvoke();
				selectButtonEnter ();
		}

		/// <summary>
		/// Index 0 sets SELECTGAMELEVELPAGE and flags a back situation; index 1 sets
		/// MODESELECTPAGE. Either way, the scene loads after the page index is stored.
		/// </summary>
		private void selectButtonEnter ()
		{
				switch (selectIndex) {
				case 0:
						GlobalData.pageIndex = PageIndexEnum.SELECTGAMELEVELPAGE;
						GlobalData.isHaveBackSituation = true;
						break;
				case 1:
						GlobalData.pageIndex = PageIndexEnum.MODESELECTPAGE;
						break;
				}				
				
				loadScene ();
				resumePlayerMode ();
		}
	
		/// <summary>
		/// When isbig is true the button scales to (1.05, 1.01, 1), otherwise to (0.95, 0.99, 1),
		/// over 0.5 s. The completion message goes to constGameObject with "true" or "false" as a
		/// string.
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
		/// Reverses the last half of the pulse, so the pulse repeats with no end. The button is
		/// chosen from the current selectIndex (0 gives continue, anything else gives end), not
		/// from the object that finished.
		/// </summary>
		void AnimationScaleEnd (string _value)
		{
				GameObject _gameObject = null;
				if (selectIndex == 0) {
						_gameObject = continueGameObject;
				} else {
						_gameObject = endGameObject;
				}
				if (_value == "true") {
					
						scaleToAni (_gameObject, false, this.gameObject);
				} else {
						scaleToAni (_gameObject, true, this.gameObject);
				}
		}
	
		/// <summary>
		/// Scales the currently selected button back to 1 over 0.1 s.
		/// </summary>
		void toNormalSize ()
		{
				GameObject _gameObject = null;
				if (selectIndex == 0) {
						_gameObject = continueGameObject;
				} else {
						_gameObject = endGameObject;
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
