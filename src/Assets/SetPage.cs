/*
 * Runs a settings page driven by handset input: UP and DOWN move a selection over three entries
 * (music toggle, sound-effect toggle, back), and the selected entry pulses in size through chained
 * iTween scale tweens. ENTER plays a confirm sound and, after a 0.8 s delay, runs the selected
 * entry's action; BACK returns to mode selection at once. The on/off choices live in
 * BMsoundManager's flags and are saved to and loaded from the PlayerPrefs keys "Musical" and
 * "Sound".
 */
using UnityEngine;
using System.Collections;

public class SetPage : PageBase {

	public GameObject MusicalGameObject;
	public GameObject SoundGameObject; 
	public GameObject MenuGameObject; 
	public UISprite MusicalTitleSprite; 
	public UISprite SoundTitleSprite; 
	public UISprite MenuTitleSprite;


	/// <summary>
	/// 0 is the music entry, 1 the sound entry, 2 the back entry; Update keeps it within 0..2.
	/// </summary>
	private int selectIndex = 0;
	/// <summary>
	/// Cleared on ENTER so Update ignores input during the delayed action; buttonAction sets it
	/// again when done.
	/// </summary>
	private bool isAllowMove = true;

	/// <summary>
	/// Copies of the saved PlayerPrefs values, 1 for on and 0 for off, starting at 1 until
	/// initSound reads them.
	/// </summary>
	private int MusicalTag = 1;
	private int SoundTag = 1;


	/// <summary>
	/// Order matters: saved values are loaded and applied before input is re-enabled and the
	/// current entry starts pulsing.
	/// </summary>
	public override void pageInit(){
		initSound ();
		setPageOnBattleInit ();
		isAllowMove = true;
		disPlayBut ();
	}

	public void setPageOnBattleInit(){
		if(MusicalTag == 0){
			MusicalTitleSprite.spriteName = "MusicalOff";
		}else{
			MusicalTitleSprite.spriteName = "MusicalOn";
		}

		if(SoundTag == 0){
			SoundTitleSprite.spriteName = "SoundOff";
		}else{
			SoundTitleSprite.spriteName = "SoundOn";
		}

		if(MusicalTag == 1){
			BMsoundManager.GetInstance().isMusicOn = true;
		}else{
			BMsoundManager.GetInstance().isMusicOn = false;
		}

		if(SoundTag == 1){
			BMsoundManager.GetInstance().isEffectOn = true;
		}else{
			BMsoundManager.GetInstance().isEffectOn= false;
		}

	}
	

	// Use this for initialization
	void Start () {
	}

	private void initSound(){
		// The default of 1 means both music and effects start on when nothing has been saved yet.
		MusicalTag = PlayerPrefs.GetInt ("Musical" ,1);
		SoundTag =  PlayerPrefs.GetInt ("Sound" ,1);

		if(MusicalTag == 0){
			MusicalTitleSprite.spriteName = "MusicalOff";
		}else{
			MusicalTitleSprite.spriteName = "MusicalOn";
		}
		
		if(SoundTag == 0){
			SoundTitleSprite.spriteName = "SoundOff";
		}else{
			SoundTitleSprite.spriteName = "SoundOn";
		}

		if(MusicalTag == 1){
			BMsoundManager.GetInstance().isMusicOn = true;
		}else{
			BMsoundManager.GetInstance().isMusicOn = false;
		}
		
		if(SoundTag == 1){
			BMsoundManager.GetInstance().isEffectOn = true;
		}else{
			BMsoundManager.GetInstance().isEffectOn= false;
		}
	}

	public void clearDate(){
		selectIndex = 0;
	}
	
