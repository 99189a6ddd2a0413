/*
 * Settings menu with three entries: music, sound and back to menu. W and S move the selection
 * within 0..2, and only the selected entry's object is active. Return toggles music or effects
 * through BMsoundManager, or opens the mode select page. Clicks arrive through UIEventListener at
 * ButtonClick, which only turns music or effects on and does not toggle them.
 */
using UnityEngine;

public class GameSetPage : MonoBehaviour
{
		
		public GameObject MusicalButton;

		public GameObject SoundButton;

		public GameObject MenuButton;

		/// <summary>
		/// 0 is music, 1 is sound and 2 is menu; it starts at 0.
		/// </summary>
		int selectIndex;
	
		/// <summary>
		/// Handlers are attached in Awake, so they are in place before Start draws the first
		/// selection.
		/// </summary>
		void Awake ()
		{
				UIEventListener.Get (MusicalButton).onClick = ButtonClick;
				UIEventListener.Get (SoundButton).onClick = ButtonClick;
				UIEventListener.Get (MenuButton).onClick = ButtonClick;
		}
		// Use this for initialization
		void Start ()
		{
				displayButton (selectIndex);
		}
		
		// Update is called once per frame
		void Update ()
		{
				// GetKeyUp fires once per key release; the bounds checks keep the index within
				// 0..2.
				if (Input.GetKeyUp (KeyCode.S)) {
						if (selectIndex < 2) {
								selectIndex++;
								displayButton (selectIndex);
						}
				}
				if (Input.GetKeyUp (KeyCode.W)) {
						if (selectIndex > 0) {
								selectIndex--;
								displayButton (selectIndex);
						}
				}
				if (Input.GetKeyUp (KeyCode.Return)) {
						buttonAction (selectIndex);	
				}
		}
		
		/// <summary>
		/// Exactly one of the three objects stays active; an out-of-range index leaves them
		/// unchanged.
		/// </summary>
		void displayButton (int _index)
		{
				switch (_index) {
				case 0:
						MusicalButton.SetActive (true);
						SoundButton.SetActive (false);
						MenuButton.SetActive (false);
						break;
				case 1:
						MusicalButton.SetActive (false);
						SoundButton.SetActive (true);
						MenuButton.SetActive (false);
						break;
				case 2:
						MusicalButton.SetActive (false);
						SoundButton.SetActive (false);
						MenuButton.SetActive (true);
						break;
				default:
						break;
				}
		}
		
		/// <summary>
		/// Each toggle follows the manager's current flag: if music is on it is stopped, otherwise
		/// it is played, and effects work the same way.
		/// </summary>
		void buttonAction (int _index)
		{
				switch (_index) {
				case 0:
						if(BMsoundManager.GetInstance().isMusicOn){
							BMsoundManager.GetInstance().stopMusic();
						}else{
							BMsoundManager.GetInstance().playMusic();
						}
						break;
				case 1:
						if(BMsoundManager.GetInstance().isEffectOn){
							BMsoundManager.GetInstance().stopEffect();
						}else{
							BMsoundManager.GetInstance().playEffect();
						}						
						break;
				case 2:
						GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
						break;
				default:
						break;
				}
		}
		
		/// <summary>
		/// Matches on exact GameObject names, so renaming a button object stops its click from
		/// doing anything.
		/// </summary>
		void ButtonClick (GameObject button)
		{
				if (button.name == "MusicalButton") {
						BMsoundManager.GetInstance ().playMusic ();
						return;
				}
				if (button.name == "SoundButton") {
						BMsoundManager.GetInstance ().playEffect ();
						return;
				}
				if (button.name == "MenuButton") {
						GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
						return;
				}
		}
}
