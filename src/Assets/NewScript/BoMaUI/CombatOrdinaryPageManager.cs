/*
 * Runs a combat HUD page. GetInstance instantiates the prefab named by gameDef on first use and
 * caches its component. Start shows the level number, hides the countdown, applies saved sound
 * settings and starts an intro chain: three pieces move along named iTween paths in turn, each
 * completion callback launching the next, then BeganAll scales up and SceneManager is set to
 * SCENESTATE_START_END. Callers refresh the player labels from SceneManager's player entries and
 * drive four goal sprites. setGoalSpriteDisplay lights a count and stores it in needToDeleGoal,
 * and leftGoalSprite dims sprites from the highest index down.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CombatOrdinaryPageManager : MonoBehaviour

{	
	private static CombatOrdinaryPageManager instance;
	public UILabel levelLabel;
	
	//灯 

	public Transform DengPos1;
	
	public Transform DengPos2;
	
	public Transform DengPos3;
	
	public Transform DengPos4;
	
	public GameObject deng;
	
	//倒计时 
	
	public CountDown countDownTimer;
	
	//开场动画 
	
	public GameObject BeganAni;
	
	public  UISprite gress;
	
	public UISprite mushSprite;
	
	public GameObject BeganAll;
	
	//玩家操作UI 
	
	public GameObject Player1;
	
	public UILabel P1LifeLabel;
	
	public UILabel P1ZhaDanLabel;
	
	public UILabel P1FirepowerLabel;
	
	public UILabel P1ScoreLabel;
	
	public UILabel P1SpeedLabel;
	
	//玩家操作UI 
	
	public GameObject Player2;
	
	public UILabel P2LifeLabel;
	
	public UILabel P2ZhaDanLabel;
	
	public UILabel P2FirepowerLabel;
	
	public UILabel P2ScoreLabel;
	
	public UILabel P2SpeedLabel;
	
	//灯笼精灵 
	
	public GameObject GoalSprite1;
	
	public GameObject GoalSprite2;
	
	public GameObject GoalSprite3;
	
	public GameObject GoalSprite4;
	
	/// <summary>
	/// Static, so every instance of this class shares it. InitDate clears it and refills it with
	/// GoalSprite1 to GoalSprite4 in that order, so index i is lit position i+1.
	/// </summary>
	private static List<UISprite> goalSpriteList=new List<UISprite>();
	
	/// <summary>
	/// Count of goal sprites treated as lit. setGoalSpriteDisplay sets it, and leftGoalSprite
	/// lowers it one step at a time. It is also the one-based position of the next sprite to
	/// switch.
	/// </summary>
	private int needToDeleGoal=0;
	public static CombatOrdinaryPageManager GetInstance(){
		
		if(instance==null){			
			// created GameObject 
			var prefab=Resources.Load(gameDef.GetInstance().CombatOrdinaryPage_prefab) as GameObject;
			var go= Instantiate(prefab) as GameObject;
			instance=go.GetComponent<CombatOrdinaryPageManager>();
		}
		return instance;
	}
	void Start () {
		//关强显示
		dispLevelNo();
		moveToPath(BeganAni,"BeganAniPath");
		countDownTimer.gameObject.SetActive(false);
		initData();
	}
	void dispLevelNo(){
		// Pads single-digit levels to two characters: LevelId 7 shows "07" and 12 shows "12". Zero
		// or negative values fall to the else branch unpadded.
		if(SceneManager.GetInstance().LevelId>=1
		   &&SceneManager.GetInstance().LevelId<=9){
			levelLabel.text = "0" + SceneManager.GetInstance().LevelId;
		}else{
			levelLabel. text = string.Empty + SceneManager.GetInstance().LevelId;
		}
		
	}
	void initData(){		
		// A missing key reads as 1, so music and effects are on until a 0 is saved. The flag on
		// BMsoundManager is kept in step with the play or stop call.
		if(PlayerPrefs.GetInt("Musical",1)==1){
			BMsoundManager.GetInstance().playMusic();
			BMsoundManager.GetInstance().isMusicOn=true;
		}else{
			BMsoundManager.GetInstance().stopMusic();
			BMsoundManager.GetInstance().isMusicOn=false;
		}
		
		if(PlayerPrefs.GetInt("Sound",1)==1){
			BMsoundManager.GetInstance().playEffect();
			BMsoundManager.GetInstance().isEffectOn=true;
		}else{
			BMsoundManager.GetInstance().stopEffect();
			BMsoundManager.GetInstance().isEffectOn=false;
		}
	}
	
	/// <summary>
	/// The goal methods read the list this fills. While it is empty, setGoalSpriteDisplay accepts
	/// only a count of 0.
	/// </summary>
	public void InitDate(){	
		//灯笼UI		
		goalSpriteList.Clear();
		goalSpriteList.Add(GoalSprite1.GetComponent<UISprite>());
		goalSpriteList.Add(GoalSprite2.GetComponent<UISprite>());
		goalSpriteList.Add(GoalSprite3.GetComponent<UISprite>());
		goalSpriteList.Add(GoalSprite4.GetComponent<UISprite>());
	}
	
	public void reUpDate(){
	}
	
	void Update () {
		
	}
	
	
	//倒计时 	
	public void counterStart(){
		// The timer object is hidden in Start, so it is activated here before counting from 20.
		countDownTimer.gameObject.SetActive(true);
		countDownTimer.startCountDown(20);
	}
	
	
	public void counterStop(){
		countDownTimer.timeStop();
	}
	
	
	/// <summary>
	/// Player 1 labels are filled in every mode and player 2 labels only in two-player mode. The
	/// Player2 panel is then shown or hidden to match.
	/// </summary>
	public void updatePlayerData(){		
		
		displayPlayerModeData(SceneManager.GetInstance().doublePlayer);
		
		displayPlayerMode(SceneManager.GetInstance().doublePlayer);
	}
	
	public void updateSceneData(){
		
	}
	//  updata player data 
	
	void displayPlayerModeData(bool _playerModeState=false){		
		
		GameObject cd1=SceneManager.GetInstance()._player[1001];
		PlayerInfo  pr1=cd1.GetComponent<Player>()._playerInfo;
		displayPlayerData(pr1);	
		
		if(_playerModeState){
			GameObject cd2=SceneManager.GetInstance()._player[1002];
			PlayerInfo  pr2=cd2.GetComponent<Player>()._playerInfo;
			displayPlayerData(pr2,2);
		}
		
	}
	
	void displayPlayerData(PlayerInfo _playerInfo,int _playerModeState=1){
		
		if(_playerModeState==1){
			setP1LifeDisplay(_playerInfo.PlayerLife);
			setP1ZhaDanDisplay(_playerInfo.ZhaDanNum);
			setP1FirepowerDisplay(_playerInfo.Firepower);
			setP1ScoreDisplay(_playerInfo.PlayerScore);
			setP1SpeedDisplay(_playerInfo.PlayerSpeedLv);
		}
		
		if(_playerModeState==2){
			setP2LifeDisplay(_playerInfo.PlayerLife);
			setP2ZhaDanDisplay(_playerInfo.ZhaDanNum);
			setP2FirepowerDisplay(_playerInfo.Firepower);
			setP2ScoreDisplay(_playerInfo.PlayerScore);
			setP2SpeedDisplay(_playerInfo.PlayerSpeedLv);
		}	
		
	}
	
	
	void displayPlayerMode(bool _playerModeState=false){		
		
		int modeState=0;
		
		if(_playerModeState){
			modeState=2;
		}else{
			modeState=1;
		}		
		
		switch(modeState){   			
		case 1: hidePlayer2();		
			break;
		case 2: showPlayer2();
			break;		
		default:
			break;
		}		
	}
	
	void hidePlayer2(){
		Player2.SetActive(false);
	}
	
	void showPlayer2(){
		Player2.SetActive(true);
	}
	
	//set player 1 ui info
	
	private void setP1LifeDisplay(int _num=0){	
		P1LifeLabel.text="x"+_num.ToString ();
	}
	
	private void setP1ZhaDanDisplay(int _num=0){		
		P1ZhaDanLabel.text="x"+_num.ToString ();
	}
	
	private void setP1FirepowerDisplay(int _num=0){
		P1FirepowerLabel.text="x"+_num.ToString ();
	}
	
	private void setP1ScoreDisplay(int _num=0){
		P1ScoreLabel.text=_num.ToString ();
	}
	
	private void setP1SpeedDisplay(float _num=0){
		P1SpeedLabel.text="x"+_num.ToString ();
	}
	
	//set player 2 ui info 
	
	private void setP2LifeDisplay(int _num=0){
		P2LifeLabel.text="x"+_num.ToString ();
	}
	
	private void setP2ZhaDanDisplay(int _num=0){
		P2ZhaDanLabel.text="x"+_num.ToString ();
	}
	
	private void setP2FirepowerDisplay(int _num=0){
		P2FirepowerLabel.text="x"+_num.ToString ();
	}
	
	private void setP2ScoreDisplay(int _num=0){
		P2ScoreLabel.text=_num.ToString ();
	}
	
	private void setP2SpeedDisplay(float _num=0){
		P2SpeedLabel.text="x"+_num.ToString ();
	}
	
	//goal display
	
	public void setGoalSpriteDisplay(int _numCount=0){
		
		deng.SetActive(true);
		
		// Accepts 0 up to the list size. With 4 sprites, 5 or -1 is logged and returns, leaving
		// needToDeleGoal and the sprites unchanged, though deng has already been activated.
		if(_numCount>goalSpriteList.Count||_numCount<0){
			
			Debug.Log(goalSpriteList.Count+"error!! list count beyong num!!!!!!"+_numCount);
			
			return ;
		}	
		
		needToDeleGoal=_numCount;
		
		setCenter(_numCount);		
		
		// Example: a count of 3 activates indices 0 to 2 and deactivates index 3, and every sprite
		// is reset to "liangdeng". A count of 0 hides all four.
		for(int i=0;i<goalSpriteList.Count;i++){			
			if(i<_numCount){
				goalSpriteList[i].gameObject.SetActive(true);
				goalSpriteList[i].spriteName="liangdeng";
			}else{
				goalSpriteList[i].gameObject.SetActive(false);
				goalSpriteList[i].spriteName="liangdeng";
			}				
		}
		
	}
	
	/// <summary>
	/// Moves deng to the anchor matching a count of 1 to 4. Any other value, 0 included, leaves it
	/// where it was.
	/// </summary>
	void setCenter(int _index){		
		switch (_index)
		{  		
		case 1:
			deng.transform.position=DengPos1.position;			
			break;
		case 2:
			deng.transform.position=DengPos2.position;
			break;
		case 3:
			deng.transform.position=DengPos3.position;	
			break;
		case 4:
			deng.transform.position=DengPos4.position;	
			break;
		default:
			break;
		}		
		
	}
	
	/// <summary>
	/// Switches the sprite at index needToDeleGoal-1 to "meideng" without changing the counter. At
	/// 0 or below it does nothing.
	/// </summary>
	public void cutOneGoalSprite(){			
		if(needToDeleGoal<=0){			
			return;
		}
		goalSpriteList[needToDeleGoal-1].spriteName="meideng";
		
	}
	
	/// <summary>
	/// Dims sprites from the top down until needToDeleGoal equals value. Example: with the counter
	/// at 4 and value 2, the loop runs twice, changing index 3 and then index 2 and playing
	/// "dengmie" each time, and ends at 2. A value at or above the counter runs no passes.
	/// </summary>
	public void leftGoalSprite(int value){
		if(value>4||needToDeleGoal<0){			
			
			return;
		}
		
		for(int i=needToDeleGoal-value;i>0;i--){
			
			cutOneGoalSprite();
			
			--needToDeleGoal;
			GlobalData.GetInstance().playUIAudio(gameObject,"dengmie");
		}
	}
	
	//ani move to
	void moveToPath(GameObject _gameObject,string _str){
		// Each tween lasts 0.5 seconds along the named iTweenPath. On completion, iTween calls
		// AnimationEnd on this object by name and passes the path name, so the next step can be
		// chosen.
		Vector3[] vec=iTweenPath.GetPath(_str);
		Hashtable hash=new Hashtable();
		
		hash.Add("path",vec);
		hash.Add("time", 0.5);
		hash.Add("movetopath",true);
		hash.Add("looptype",iTween.LoopType.none);
		hash.Add("easeType",iTween.EaseType.linear);
		hash.Add("oncomplete","AnimationEnd");
		hash.Add("oncompleteparams",_str);
		hash.Add("oncompletetarget",this.gameObject);
		
		iTween.MoveTo(_gameObject,hash);
	}
	
	void AnimationEnd(string _value){
		
		// The finished path name selects the next step: BeganAniPath leads to gressPath, gressPath
		// to mushSpritePath, and mushSpritePath to the scale-up of BeganAll.
		if(_value=="BeganAniPath"){			
			moveToPath(gress.gameObject,"gressPath");
		}		
		if(_value=="gressPath"){		
			moveToPath(mushSprite.gameObject,"mushSpritePath");
		}
		
		if(_value=="mushSpritePath"){		
			scaleToAni(BeganAll);
		}
	}
	
	void scaleToAni(GameObject _gameObject){
		Hashtable hash=new Hashtable();
		hash.Add("x", 2);
		hash.Add("y", 2);
		hash.Add("time", 0.5);
		hash.Add("movetopath",true);
		hash.Add("looptype",iTween.LoopType.none);
		hash.Add("easeType",iTween.EaseType.linear);
		hash.Add("oncomplete","AnimationScaleEnd");
		hash.Add("oncompleteparams","end");
		hash.Add("oncompletetarget",this.gameObject);		
		iTween.ScaleTo(_gameObject,hash);
	}
	
	
	
	void AnimationScaleEnd(string _value){			
		Destroy(BeganAni);
		
		Destroy(gress);
		
		Destroy(mushSprite);
		
		// This is the final step of the intro chain started in Start.
		SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_START_END);
	}
	
	public void openGameSetPage(){
		this.gameObject.SetActive(true);
	}
	
	public void closeGameSetPage(){
		this.gameObject.SetActive(false);
	}	 
}