	// Update is called once per frame
	void Update () {
		if (!isAllowMove) {
			return;	
		}

		if (GlobalData.GetInstance().isHandSetDOWN()) {
			// toNormalSize runs before the index changes so the entry being left shrinks back, not
			// the newly selected one.
			if(selectIndex < 2){
				toNormalSize();
				GlobalData.GetInstance().playUIAudio(gameObject , "yidongguangbiao" );
				selectIndex++;
				disPlayBut();
			}
			
		}
		
		if (GlobalData.GetInstance().isHandSetUP()) {
			if(selectIndex > 0){
				toNormalSize();
				selectIndex--;
				disPlayBut();
				GlobalData.GetInstance().playUIAudio(gameObject , "yidongguangbiao" );

			}
			
		}
		
		if(GlobalData.GetInstance().isHandSetENTER()){
			toNormalSize();
			GlobalData.GetInstance().playUIAudio(gameObject , "uiqueding" );
			// The action waits 0.8 s, which gives the confirm sound time to play; blocking input
			// stops repeated presses from queuing more actions.
			Invoke("enterPress" , 0.8f);
			isAllowMove = false;
		}
		if(GlobalData.GetInstance().isHandSetBACK()){
			toNormalSize();
			GlobalData.pageIndex = PageIndexEnum.MODESELECTPAGE;
			// Saves before leaving so toggles made on this page persist.
			saveSetData();
			GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
		}
	}

	private void displayButton(int _index){
		switch(_index){
		case 0:
			break;
		case 1:
			break;
		case 2:
			break;
		// end of case 
		default:
			break;
		}
	}

	/// <summary>
	/// Toggles read BMsoundManager's current flags rather than MusicalTag/SoundTag, then
	/// saveSetData writes those flags back, so the saved values follow each toggle.
	/// </summary>
	private void buttonAction(int _index){
		switch(_index){
		case 0:
			// user press Musical on off  button
			if(BMsoundManager.GetInstance().isMusicOn){
				BMsoundManager.GetInstance().stopMusic();
				// The main camera's AudioSource is stopped and started together with the manager's
				// music.
				Camera.main.GetComponent<AudioSource>().Stop();
				MusicalTitleSprite.spriteName = "MusicalOff";
			}else{
				BMsoundManager.GetInstance().playMusic();
				Camera.main.GetComponent<AudioSource>().Play();
				MusicalTitleSprite.spriteName = "MusicalOn";
			}
			break;
		case 1:
			// user press sound on off  button
			if(BMsoundManager.GetInstance().isEffectOn){
				BMsoundManager.GetInstance().stopEffect();
				SoundTitleSprite.spriteName = "SoundOff";
			}else{
				BMsoundManager.GetInstance().playEffect();
				SoundTitleSprite.spriteName = "SoundOn";
			}
			break;
		case 2:
			// user press back  button
			GlobalData.pageIndex = PageIndexEnum.MODESELECTPAGE;
			GameSceneManager.GetInstance().getGameScene().openModeSelectPage();
			break;
		// end of case 
		default:
			break;
		}

		// Runs for every index, including back, so settings are saved before the page is left too.
		saveSetData ();
		disPlayBut ();
		isAllowMove = true;
	}


	private void saveSetData(){
		if (BMsoundManager.GetInstance ().isMusicOn) {
			PlayerPrefs.SetInt("Musical" ,  1);
		} else {
			PlayerPrefs.SetInt("Musical" ,  0);
		}

		if (BMsoundManager.GetInstance ().isEffectOn) {
			PlayerPrefs.SetInt("Sound" ,  1);
		} else {
			PlayerPrefs.SetInt("Sound" ,  0);
		}
	}


	private void ButtonClick(GameObject button){
		if(button.name == "MusicalButton")
		{
			BMsoundManager.GetInstance().playMusic();
			return ;
		}
		if(button.name == "SoundButton")
		{
			BMsoundManager.GetInstance().playEffect();
			return ;
		}
		if(button.name == "MenuButton")
		{
			return ;
		}
	}

	/// <summary>
	/// Runs the selected entry's action; after back (index 2) the selection resets to 0, so the
	/// page reopens on the music entry.
	/// </summary>
	public void Event(object sender, Spine.EventTriggeredArgs e){
		isAllowMove = true;
		buttonAction (selectIndex);

		if (selectIndex == 2) {
			clearDate();		
		}	
	}

