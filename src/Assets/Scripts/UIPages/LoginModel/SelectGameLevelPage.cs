/*
 * Drives a 20-slot level select map. pageInit rebuilds the slot and label lists, takes the focused
 * slot from the saved maximum level for the current player mode and the last played LevelId, and
 * then paints each slot as passed, boss, future or current. Update moves the focus within the
 * unlocked range, or confirms or leaves the page. Confirming stores LevelId and waits for the
 * Spine "gaoxingover" event before loading "loadingScene". When GlobalData.isBack and
 * isHaveBackSituation are both set on entry, the focus walks back one slot at a time to the start
 * of its five-level block, each step driven by animation events, and Update ignores input until
 * that walk ends.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine;
public class SelectGameLevelPage : PageBase
{   
    public GameObject boss;
    public Transform bossPos;
    public Transform bossPos2;
    /// <summary>
    /// Target and current slot of the step-back walk; backToLevel sets them and reSetlevel counts
    /// curBackLevel down until backToContinue finds it equal to oughtToLevel.
    /// </summary>
    private int oughtToLevel;
    private int curBackLevel;
    private string testStr;
    private int testInt;
    private bool isAllowMove = true;
    private bool isBack = true;
    // 吊起滚动
    public UIScrollBar scrollBar;
    public UIScrollView scrollview;
    public SkeletonAnimation goblins;
    public SkeletonAnimation houWang;
    public UISprite mush;
    // 关卡
	public levelUImodel level1;
	public levelUImodel level2;
	public levelUImodel level3;
	public levelUImodel level4;
	public levelUImodel level5;
	public levelUImodel level6;
	public levelUImodel level7;
	public levelUImodel level8;
	public levelUImodel level9;
	public levelUImodel level10;
	public levelUImodel level11;
	public levelUImodel level12;
	public levelUImodel level13;
	public levelUImodel level14;
	public levelUImodel level15;
	public levelUImodel level16;
	public levelUImodel level17;
	public levelUImodel level18;
	public levelUImodel level19;
	public levelUImodel level20;
    //new牌
    public UISprite newSp;
    // 数字标签
    public UISprite lable1;
    public UISprite lable2;
    public UISprite lable3;
    public UISprite lable4;
    public UISprite lable5;
    public UISprite lable6;
    public UISprite lable7;
    public UISprite lable8;
    public UISprite lable9;
    public UISprite lable10;
    public UISprite lable11;
    public UISprite lable12;
    public UISprite lable13;
    public UISprite lable14;
    public UISprite lable15;
    public UISprite lable16;
    public UISprite lable17;
    public UISprite lable18;
    public UISprite lable19;
    public UISprite lable20;
    /// <summary>
    /// Focused slot, 1-based, so every lookup into goalButtonList, allUilable and P2Level uses
    /// fouceLevel - 1.
    /// </summary>
    private int fouceLevel = 1;
    // 关卡集合
	private List<levelUImodel> goalButtonList = new List<levelUImodel>();
    // 数字集合
    private List<UISprite> allUilable = new List<UISprite>();
    /// <summary>
    /// After getLevelMax this is one less than the focus, e.g. focus 9 gives 8; keyUP uses it as
    /// the upper bound, and UpdatePage paints indices below it as passed.
    /// </summary>
    private int passedLevel;
    public float[] P2Level1 = new float[]{0.3f,0.3f,0.3f, 0.3f,0.3f,0.3f, 0.3f,0.3f,0.3f, 0.3f,0.3f,0.3f, 0.3f,0.3f,0.3f, 0.3f,0.3f,0.3f, 0.3f,0.3f};

    /// <summary>
    /// Indexed by fouceLevel - 1 in setPlayerPos when playerModeState is 2, so it needs an entry
    /// for each of the 20 slots in that mode.
    /// </summary>
    public GameObject[] P2Level;

    private Animation anim;
    private List<Vector3> movePath = new List<Vector3>();
    private bool goAhead = true;
    public SkeletonAnimation newSk;
    public SkeletonAnimation DouDouLong;
    /// <summary>
    /// Both skeletons report their animation events to Event, which drives the boss walk, the scene
    /// load and the step-back walk.
    /// </summary>
    void Start()
    {
        houWang.state.Event += Event;
        goblins.state.Event += Event;
    }
    // 关卡存储
    void setMaxLevel(int level)
    {
        Debug.Log("setMaxLevel == " + level);
        // Progress is stored per player mode, so the key is "maxLevel" followed by
        // playerModeState.
        PlayerPrefs.SetInt("maxLevel" + GlobalData.playerModeState, level);
    }
    // 关卡读取
    int getMaxLevel()
    {
        Debug.Log("maxLevel" + GlobalData.playerModeState + PlayerPrefs.GetInt("maxLevel" + GlobalData.playerModeState, 1));
        // A missing key reads as 1, so the first visit focuses slot 1.
        return PlayerPrefs.GetInt("maxLevel" + GlobalData.playerModeState, 1);
    }
    /*****************初始化页面****************/
    public override void pageInit()
    {
        // The lists must be rebuilt first, because every later step indexes them by fouceLevel.
        initData();
        int maxLevel = getMaxLevel();
        setMaxLevel(maxLevel);
        GlobalData.isPause = false;
        isAllowMove = true;
        // This runs before getLevelMax, so its passedLevel guard sees the value left by the
        // previous visit, or 0 on the first one.
        playBattleMusical();     
        getLevelMax();               
        displayFouces();
        newBrandManage();
        setPlayerPos();
        // bossLevelManage repaints all slots afterwards and reapplies this only while the "new"
        // marker is shown.
        setImageCur(goalButtonList[fouceLevel - 1]);
        bossLevelManage();
        houWang.state.SetAnimation(0, "ZhengMianZou", false);
        goblins.state.SetAnimation(0, "ZhengMianZou", true);
        DouDouLong.state.SetAnimation(0, "ZhengMianZou", true);
        
        // The step-back walk starts only when both flags are set; on a normal return, a stale
        // isHaveBackSituation is cleared so Update is not blocked.
        if (GlobalData.isBack)
        {
            if (GlobalData.isHaveBackSituation)
            {
                int _curLevel = getMaxLevel() ;
                int _oughtToLevel = PlayerPrefs.GetInt("maxPassLevel" + GlobalData.playerModeState, 1) ;
                Debug.Log("maxLevel = " + _curLevel);
                Debug.Log("getLevel = " + _oughtToLevel);
                Debug.Log("当前是第" + _curLevel + "关") ;
                // Each walk target is the first level of a five-level block.
                int _backToLevel = backToNum(_curLevel);
                Debug.Log("该退到第" + _backToLevel + "关");
                backToLevel(_curLevel,_backToLevel) ;
            }            
        }
        else
        {
            if (GlobalData.isHaveBackSituation)
            {
                GlobalData.isHaveBackSituation = false ;
            }
        }
    }
    // 回退关卡初始化
    int backToNum(int _curLevel)
    {
        // Maps a level to the first slot of its block: 0-5 gives 1, 6-10 gives 6, 11-15 gives 11,
        // 16-20 gives 16; e.g. 8 gives 6. Any other value gives 0.
        int backToLevel = 0 ;
        if (_curLevel >= 0 && _curLevel <= 5)
        {
            backToLevel = 1;
        }
        if (_curLevel > 5 && _curLevel <= 10)
        {
            backToLevel = 6;
        }
        if (_curLevel > 10 && _curLevel <= 15)
        {
            backToLevel = 11;
        }
        if (_curLevel > 15 && _curLevel <= 20)
        {
            backToLevel = 16;
        }
        return backToLevel;
    }

    /// <summary>
    /// The key defaults to 1, so the "new" skeleton shows until getLevelMax sees LevelId 21 and
    /// writes 0, which also turns slot 20's label white.
    /// </summary>
    void newBrandManage()
    {
        int newIsShow = PlayerPrefs.GetInt("isShowNew", 1);
        if (newIsShow == 0)
        {
            newSk.gameObject.SetActive(false);
            fontWhitePlay(19);
        }
        else
        {
            newSk.gameObject.SetActive(true);
        }
        setNewBrandPosition();
    }


    //菜单背景音乐播放
    void playMusic()
    {
        // Restarts the menu music only once after returning from a battle, because it clears
        // isFromBattle.
        if (BMsoundManager.GetInstance().isMusicOn && GlobalData.isFromBattle)
        {
            SceneManager.GetInstance().SetSoundBG(false);
            Camera.main.GetComponent<AudioSource>().Play();
            GlobalData.isFromBattle = false;
        }
    }
    /*****************信息按钮更新数据****************/
    void bossLevelManage()
    {
        // Runs only after initAllLable has filled all 20 labels. UpdatePage overwrites the focused
        // slot's image, so the current image is set again in the "new" branch, and the focus
        // sprite is turned on at the end.
        if (allUilable.Count == 20)
        {
            UpdatePage();
            int newIsShow = PlayerPrefs.GetInt("isShowNew", 1);
            if (newIsShow == 0)
            {
                newSk.gameObject.SetActive(false);
                fontWhitePlay(19);
            }
            else
            {
                newSk.gameObject.SetActive(true);
                fontBlackPlay(19);
                setImageCur(goalButtonList[fouceLevel - 1]);

            }
            setFocusImageCur(fouceLevel);
        }
    }
    /*****************通关情况****************/
    public void getLevelMax()
    {
        // Takes the larger of the saved maximum and the last played LevelId, capped at 20, as the
        // focus, and sets passedLevel one lower. For example, saved 7 with LevelId 9 gives focus
        // 9, passedLevel 8, and saves 9. LevelId 21 marks the game as cleared and is capped to
        // focus 20.
        int maxPassLevel = getMaxLevel();
        Debug.Log("第几关maxPassLevel = " + maxPassLevel);
        int curLevel = SceneManager.GetInstance().LevelId;
        Debug.Log("大海cur = " + curLevel);
        if (curLevel == 21)
        {
            Debug.Log("通关啦");
            PlayerPrefs.SetInt("isShowNew", 0);
        }
        if (curLevel > maxPassLevel)
        {
            passedLevel = curLevel;
        }
        else
        {
            passedLevel = maxPassLevel;
        }
        if (passedLevel >= 20)
        {
            passedLevel = 20;
        }
        fouceLevel = passedLevel;//当进入选关页面的时候的那个位置（与maxLevel不能为0）
        passedLevel = passedLevel - 1;
        if (fouceLevel > 20)
        {
            fouceLevel = 20;
        }        
        setMaxLevel(fouceLevel);
        Debug.Log("fouceLevel = " + fouceLevel);
    }


    /*****************初始化页面****************/
    void initData()
    {
        // Both lists are cleared before refilling, so repeated pageInit calls keep exactly 20
        // entries.
        initLevelModeList();
        initAllLable();
    }
    //游戏背景音乐播放
    void playBattleMusical()
    {
        // Skips all sound setup when passedLevel is outside 0 to 19.
        if (passedLevel < 0 || passedLevel >= 20)
        {
            return;
        }

        // Missing "Musical" and "Sound" keys read as 1, meaning on.
        if (PlayerPrefs.GetInt("Musical", 1) == 1)
        {
            BMsoundManager.GetInstance().isMusicOn = true;
        }
        else
        {
            BMsoundManager.GetInstance().isMusicOn = false;
        }
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            BMsoundManager.GetInstance().isEffectOn = true;
        }
        else
        {
            BMsoundManager.GetInstance().isEffectOn = false;
        }
        
        playMusic();
    }
    void setBossPos(int _level)
    {
        if (_level == 20)
        {
            boss.transform.position = bossPos.position;
        }
        else
        {
            boss.transform.position = bossPos2.position;
        }
    }
    /// <summary>
    /// Places the "new" skeleton 0.2 units up and right of the focused slot.
    /// </summary>
    void setNewBrandPosition()
    {
        Vector3 _vector3 = goalButtonList[fouceLevel - 1].gameObject.transform.position;
        newSk.gameObject.transform.position = new Vector3(_vector3.x + 0.2f, _vector3.y + 0.2f, _vector3.z);
    }
    void setNewBrandPos()
    {
        Vector3 _vector3 = goalButtonList[fouceLevel - 1].transform.position;
        newSp.transform.position = new Vector3(_vector3.x - 0.01f, _vector3.y - 0.03f, _vector3.z);
    }
    /// <summary>
    /// Puts the first character just below and left of the focused slot. In mode 2 the second
    /// character is shown at the matching P2Level marker; otherwise it is hidden.
    /// </summary>
    void setPlayerPos()
    {
        Vector3 _vector3 = goalButtonList[fouceLevel - 1].transform.position;

        if (GlobalData.playerModeState == 2)
        {
            goblins.gameObject.SetActive(true);
            DouDouLong.gameObject.SetActive(true);
            goblins.transform.position = new Vector3(_vector3.x - 0.01f, _vector3.y - 0.03f, _vector3.z);
            Vector3 _vector31 = P2Level[fouceLevel - 1].transform.position;
            DouDouLong.transform.position = new Vector3(_vector31.x - 0.01f, _vector31.y - 0.03f, _vector31.z);
        }
        else {
            goblins.gameObject.SetActive(true);
            DouDouLong.gameObject.SetActive(false);
            goblins.transform.position = new Vector3(_vector3.x - 0.01f, _vector3.y - 0.03f, _vector3.z);
        }
    }
    /*******************按键监听***********************/
    void Update()
    {
        // While a step-back walk runs, or after ENTER is pressed, all input is ignored.
        if (GlobalData.isHaveBackSituation)
        {
            return ;
        }
        if (!isAllowMove) {
            return ;
        }
        // Keeps the scroll view on the half of the map that holds the focus, every frame.
        displayFouces();        
        //------------------移动--------------------------

        if (GlobalData.GetInstance().isHandSetRight()) {
          keyUP();
        } 
            //-----------------向后走---------------------------
        
        if (GlobalData.GetInstance().isHandSetLeft())
        {
            keyDOWN();
        }
            //------------------进入游戏-------------------------

            if (GlobalData.GetInstance().isHandSetENTER())
            {   keyENTER();            
            }
            //------------------返回菜单---------------------------

            if (GlobalData.GetInstance().isHandSetBACK()) {
                keyBACK();
            } 
    }
    //前进一格
    void keyUP()
    {
        // Blocks moving past passedLevel + 1. With passedLevel 8, focus can reach 9 but not 10, so
        // only the saved maximum is reachable.
        if (fouceLevel > 20 || fouceLevel > passedLevel)
        {
            return;
        }
        GlobalData.GetInstance().playUIAudio(gameObject, "yidongguangbiao");

        hideFocusImageCur(fouceLevel);
        fouceLevel += 1;
        setFocusImageCur(fouceLevel);
        setPlayerPos();

    }



    //后退一格
    void keyDOWN()
    {
        // Slot 1 is the left limit.
        if (fouceLevel <= 1)
        {
            return;
        }
        GlobalData.GetInstance().playUIAudio(gameObject, "yidongguangbiao");

        hideFocusImageCur(fouceLevel);
        fouceLevel += -1;
        setFocusImageCur(fouceLevel);
        setPlayerPos();

    }
    /*****************提交事件--选择这一关****************/
    void keyENTER()
    {
        // Disabling movement freezes Update until the scene changes.
        GlobalData.GetInstance().playUIAudio(gameObject, "uiqueding");
        isAllowMove = false;
        SceneManager.GetInstance().LevelId = fouceLevel;
        // The gap between the saved maximum and the chosen slot decides isBack for the next
        // return. A gap of 5 or more clears it; otherwise it is set only when "isShowNew" reads 0,
        // with a missing key also counting as 0 here. In any other case isBack keeps its old
        // value.
        int _subtraction = getMaxLevel() - fouceLevel;
        Debug.Log("最大" + getMaxLevel());
        Debug.Log("进入" + fouceLevel);

        if (_subtraction >= 5)
        {
            GlobalData.isBack = false ;
            Debug.Log("不发生回退");
        }
        else if (PlayerPrefs.GetInt("isShowNew", 0) == 0)
        {
            GlobalData.isBack = true;
            Debug.Log("发生回退");
        }
        // fouceLevel is capped at 20 by getLevelMax and keyUP, so play always goes on past here.
        if (fouceLevel > 20)
        {
            return;
        }

        // beganLevel is changed only when the chosen slot differs from passedLevel. For example,
        // passedLevel 8 gives beganLevel 9, and passedLevel 0 gives 1. passedLevel then follows
        // the focus.
        if (passedLevel == fouceLevel)
        {
            Invoke("countDowning", 2f);
        }
        else
        {
            if (passedLevel == 0)
            {
                GlobalData.beganLevel = 1;
                Invoke("countDowning", 2f);
            }
            else
            {
                GlobalData.beganLevel = passedLevel + 1;
                Invoke("countDowning", 2f);

            }
            passedLevel = fouceLevel;
        }
    }

    void onHuangGuan()
    {
        if (goalButtonList[fouceLevel].guoGuanSprite)
        {
            goalButtonList[fouceLevel].guoGuanSprite.gameObject.SetActive(true);
        }
    }
    void offHuangGuan()
    {
        if (goalButtonList[fouceLevel - 1].guoGuanSprite)
        {
            goalButtonList[fouceLevel - 1].guoGuanSprite.gameObject.SetActive(false);
        }
    }
    void onLuDeng()
    {
        if (goalButtonList[fouceLevel].luDeng)
        {
            goalButtonList[fouceLevel].luDeng.gameObject.SetActive(true);
        }
    }
    void offLuDeng()
    {
        if (goalButtonList[fouceLevel].luDeng)
        {
            goalButtonList[fouceLevel].luDeng.gameObject.SetActive(false);
        }
    }
    /*****************计时倒数****************/
    void countDowning()
    {
        // Called after a 2 second delay through Invoke by name, so renaming it breaks keyENTER.
        playAnimation();
    }

    /*****************播放动画结束后进入游戏场景****************/
    void playAnimation()
    {
        // The scene change waits for this animation's "gaoxingover" event, handled in Event.
        playerAnimation("GaoXing");
        if (PlayerPrefs.GetInt("Musical", 1) == 1)
        {
            BMsoundManager.GetInstance().isMusicOn = true;
            SceneManager.GetInstance().SetSoundBG(true);
        }
        else
        {
            BMsoundManager.GetInstance().isMusicOn = false;
            SceneManager.GetInstance().SetSoundBG(false);
        }
        if (PlayerPrefs.GetInt("Sound", 1) == 1)
        {
            BMsoundManager.GetInstance().isEffectOn = true;
            SceneManager.GetInstance().SetSoundMonster(true);
        }
        else
        {
            BMsoundManager.GetInstance().isEffectOn = false;
            SceneManager.GetInstance().SetSoundMonster(false);
        }
    }

    /*****************返回上一级****************/
    void keyBACK()
    {
        // The page switch is delayed 0.8 seconds so the confirm sound can play first.
        Invoke("backAudio", 0.8f);

        GlobalData.GetInstance().playUIAudio(gameObject, "uiqueding");

        // Recomputes the focus and passedLevel and saves them again before the page closes.
        clearData();

    }

    /// <summary>
    /// Called by name through Invoke from keyBACK.
    /// </summary>
    void backAudio()
    {
        //进入人数选择场景 
        GameSceneManager.GetInstance().getGameScene().openPlayerSelectPage();
    }

    /*****************清除数据****************/
    void clearData()
    {
        // Delegates to getLevelMax, so it also writes maxLevel again.
        getLevelMax();
    }
    /*******************方法定义***********************/
    //菜单页面跟随
    void displayFouces()
    {
        // Slots 1-9 scroll to 0 and slots 10-20 to 0.9; the view is then moved to match.
        if (fouceLevel < 10)
        {
            scrollBar.value = 0f;
        }
        if (fouceLevel >= 10)
        {
            scrollBar.value = 0.9f;
        }
        scrollview.UpdatePosition();
    }


    //界面刷新
    void UpdatePage()
    {
        // Paints every slot from passedLevel alone. For example, passedLevel 8 makes indices 0-7
        // passed, with white labels, and 8-18 forbidden, with black labels. Index 19 is always a
        // boss.
        for (int i = 0; i < goalButtonList.Count; i++)
        {
            // The focused slot is never below passedLevel, so it is painted as future here and
            // fixed up afterwards by bossLevelManage.
            if (i < passedLevel)
            {
                setImagePast(goalButtonList[i]);
                fontWhitePlay(i);
            }
            else if (i == goalButtonList.Count - 1)
            {
                setBossImage(goalButtonList[i]);
                fontBlackPlay(i);
            }
            else
            {
                setImageFuture(goalButtonList[i]);
                fontBlackPlay(i);
            }

            // Indices 4, 9 and 14, which are levels 5, 10 and 15, always get the boss sprite, even
            // when passed; the label colour set above stays.
            if (i == 4)
            {
                setBossImage(goalButtonList[i]);
            }
            if (i == 9)
            {
                setBossImage(goalButtonList[i]);
            }
            if (i == 14)
            {
                setBossImage(goalButtonList[i]);
            }
        }
    }

    // 设置当前 
    void reSetlevel()
    {        
        // One step of the walk back. It runs on "xiaoshiover" and marks the slot being left as
        // forbidden before decrementing the focus. It then repaints the new focus and starts the
        // appear animation, whose "chuxianover" event calls backToContinue.
        goalButtonList[fouceLevel - 1].focusSprite.gameObject.SetActive(false);
        goalButtonList[fouceLevel - 1].selectSprite.gameObject.SetActive(true);
        goalButtonList[fouceLevel - 1].selectSprite.spriteName = "forbid";
        fouceLevel--;
        setPlayerPos();
        fontBlackPlay(fouceLevel - 1);
        setFocusImageCur(fouceLevel);
        // After the decrement, offHuangGuan hides the crown on the new focus, index fouceLevel -
        // 1, and offLuDeng acts on index fouceLevel, the slot just left.
        offHuangGuan();
        offLuDeng();
        setNewBrandPosition();
        playerAnimation("ChuanYueChuXian");
        curBackLevel--;
    }
    /// <summary>
    /// Ends the walk when curBackLevel reaches the target; otherwise it plays the disappear
    /// animation to take one more step. For example, going from 8 to 6 takes two steps, then saves
    /// maxLevel 6 and sets passedLevel to 5.
    /// </summary>
    void backToContinue()
    {
        displayFouces();  
        if (curBackLevel == oughtToLevel)
        {
            Debug.Log("stop");
            setMaxLevel(fouceLevel);
            passedLevel = fouceLevel - 1;
            // Clearing this flag lets Update accept input again.
            GlobalData.isHaveBackSituation = false ;
        }
        else
        {        
            Debug.Log("run");
            playerAnimation("ChuanYueXiaoShi");
        }
    }
    /// <summary>
    /// In mode 2 both characters play the same one-shot animation, so either one can raise the
    /// events that Event handles.
    /// </summary>
    void playerAnimation(string _str)
    {
        if (GlobalData.playerModeState == 2)
        {
            goblins.state.SetAnimation(0, _str, false);
            DouDouLong.state.SetAnimation(0, _str, false);
        }
        else {
            goblins.state.SetAnimation(0, _str, false);
        }
    }
    /// <summary>
    /// Starts the walk back only when the current level is above the target. Otherwise the flag is
    /// cleared at once so input is not blocked.
    /// </summary>
    void backToLevel(int _curLevel, int _oughtToLevel ) {
        if (_curLevel == _oughtToLevel || _curLevel < _oughtToLevel) {
            GlobalData.isHaveBackSituation = false ;
            return;
        }
        curBackLevel = _curLevel ;
        oughtToLevel = _oughtToLevel;
      
        playerAnimation("ChuanYueXiaoShi");
    }
    /// <summary>
    /// Dispatches on the Spine event's string. "zou" and "zhuan" switch the boss between its two
    /// walk animations. "gaoxingover" loads the loading scene. "xiaoshiover" and "chuxianover" move
    /// the walk back along.
    /// </summary>
    public  void Event (object sender, Spine.EventTriggeredArgs e){
        if (e.Event.String == "zou") {
            houWang.state.SetAnimation(0, "ZhengMianZou2", false);           
           
        } 
        else if (e.Event.String == "zhuan") {
                houWang.state.SetAnimation(0, "ZhengMianZou", false);
        }
        else if (e.Event.String == "gaoxingover") {
            // UI-scene mode is turned off just before the scene load.
            playBattleMusical();
            GlobalData.isUIScene = false;
            Application.LoadLevel("loadingScene");
        }
        else { 
            Debug.Log("e.Event.String =====" + e.Event.String);
            if (e.Event.String == "xiaoshiover") {
                reSetlevel();
            } else {
                if (e.Event.String == "chuxianover") {
                    backToContinue();
                }
            }
        }
       
        
    }
    //past关卡显示
    void setImagePast(levelUImodel pastLevels)
    {

        // Passed slots show the "passedLevel" sprite with the focus sprite hidden.
        pastLevels.selectSprite.gameObject.SetActive(true);
        pastLevels.focusSprite.gameObject.SetActive(false);
        pastLevels.selectSprite.spriteName = "passedLevel";
    }
    //curro关卡显示
    void setImageCur(levelUImodel curLevel)
    {
        // Unlike the other painters, this reads guoGuanSprite without a null check, so the slot
        // passed in must have one.
        curLevel.selectSprite.gameObject.SetActive(true);
        curLevel.focusSprite.gameObject.SetActive(false);
        curLevel.selectSprite.spriteName = "selectLevel";
        curLevel.guoGuanSprite.gameObject.SetActive(false);
        if (curLevel.luDeng != null)
        {
            curLevel.luDeng.gameObject.SetActive(true);
        }
    }
    //future关卡像显示
    void setImageFuture(levelUImodel futureLevels)
    {
        // Forbidden slots hide the crown and, when present, the luDeng.
        futureLevels.selectSprite.gameObject.SetActive(true);
        futureLevels.focusSprite.gameObject.SetActive(false);
        futureLevels.selectSprite.spriteName = "forbid";
        futureLevels.guoGuanSprite.gameObject.SetActive(false);
        if (futureLevels.luDeng != null)
        {
            futureLevels.luDeng.gameObject.SetActive(false);
        }
    }

    //past需要走关卡显示
    void hideFocusImageCur(int _curFLevel)
    {
        // Repaints the slot being left by keyUP or keyDOWN: slots 5, 10, 15 and the last show
        // "bossPoint", and all others show "passedLevel".
        goalButtonList[_curFLevel - 1].selectSprite.gameObject.SetActive(true);
        goalButtonList[_curFLevel - 1].focusSprite.gameObject.SetActive(false);
        goalButtonList[_curFLevel - 1].selectSprite.spriteName = "passedLevel";
        if (_curFLevel == goalButtonList.Count || _curFLevel == 5 || _curFLevel == 10 || _curFLevel == 15)
        {
            goalButtonList[_curFLevel - 1].selectSprite.spriteName = "bossPoint";
        }
        else
        {
            goalButtonList[_curFLevel - 1].selectSprite.spriteName = "passedLevel";
        }
    }

    //设置核心按钮
    void setBossImage(levelUImodel _curFLevel)
    {
        // Marks a slot as a boss slot, with the focus sprite hidden.
        _curFLevel.selectSprite.gameObject.SetActive(true);
        _curFLevel.focusSprite.gameObject.SetActive(false);
        _curFLevel.selectSprite.spriteName = "bossPoint";
    }

    //curro需要走关卡显示
    void setFocusImageCur(int _curFLevel)
    {
        // Adds the focus sprite on top of the slot's select sprite, which stays active.
        goalButtonList[_curFLevel - 1].focusSprite.gameObject.SetActive(true);
        goalButtonList[_curFLevel - 1].focusSprite.spriteName = "selectLevel";

    }



    //字体白化
    void fontWhitePlay(int _index)
    {
        // Label sprite names are built from the 1-based slot number, e.g. index 4 gives
        // "nomber02_5". The white style also shows the crown and luDeng when present.
        string str = "nomber02_" + (_index + 1);
        allUilable[_index].spriteName = str;
        if (goalButtonList[_index].guoGuanSprite)
        {
            goalButtonList[_index].guoGuanSprite.gameObject.SetActive(true);
        }
        if (goalButtonList[_index].luDeng)
        {
            goalButtonList[_index].luDeng.gameObject.SetActive(true);
        }
    }

    //字体黑化
    void fontBlackPlay(int _index)
    {
        // The black style uses the "nomber01_" prefix and hides the crown and luDeng when present.
        string str = "nomber01_" + (_index + 1);
        allUilable[_index].spriteName = str;

        if (goalButtonList[_index].guoGuanSprite)
        {
            goalButtonList[_index].guoGuanSprite.gameObject.SetActive(false);
        }
        if (goalButtonList[_index].luDeng)
        {
            goalButtonList[_index].luDeng.gameObject.SetActive(false);
        }
    }

    //加入关卡信播
    void initLevelModeList()
    {
        // List order sets the mapping: index i holds slot i + 1.
        goalButtonList.Clear();
		goalButtonList.Add(level1);
		goalButtonList.Add(level2);
		goalButtonList.Add(level3);
		goalButtonList.Add(level4);
		goalButtonList.Add(level5);
		goalButtonList.Add(level6);
		goalButtonList.Add(level7);
        goalButtonList.Add(level8);
		goalButtonList.Add(level9);
		goalButtonList.Add(level10);
		goalButtonList.Add(level11);
		goalButtonList.Add(level12);
		goalButtonList.Add(level13);
		goalButtonList.Add(level14);
        goalButtonList.Add(level15);
		goalButtonList.Add(level16);
		goalButtonList.Add(level17);
		goalButtonList.Add(level18);
		goalButtonList.Add(level19);
		goalButtonList.Add(level20);
    }
    //加入字母按钮信息
    void initAllLable()
    {
        // Labels follow the same order as goalButtonList, so one index serves both.
        allUilable.Clear();
        allUilable.Add(lable1);
        allUilable.Add(lable2);
        allUilable.Add(lable3);
        allUilable.Add(lable4);
        allUilable.Add(lable5);
        allUilable.Add(lable6);
        allUilable.Add(lable7);
        allUilable.Add(lable8);
        allUilable.Add(lable9);
        allUilable.Add(lable10);
        allUilable.Add(lable11);
        allUilable.Add(lable12);
        allUilable.Add(lable13);
        allUilable.Add(lable14);
        allUilable.Add(lable15);
        allUilable.Add(lable16);
        allUilable.Add(lable17);
        allUilable.Add(lable18);
        allUilable.Add(lable19);
        allUilable.Add(lable20);
    }
}
