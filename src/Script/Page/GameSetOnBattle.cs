/*
 * Runs the in-battle settings panel, which has three entries: index 0 is music, 1 is sound effects
 * and 2 returns to the mode select page. Update polls GlobalData's hand-set input to move
 * selectIndex or confirm, and disPlayBut pulses the selected entry's MYScale while stopping the
 * other two. Confirming toggles music or effects in BMsoundManager, updates the title sprite and
 * SceneManager, then writes both flags to PlayerPrefs under "Musical" and "Sound". openGameSetPage
 * and closeGameSetPage swap this panel with the combat UI's own game set page and set
 * GlobalData.isPause.
 */
using UnityEngine;

public class GameSetOnBattle : MonoBehaviour
{

		public GameObject MusicalGameObject;
		public GameObject SoundGameObject;
		public GameObject MenuGameObject;
		/// <summary>
		/// These are filled in Start and again in openGameSetPage, and toNormalSize and disPlayBut
		/// need them before they run.
		/// </summary>
		MYScale MusicalMYScale;
		MYScale SoundMYScale;
		MYScale MenuMYScale;
		/// <summary>
		/// These mirror the PlayerPrefs values, where 0 means off, and default to 1 when no key is
		/// stored.
		/// </summary>
		int MusicalTag = 1;
		int SoundTag = 1;
		public UISprite MusicalTitleSprite;
		public UISprite SoundTitleSprite;
		private GameObject prefab;
		/// <summary>
		/// Stays in 0..2 because keyUp and keyDown stop at the ends rather than wrapping.
		/// </summary>
		private int selectIndex;

		// Use this for initialization
		void Start ()
		{
				MusicalMYScale = MusicalGameObject.GetComponent<MYScale> ();
				SoundMYScale = SoundGameObject.GetComponent<MYScale> ();
				MenuMYScale = MenuGameObject.GetComponent<MYScale> ();
				setPageOnBattleInit ();
				disPlayBut ();

		}
		
		public void setPageOnBattleInit ()
		{
				// A missing key reads as 1, so a first run starts with both music and effects on.
				MusicalTag = PlayerPrefs.GetInt ("Musical", 1);
				SoundTag = PlayerPrefs.GetInt ("Sound", 1);
				if (MusicalTag == 0) {
						MusicalTitleSprite.spriteName = "MusicalOff";
				} else {
						MusicalTitleSprite.spriteName = "MusicalOn";
				}
				if (SoundTag == 0) {
						SoundTitleSprite.spriteName = "SoundOff";
				} else {
						SoundTitleSprite.spriteName = "SoundOn";
				}
				if (MusicalTag == 1) {
						BMsoundManager.GetInstance ().isMusicOn = true;
				} else {
						BMsoundManager.GetInstance ().isMusicOn = false;
				}
				if (SoundTag == 1) {
						BMsoundManager.GetInstance ().isEffectOn = true;
				} else {
						BMsoundManager.GetInstance ().isEffectOn = false;
				}			
		}
		
		public void clearDate ()
		{
				// The highlight is not refreshed here, so the pulse stays on the old entry until
				// the next move or open.
				selectIndex = 0;
		}
		// Update is called once per frame
		void Update ()
		{
				// These are separate checks, so one frame can handle up, down and enter in that
				// order.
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
				if (selectIndex <= 0) {
						return;
				}
				// toNormalSize acts on the current selectIndex, so it must run before the index
				// changes; disPlayBut then starts the pulse on the new entry.
				toNormalSize ();
				selectIndex--;
				disPlayBut ();
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
		}
		