	// 显示当前选择控件的状态
	private void disPlayBut(){
		switch(selectIndex){
		case 0:
			scaleToAni(MusicalGameObject , true , gameObject);
			break;
		case 1:
			scaleToAni(SoundGameObject , true , gameObject);
			break;
		case 2:
			scaleToAni(MenuGameObject , true , gameObject);
			break;
			// end of case 
		default:
			break;
		}
	}

		private void enterPress(){
		// Cancels every pending Invoke on this behaviour, not only this one.
		CancelInvoke();
		selectButtonEnter();
	}
	
	private void selectButtonEnter () {
		buttonAction(selectIndex);
	}


	/// <summary>
	/// Tweens over 0.5 s to 1.05×1.01 when isbig is true, else to 0.95×0.99; on completion iTween
	/// calls AnimationScaleEnd on constGameObject with "true" or "false" to say which way it went.
	/// </summary>
	private void scaleToAni(GameObject _gameObject , bool isbig , GameObject constGameObject){
		Hashtable scaleToParams = new Hashtable();
		scaleToParams.Add("time" , 0.5 );
		scaleToParams.Add("looptype" , iTween.LoopType.none);
		scaleToParams.Add("easeType" , iTween.EaseType.linear);
		scaleToParams.Add("oncomplete","AnimationScaleEnd");
		
		if(isbig){
			scaleToParams.Add("x" , 1.05 );
			scaleToParams.Add("y" , 1.01 );
			scaleToParams.Add("z" , 1 );
			scaleToParams.Add ("oncompleteparams", "true");
		}else{
			scaleToParams.Add("x" , 0.95 );
			scaleToParams.Add("y" , 0.99 );
			scaleToParams.Add("z" , 1 );
			scaleToParams.Add ("oncompleteparams", "false");
		}
		
		scaleToParams.Add ("oncompletetarget", constGameObject);
		iTween.ScaleTo(_gameObject ,scaleToParams);
	}
	
	/// <summary>
	/// Keeps the pulse going: a finished grow ("true") starts a shrink and a finished shrink starts
	/// a grow, always on the currently selected entry, e.g. index 1 grows SoundGameObject to 1.05,
	/// then shrinks it to 0.95, and so on.
	/// </summary>
	void AnimationScaleEnd(string _value){
		GameObject _gameObject = null;
		switch(selectIndex){
		case 0:
			_gameObject = MusicalGameObject;
			break;
		case 1:
			_gameObject = SoundGameObject ;
			break;
		case 2:
			_gameObject = MenuGameObject ;
			break;
			// end of case 
		default:
			break;
		}
		
		if(_value == "true"){
			scaleToAni(_gameObject , false , gameObject);
		}else{
			scaleToAni(_gameObject , true , gameObject);
		}
	}
	
	/// <summary>
	/// Resets the selected entry to scale 1 in 0.1 s with no completion callback, so it must run
	/// while selectIndex still points at that entry.
	/// </summary>
	private void toNormalSize(){
		GameObject _gameObject = null;
		switch(selectIndex){
		case 0:
			_gameObject = MusicalGameObject;
			break;
		case 1:
			_gameObject = SoundGameObject ;
			break;
		case 2:
			_gameObject = MenuGameObject ;
			break;
			// end of case 
		default:
			break;
		}
		
		Hashtable scaleToParams = new Hashtable();
		scaleToParams.Add("time" , 0.1 );
		scaleToParams.Add("looptype" , iTween.LoopType.none);
		scaleToParams.Add("easeType" , iTween.EaseType.linear);
		scaleToParams.Add("x" , 1 );
		scaleToParams.Add("y" , 1 );
		scaleToParams.Add("z" , 1 );
		iTween.ScaleTo(_gameObject ,scaleToParams);
	}
}
