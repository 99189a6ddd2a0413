/*
 * Drives a combat HUD; CombatUIPageManager.setCombatUI reads this component from a given object
 * and calls InitDate on it. Start fades in the intro panel, applies saved sound settings, shows
 * the level number and hides the countdown. It then starts an intro chain of iTween path moves,
 * each completion callback launching the next, and picks which goal panel to show from the level
 * tag. The intro ends with a scale-up and a fade, after which its pieces are destroyed and
 * SceneManager gets SCENESTATE_START_END. Callers update the player labels, the Boss and Guai
 * counts and four goal sprites, which share needToDeleGoal and a static sprite list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CombatUI : MonoBehaviour {	

	//精灵动画	
	public GameObject mushTest;

	//关卡标示 
	public UILabel levelLabel;
	//Began AniPanel 
	public GameObject beganPanel;

	#region ELSE
	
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
	
	public UILabel P1SpeedLabel;
	
	public UILabel P1ScoreLabel;
	
	//玩家操作UI 
	
	public GameObject Player2;
	
	public UILabel P2LifeLabel;
	
	public UILabel P2ZhaDanLabel;
	
	public UILabel P2FirepowerLabel;
	
	public UILabel P2SpeedLabel;
	
	public UILabel P2ScoreLabel;
	
	//灯笼精灵 
	
	public GameObject GoalSprite1;
	
	public GameObject GoalSprite2;
	
	public GameObject GoalSprite3;
	
	public GameObject GoalSprite4;
	
	//灯笼精灵队列
	private static List<UISprite> goalSpriteList=new List<UISprite>();	
	/// <summary>
	/// Count of goal sprites treated as lit. setGoalSpriteDisplay sets it, and leftGoalSprite
	/// lowers it one step at a time, using it as the one-based position of the next sprite to dim.
	/// </summary>
	private int needToDeleGoal=0;
	#endregion

	//boss
	public GameObject Boss;
	//怪物
	public GameObject Guai;
	//灯笼
	public GameObject Deng;
	//灯笼背景
	public UISprite dengBGSprite;

	public UILabel BossNumLabel;

	public UILabel GuaiNumLabel;

	public UILabel GuaiTotalNumLabel;

	
	// Use this for initialization
	void Start () {
	
		// Fades beganPanel to full alpha over 0.1 seconds. AnimationEnd later fades it to 0.5 as
		// the intro ends.
		TweenAlpha.Begin(beganPanel,0.1f,1f);

		initData();

		dispLevelNo();

		countDownTimer.gameObject.SetActive(false);

		moveToPath(BeganAni,"BeganAniPath");

		displayType();

	}	

	void dispLevelNo(){
		if(SceneManager.GetInstance().LevelId>=1
		   &&SceneManager.GetInstance().LevelId<=9){
			// LevelId 1 to 9 gets a leading zero, so 5 shows as "05". Any other value is shown as
			// it is.
			levelLabel.text = "0" + SceneManager.GetInstance().LevelId;
		}else{
			levelLabel. text = string.Empty + SceneManager.GetInstance().LevelId;
		}
		
	}
	
	private void displayType(){
		//关强类型
		int type=GlobalData.GetInstance().tagInLevel(SceneManager.GetInstance().LevelId);

		// The level tag from GlobalData picks one goal panel: 0 shows the Deng group and its
		// background, 1 the Boss group and 2 the Guai group. Any other tag leaves all four objects
		// as they were.
		switch (type) {
		case 0:
			//最底部 序号1            主要挂灯笼
			Deng.SetActive(true);
			dengBGSprite.gameObject.SetActive(true);
			Boss.SetActive(false);
			Guai.SetActive(false);
			break;
		case 1:
			//中间 序号2              主要挂BOSS数
			Deng.SetActive(false);
			dengBGSprite.gameObject.SetActive(false);
			Boss.SetActive(true);
			Guai.SetActive(false);
			break;
		case 2:
			//顶部 序号3              主要挂怪物数
			Deng.SetActive(false);
			dengBGSprite.gameObject.SetActive(false);
			Boss.SetActive(false);
			Guai.SetActive(true);
			break;
		default:
			break;
		}
	}
	
	
	void initData(){		
		// A missing key reads as 1, so music and effects start on until a 0 is saved. The flag on
		// BMsoundManager is kept in step with each play or stop call.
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
	/// Fills the static list that the goal methods index into. Clearing it first keeps repeated
	/// calls at four entries, and the last instance to call it wins.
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
		countDownTimer.gameObject.SetActive(true);
		countDownTimer.startCountDown(20);
	}
	
	
	public void counterStop(){
		countDownTimer.timeStop();
	}
	
	
	public void updatePlayerData(){		
		
		displayPlayerModeData(SceneManager.GetInstance().doublePlayer);
		
		displayPlayerMode(SceneManager.GetInstance().doublePlayer);
	}
	
	public void updateSceneData(){
		
	}

	#region set info 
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

	//set boss num 
	public void setBossDis(int _num){
		BossNumLabel.text=_num.ToString();
	}

	public void setGuaiDis(int _num){
		GuaiNumLabel.text=_num.ToString();
	}

	public void setGuaiTotleDis(int _num){
		GuaiTotalNumLabel.text=_num.ToString ();
	}
	
	//set player 1 ui info	
	private void setP1LifeDisplay(int _num=0){	
		// These labels show the bare number, so 3 lives shows as "3" with no prefix.
		P1LifeLabel.text=_num.ToString();
	}
	
	private void setP1ZhaDanDisplay(int _num=0){		
		P1ZhaDanLabel.text=_num.ToString();
	}
	
	private void setP1FirepowerDisplay(int _num=0){
		P1FirepowerLabel.text=_num.ToString();
	}

	private void setP1SpeedDisplay(int _num=0){
		P1SpeedLabel.text=_num.ToString();
	}

	private void setP1ScoreDisplay(int _num=0){
		P1ScoreLabel.text=_num.ToString();
	}	
	//set player 2 ui info	
	private void setP2LifeDisplay(int _num=0){
		P2LifeLabel.text=_num.ToString();
	}
	
	private void setP2ZhaDanDisplay(int _num=0){
		P2ZhaDanLabel.text=_num.ToString();
	}
	
	private void setP2FirepowerDisplay(int _num=0){
		P2FirepowerLabel.text=_num.ToString();
	}
	
	private void setP2SpeedDisplay(int _num=0){
		P2SpeedLabel.text=_num.ToString();
	}
	
	private void setP2ScoreDisplay(int _num=0){
		P2ScoreLabel.text=_num.ToString();
	}	
	
	/// <summary>
	/// Builds a prefixed string. Example: LIFE with 3 gives "Life_3", and ZHADAN, FIREPOWER or
	/// SPEED with 2 gives "Level_2". Any other type yields just the number.
	/// </summary>
	private string setDisplayNum(PlayerDisEnum _type,int _num){
		
		string str=string.Empty;
		
		switch(_type){
		case PlayerDisEnum.LIFE:
			str="Life_";
			break;		
		case PlayerDisEnum.ZHADAN:		
		case PlayerDisEnum.FIREPOWER:
		case PlayerDisEnum.SPEED:
			str="Level_";
			break;
		default:
			break;
		}
		
		str+=_num.ToString ();	
		
		return str;
	}

	#endregion
	

	#region goal 
	
	public void setGoalSpriteDisplay(int _numCount=0){
		
		deng.SetActive(true);
		
		// Out-of-range counts return without logging, after deng has already been activated.
		if(_numCount>goalSpriteList.Count||_numCount<0){			
			return ;
		}	
		
		needToDeleGoal=_numCount;
		
		setCenter(_numCount);		
		
		// Example: a count of 2 activates indices 0 and 1 and hides indices 2 and 3, and each is
		// reset to "liangdeng".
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
	/// Switches the sprite at index needToDeleGoal-1 to "meideng" but leaves the counter alone. At
	/// 0 or below it does nothing.
	/// </summary>
	public void cutOneGoalSprite(){			
		if(needToDeleGoal<=0){			
			return;
		}
		goalSpriteList[needToDeleGoal-1].spriteName="meideng";
	}
	
	/// <summary>
	/// Dims from the top down until needToDeleGoal equals value. Example: with the counter at 3 and
	/// value 1, the loop runs twice, changing index 2 and then index 1 and playing "dengmie" each
	/// time. A value at or above the counter runs no passes.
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
	#endregion
	
	#region anim begin
	//ani move to
	void moveToPath(GameObject _gameObject,string _str){
		// Each tween lasts 0.5 seconds. iTween then calls AnimationEnd on this object by name with
		// the path name, which picks the next step.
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
		
		// The finished path selects the next step: BeganAniPath leads to gressPath, gressPath to
		// mushSpritePath, and mushSpritePath to the final scale and fade.
		if(_value=="BeganAniPath"){			
			moveToPath(gress.gameObject,"gressPath");
		}		
		if(_value=="gressPath"){		
			moveToPath(mushSprite.gameObject,"mushSpritePath");
		}
		
		if(_value=="mushSpritePath"){		
			scaleToAni(BeganAll);
			// The fade of beganPanel to 0.5 over 1 second runs alongside the scale-up rather than
			// after it.
			TweenAlpha.Begin(beganPanel,1f,0.5f);
		}
	}
	
	/// <summary>
	/// Scales all three axes to 2 over 1 second. When it finishes, AnimationScaleEnd destroys the
	/// intro pieces and reports SCENESTATE_START_END.
	/// </summary>
	void scaleToAni(GameObject _gameObject){
		Hashtable hash=new Hashtable();
		hash.Add("x", 2);
		hash.Add("y", 2);
		hash.Add("z", 2);
		hash.Add("time", 1);
		hash.Add("movetopath",true);
		hash.Add("looptype",iTween.LoopType.none);
		hash.Add("easeType",iTween.EaseType.linear);
		hash.Add("oncomplete","AnimationScaleEnd");
		hash.Add("oncompleteparams","end");
		hash.Add("oncompletetarget",this.gameObject);		
		iTween.ScaleTo(_gameObject,hash);
	}
	
	void OnUpdateTween(float value){	
		
	}
	
	void AnimationScaleEnd(string _value){			
		Destroy(BeganAni);		
		Destroy(gress);
		Destroy(mushSprite);		
		SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_START_END);
	}
	#endregion
	
	#region setting Page open and close
	
	public void openGameSetPage(){
		this.gameObject.SetActive(true);
	}
	
	public void closeGameSetPage(){
		this.gameObject.SetActive(false);
	}
	
	#endregion
}