		private void keyDown ()
		{
				if (selectIndex >= 2) {
						return;
				}
				toNormalSize ();
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "yidongguangbiao");
				selectIndex++;
				disPlayBut ();
		}
		
		void keyEnter ()
		{
				// Only the scale is reset here, and the entry's MYScale stays started, so its
				// pulse resumes on the next frame.
				toNormalSize ();
				GlobalData.GetInstance ().playUIAudio (this.gameObject, "uiqueding");
				enterPressed ();
		}
		
		void enterPressed ()
		{
				buttonAction ();
		}
		
		void displayButton (int _index)
		{
				switch (_index) {
				case 0:
						break;
				case 1:
						break;
				case 2:
						break;
				default:
						break;
				}
		}
	
		void buttonAction ()
		{
				// The toggle follows the manager's current flag, not MusicalTag or SoundTag.
				switch (selectIndex) {
				case 0:
						if (BMsoundManager.GetInstance ().isMusicOn) {
								BMsoundManager.GetInstance ().stopMusic ();
								MusicalTitleSprite.spriteName = "MusicalOff";
                                SceneManager.GetInstance().SetSoundBG(false);
						} else {
								BMsoundManager.GetInstance ().playMusic ();
								MusicalTitleSprite.spriteName = "MusicalOn";
                                SceneManager.GetInstance().SetSoundBG(true);
						}
						break;
				case 1:
						if (BMsoundManager.GetInstance ().isEffectOn) {
								BMsoundManager.GetInstance ().stopEffect ();
								SoundTitleSprite.spriteName = "SoundOff";
				                SceneManager.GetInstance().SetSoundMonster(false);
						} else {
								BMsoundManager.GetInstance ().playEffect ();
								SoundTitleSprite.spriteName = "SoundOn";
                                SceneManager.GetInstance().SetSoundMonster(true);
						}
				
						break;
				case 2:
                        // Invoke waits in scaled time, so with timeScale at 0 the 0.8 s scene load
                        // would never fire.
                        Time.timeScale = 1;
                        GlobalData.pageIndex = PageIndexEnum.MODESELECTPAGE;
						Invoke ("countDowning", 0.8f);
						break;
				default:
						break;
				}

            // This runs after every confirm, including case 2, and stores each manager flag as 1
            // or 0.
            saveSetData();
		}

	private void saveSetData(){
		if (BMsoundManager.GetInstance().isMusicOn)
		    {
				PlayerPrefs.SetInt("Musical", 1);
			
		}else{
				PlayerPrefs.SetInt("Musical", 0);
		}

         if (BMsoundManager.GetInstance().isEffectOn)
		    {
				PlayerPrefs.SetInt("Sound", 1);
			
		}else{
				PlayerPrefs.SetInt("Sound", 0);
		}
	}

	void countDowning(){
		  	Application.LoadLevel ("bomberman");
	}

	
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
						return;
				}
		}

		private void playBoom (int _index)
		{
				switch (_index) {				
				case 0:
						break;
				case 1:
						break;
				case 2:
						break;
				default:
						break;
				}
		}

    public void openGameSetPage(){
		CombatUIPageManager.GetInstance().getCombatUI().closeGameSetPage();
		this.gameObject.SetActive(true);
		GlobalData.isPause = true;
        GlobalData.GetInstance().playUIAudio (this.gameObject, "zanting");
        // disPlayBut below runs right after SetActive, before Start has run on a first activation,
        // so the components are fetched here too.
        MusicalMYScale = MusicalGameObject.GetComponent<MYScale> ();
		SoundMYScale = SoundGameObject.GetComponent<MYScale> ();
		MenuMYScale = MenuGameObject.GetComponent<MYScale> ();
        disPlayBut();
    }

	public void closeGameSetPageSound(){
		GlobalData.GetInstance ().playUIAudio (this.gameObject, "zanting");
		closeGameSetPage();
	}

	/// <summary>
	/// Undoes openGameSetPage: it unpauses, sets allowSet, hides the panel, restores the time scale
	/// and reopens the combat UI's page.
	/// </summary>
	public void closeGameSetPage(){
		GlobalData.isPause = false;
        GlobalData.allowSet = true;
		this.gameObject.SetActive(false);
		Time.timeScale = 1;
		CombatUIPageManager.GetInstance().getCombatUI().openGameSetPage();
	}
	
	void toNormalSize ()
	{
			switch (selectIndex) {
			case 0:
					MusicalMYScale.toNormalScale();
					break;
			case 1:
					SoundMYScale.toNormalScale();
					break;
			case 2:
					MenuMYScale.toNormalScale();
					break;
			default:
					break;
			}
	}

	/// <summary>
	/// Exactly one entry pulses for index 0, 1 or 2; any other index leaves the scales unchanged.
	/// </summary>
	private void disPlayBut ()
	{
			switch (selectIndex) {
			case 0:
					MusicalMYScale.startScale();
					SoundMYScale.stopScale();
					MenuMYScale.stopScale();
					break;
			case 1:
					MusicalMYScale.stopScale();
					SoundMYScale.startScale();
					MenuMYScale.stopScale();
					break;
			case 2:
					MusicalMYScale.stopScale();
					SoundMYScale.stopScale();
					MenuMYScale.startScale();
					break;
			default:
					break;
			}
	}
}
