/*
 * A MonoBehaviour that builds a level when the scene starts. It resets the per-round flags in
 * SceneManager, loads the tables, reads the level's JSON file named in LevelInfoTable, and moves
 * itself to the map origin. It then creates the four boundary objects and allocates two grids:
 * ground tiles in GameObjectList and an overlay of constructions in GameObjectZheDangList. For
 * each map entry it places a player, a monster and a tile; after that it builds the home base from
 * the cell recorded for id 3019. Update starts the background music once, toggles pause, and ends
 * the gold phase when GoldCount runs out. StartGoldTimeSUCC_JINBI and GoldTime end that phase on a
 * timer, and GameOverNexLevel moves on to the next level or to the game-over page.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic; //引用命名空间泛型

public class Scene : MonoBehaviour {
	/// <summary>
	/// If it is not assigned in the inspector, LoadSceneLevel looks it up by the name "Scene".
	/// </summary>
	public GameObject _scene;	
	/// <summary>
	/// Grid columns, computed as map width divided by kuaiPixelSize. CreateMap, CreateMonster and
	/// CreatePlayer use it to split an index into row and column.
	/// </summary>
	private int _kuaiW;
	private int _kuaiH;
	/// <summary>
	/// Parent of every object created for a level; it is destroyed and rebuilt on each LoadScene.
	/// </summary>
	public GameObject goMap;
	
	/// <summary>
	/// Once LevelId passes this value, GameOverNexLevel opens the game-over page instead of loading
	/// another level.
	/// </summary>
	public int _levelIdMax = 20;
	
	/// <summary>
	/// Holds the parsed level; LoadSceneJson replaces it with a fresh instance on each successful
	/// read.
	/// </summary>
	public mapLevel _mapLevel = new mapLevel();	
	
	/// <summary>
	/// Row and column of the id 3019 entry, set in CreateMap and read by CreateHomeMax. They stay 0
	/// if the level has no such entry.
	/// </summary>
	private int _homeX;
	private int _homeY;
	
    private bool counterStar = false;
	
	/// <summary>
	/// The most recent star from showXingXing; each call overwrites it.
	/// </summary>
	private GameObject goXingXing;
	/// <summary>
	/// Taken lazily from the Main Camera the first time music is requested.
	/// </summary>
	private AudioSource _music; 
	/// <summary>
	/// 标记运行时 播放金钱音乐
	/// </summary>
	private bool _StartGoldTimeSUCC_JINBI = false;
	#region main	
	// Use this for initialization
	void Start () {
		_StartGoldTimeSUCC_JINBI = false;
		SceneManager.GetInstance()._jinbiTimeEndSucc = false;
		SceneManager.GetInstance().GoldCount = 0;
		SceneManager.GetInstance().doublePlayerDie = false;
		SceneManager.GetInstance().ChuanSong = 0;
		// The round state is reset before loading, so objects built during loading see a fresh
		// round.
		SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_START);
		// Must run before LoadSceneLevel, which reads LevelInfoTable, ConstructionDataTable and
		// SpiritDataTable.
		TableManager.Init(this.gameObject);
		LoadSceneLevel(SceneManager.GetInstance().LevelId);
		SceneManager.GetInstance()._GameObjectScene = this.gameObject;
		// Runs after the map is built, so any home objects already exist.
		SceneManager.GetInstance().updateHomeMax();
		LoadingPageOnBattle.GetInstance ().closeGameSetPage ();
	}
	
	private void LoadSceneLevel(int lId)
	{
		InitMapKuai();
		if(_scene == null)
		{
			_scene = GameObject.Find("Scene");
		}
		// The level's name in LevelInfoTable is the file that gets loaded. LoadScene must run
		// before the Find calls below, because LoadRound is what creates and names roundLeft,
		// roundRight, roundTop and roundDown.
		LoadScene(TableManager.GetInstance().LevelInfoTable[lId].name);
        //创建边缘碰撞体对象
        SceneManager.GetInstance().RoundLeft = GameObject.Find("roundLeft");
        SceneManager.GetInstance().RoundRight = GameObject.Find("roundRight");
        SceneManager.GetInstance().RoundTop = GameObject.Find("roundTop");
        SceneManager.GetInstance().RoundDown = GameObject.Find("roundDown");
	}

	void InitMapKuai()
	{
	}
	
	// Update is called once per frame
	void Update () {
		// SounBK is a one-shot request: the music plays once and the flag is cleared.
		if( SceneManager.GetInstance().SounBK )
		{
			if (_music == null) {
			    _music = GameObject.Find ("Main Camera").GetComponent<AudioSource> ();
		
                //读取游戏背景音乐，播放背景音乐
                int lIndex = UnityEngine.Random.Range(0, 2);
                // Random.Range with int bounds excludes the upper bound, so lIndex is 0 or 1 and
                // the clip is zhandouyemian1 or zhandouyemian2. The clip is chosen only on the
                // first fetch.
                _music.clip = Resources.Load("Music/zhandouyemian" + (lIndex+1)) as AudioClip;
		    }
			
			
			SceneManager.GetInstance().SounBK = false;
			_music.Play();
        }
        //游戏暂停
        if (GlobalData.GetInstance().isHandSetBACK())
        {            
            // Each back press flips the state. If not paused, time stops and the settings page
            // opens; otherwise time resumes and the page closes. This method itself does not write
            // isPause.
            if (!GlobalData.isPause)
            {
                Time.timeScale = 0;
                GlobalData.allowSet = false;
                GameSetOnBattleManager.GetInstance().getGameSetUI().openGameSetPage();
            }
            else
            {
                Time.timeScale = 1;
                GameSetOnBattleManager.GetInstance().getGameSetUI().closeGameSetPageSound();
            }
        }
	
		/// <summary>
		/// 判断通关的时候播放金钱的音乐 - 20秒 或者 计数 = 0
		/// </summary>
		if(SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_JINBI)
		{
			// One of two ways the gold phase ends; GoldTime is the timed one.
			if(SceneManager.GetInstance().GoldCount <= 0)
			{
				SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_JINBI_END);
			}
		}
	}
	#endregion region	
	
	#region load region
	void LoadScene(string fname)
	{
		SceneManager.GetInstance().doublePlayerDie = false;
		// The JSON must be parsed first, because the position, boundary data, map size and entries
		// all come from _mapLevel.
		this.LoadSceneJson(fname);
		this.transform.position = new Vector3(_mapLevel.px, _mapLevel.py, this.transform.position.z);
		if( goMap != null)
		{
		   Destroy(goMap);
		}
		
		// The root must exist before LoadRound, which re-parents each boundary under
		// _GameObjectSceneRoot.
		goMap = new GameObject();
		goMap.name = "map";
		goMap.transform.parent = this.transform;	
		SceneManager.GetInstance()._GameObjectSceneRoot = goMap;
		
		LoadRound("roundLeft",_mapLevel.roundLeft);
		LoadRound("roundRight",_mapLevel.roundRight);
		LoadRound("roundTop",_mapLevel.roundTop);
		LoadRound("roundDown",_mapLevel.roundDown);	
		
		// The cast truncates: a height of 650 with a kuaiPixelSize of 64 gives 10.15, which
		// becomes 10 rows.
		_kuaiH = (int)(_mapLevel.hMap / gameDef.GetInstance().kuaiPixelSize);
		_kuaiW = (int)(_mapLevel.wMap / gameDef.GetInstance().kuaiPixelSize) ;
		//初始化一下
		SceneManager.GetInstance().GameObjectList = null;
		SceneManager.GetInstance().GameObjectList = new GameObject[_kuaiH, _kuaiW];
		
		SceneManager.GetInstance().GameObjectZheDangList = null;
		// The overlay grid is one larger in each dimension than the tile grid, so indices up to
		// _kuaiH and _kuaiW are valid in it.
		SceneManager.GetInstance().GameObjectZheDangList = new GameObject[_kuaiH+1, _kuaiW+1];
		// Both grids are allocated before tiles are placed, because CreateMap writes into them.
		LoadMapZhuan();
	}
	
	void LoadSceneJson(string fname)
	{
		MyFile _file = new MyFile();
		ArrayList _val = _file.MyLoadFile(fname);
		// If the file cannot be read, the method returns before setMapLevel, and LoadScene goes on
		// with the _mapLevel it already had.
		if( _val == null)	
		{
			return ;
		}
		
		// Only the first element of the loaded list is parsed as JSON.
		string jsonStr = _val[0].ToString();
		LitJson.JsonData jsdat = LitJson.JsonMapper.ToObject(jsonStr);
		// A fresh instance is used so entries from a previous load do not pile up in _mapSrc and
		// _dropItem.
		if(_mapLevel != null)
		{
		   _mapLevel = new mapLevel();
		}
		_mapLevel.levelName = jsdat["levelName"].ToString();	
		_mapLevel.wMap = float.Parse(jsdat["wMap"].ToString());
		_mapLevel.hMap = float.Parse(jsdat["hMap"].ToString());
		_mapLevel.px = float.Parse(jsdat["px"].ToString());
		_mapLevel.py = float.Parse(jsdat["py"].ToString());
		
		////////////////////////////////////////////
		
		LitJson.JsonData jsdatRound = jsdat["roundLeft"];
		// Each boundary stores a local position (px, py) and a scale (sx, sy); LoadRound applies
		// them.
		_mapLevel.roundLeft.px = float.Parse(jsdatRound["px"].ToString());
		_mapLevel.roundLeft.py = float.Parse(jsdatRound["py"].ToString());
		_mapLevel.roundLeft.sx = float.Parse(jsdatRound["sx"].ToString());
		_mapLevel.roundLeft.sy = float.Parse(jsdatRound["sy"].ToString());

		jsdatRound = jsdat["roundRight"];
		_mapLevel.roundRight.px = float.Parse(jsdatRound["px"].ToString());
		_mapLevel.roundRight.py = float.Parse(jsdatRound["py"].ToString());
		_mapLevel.roundRight.sx = float.Parse(jsdatRound["sx"].ToString());
		_mapLevel.roundRight.sy = float.Parse(jsdatRound["sy"].ToString());
		
		jsdatRound = jsdat["roundTop"];
		_mapLevel.roundTop.px = float.Parse(jsdatRound["px"].ToString());
		_mapLevel.roundTop.py = float.Parse(jsdatRound["py"].ToString());
		_mapLevel.roundTop.sx = float.Parse(jsdatRound["sx"].ToString());
		_mapLevel.roundTop.sy = float.Parse(jsdatRound["sy"].ToString());
		
		jsdatRound = jsdat["roundDown"];
		_mapLevel.roundDown.px = float.Parse(jsdatRound["px"].ToString());
		_mapLevel.roundDown.py = float.Parse(jsdatRound["py"].ToString());
		_mapLevel.roundDown.sx = float.Parse(jsdatRound["sx"].ToString());
		_mapLevel.roundDown.sy = float.Parse(jsdatRound["sy"].ToString());
		///////////////////////////////////////////
		
		jsdatRound = jsdat["_mapSrc"];
		LitJson.JsonData jsdatMapSrc = new LitJson.JsonData();
		for (int i=0; i < jsdatRound.Count;i++)
		{
			jsdatMapSrc = jsdatRound[i];
			mapSrcLevel _itmp = new mapSrcLevel();
			_itmp.id = (int)jsdatMapSrc["id"];
			// The && stops the table lookup for ids of 3000 or less. Ids above 3000 whose
			// construction row has a nonzero pairId are always created. For them the
			// createProbability text is read as camera distances: "3" sets only iCameraDistance,
			// "3,4" also sets iCameraDistanceY, and any other count of parts sets neither.
			if (_itmp.id > 3000 && TableManager.GetInstance ().ConstructionDataTable [_itmp.id].pairId != 0) {
				_itmp.createProbability = 100;			

				string[] value = jsdatMapSrc["createProbability"].ToString().Split(',');
				if(value.Length == 1)
				{
					_itmp.iCameraDistance = float.Parse(value[0]);
				}
				if(value.Length == 2)
				{
					_itmp.iCameraDistance = float.Parse(value[0]);
					_itmp.iCameraDistanceY = float.Parse(value[1]);
				}
			}
			else if(jsdatMapSrc["createProbability"].ToString().Length != 0)
			{
				_itmp.createProbability = float.Parse(jsdatMapSrc["createProbability"].ToString());
			}
			// A linear cell index; the Create methods turn it into a row and column using _kuaiW.
			_itmp.index = (int)jsdatMapSrc["index"];
			_itmp.px = float.Parse(jsdatMapSrc["px"].ToString());
			_itmp.py = float.Parse(jsdatMapSrc["py"].ToString());
            _itmp.bkMap = (int)jsdatMapSrc["bkMap"];
			
			_mapLevel._mapSrc.Add(_itmp);
            
		}
		
		/// <summary>
		/// 读取随机数据
		/// </summary>
		jsdatRound = jsdat["_dropItem"];
		LitJson.JsonData jsdatDropItem = new LitJson.JsonData();
		for (int i=0; i < jsdatRound.Count;i++)
		{
			jsdatDropItem = jsdatRound[i];
            // Entries with id 0 are skipped, so they add nothing to dropItemCount.
            if ((int)jsdatDropItem["id"] == 0)
            {
                continue;
            }
			dropItemLevel _itmp = new dropItemLevel();
			_itmp.id = (int)jsdatDropItem["id"];
			_itmp.count = (int)jsdatDropItem["count"];
			_mapLevel._dropItem.Add(_itmp);
			
			// This method only adds to the SceneManager total; it does not reset it.
			SceneManager.GetInstance().dropItemCount += _itmp.count;
		}
		
		print(_mapLevel.levelName);
		print(_mapLevel.hMap);
		print(_mapLevel.wMap);
		SceneManager.GetInstance().setMapLevel(_mapLevel);
	}
	
	void LoadRound(string sname ,roundLevel rl)
	{
		GameObject iObj = Resources.Load(gameDef.GetInstance().round_prefab) as GameObject;
		GameObject new_obj = (GameObject)Instantiate(iObj);
		new_obj.transform.parent = this.transform;
		new_obj.name = sname;
		// The position is set while the object is parented to this Scene. Unity keeps the world
		// position when a parent changes, so the re-parenting below does not move it. The z value
		// comes from the prefab's world position.
		new_obj.transform.localPosition = new Vector3(rl.px, rl.py, new_obj.transform.position.z);
		new_obj.transform.localScale = new Vector3(rl.sx,rl.sy, new_obj.transform.localScale.z);		
		new_obj.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
	}
	
	void LoadMapZhuan()
	{	
		for(int i=0;i<_mapLevel._mapSrc.Count;i++)
		{
			// Each entry is offered to all three creators, and each one checks the id range
			// itself. Player and monster creation come first because CreateMap may replace msl.id
			// with bkMap.
			mapSrcLevel _itmp = _mapLevel._mapSrc[i];
			CreatePlayer(_itmp);
			CreateMonster(_itmp);
			CreateMap(_itmp);
			
			//定义金钱总数
			if(_itmp.id > 3000 && TableManager.GetInstance().ConstructionDataTable [_itmp.id].destruction == 1)
			{
				SceneManager.GetInstance().dropItem ++;
			}
			
		}
		
		// Must come after the loop: it needs the _homeX and _homeY recorded by CreateMap and the
		// ground tiles in GameObjectList.
		CreateHomeMax();
		
		// Every monster created in the loop was added to _MosterList, so its count is the monster
		// total shown in the UI.
		SceneManager.GetInstance().MonsterCount = SceneManager.GetInstance()._MosterList.Count;
		
		CombatUIPageManager.GetInstance().getCombatUI().setGuaiTotleDis(SceneManager.GetInstance().MonsterCount);
		CombatUIPageManager.GetInstance().getCombatUI().setGuaiDis(SceneManager.GetInstance().MonsterCount);
	}
	
	private void CreateHomeMax()
	{
		LevelInfo curInfo = TableManager.GetInstance().LevelInfoTable[SceneManager.GetInstance().LevelId];
		// Type 2 levels get no home. Type 1 levels only set HomeMain to 1. Every other type, or a
		// missing row, builds the home below.
		if (curInfo != null && curInfo.type == 2)
		{
			//无家园资源
			return;
		}
		else if (curInfo != null && curInfo.type == 1)
		{
			//Boss战，家园资源 ==1
			SceneManager.GetInstance().HomeMain = 1;
			return;
		}
				
		//家园混凝土
		string prefabString = gameDef.GetInstance().map_prefab+"3019";
		GameObject iObj = Resources.Load(prefabString) as GameObject;
		
		
		//家园围栏
		for(int xx = _homeX + 1;xx < _homeX + 3;xx ++)
		{
			for(int yy = _homeY;yy < _homeY + 3;yy ++)
			{
				if(SceneManager.GetInstance().GameObjectZheDangList[xx,yy] != null)
				{
					Destroy(SceneManager.GetInstance().GameObjectZheDangList[xx,yy]);
				}
				SceneManager.GetInstance().GameObjectZheDangList[xx,yy] = (GameObject)Instantiate(iObj);
				GameObject go = SceneManager.GetInstance().GameObjectZheDangList[xx,yy];
				go.tag = "map";
				MapKuai _mapKuai = go.transform.GetComponent<MapKuai>();	
				// The MapKuai component may sit on the prefab root or on its first child.
				if(_mapKuai == null)_mapKuai = go.transform.GetChild(0).GetComponent<MapKuai>();
				go.transform.parent =  SceneManager.GetInstance()._GameObjectSceneRoot.transform;
				
				//取到原来的背景图信息
				GameObject tmpGo = SceneManager.GetInstance().GetGameObjectList(xx,yy);
				// The fence piece takes the position of the ground tile already in that cell, so
				// the ground tile must exist there.
				mapSrcLevel iml = tmpGo.transform.GetComponent<MapKuai>().MapSrcLevel;
				// Depth is -0.5 per row, so lower rows draw in front: row 6 gives z -3.
				go.transform.position = new Vector3(iml.px,iml.py,-1*(xx*0.5f));
				iml.id = 3019;
				_mapKuai.MapSrcLevel = iml;
				_mapKuai._id = 3019;
				
			}
		}
		prefabString = gameDef.GetInstance().map_prefab+"301911";
		iObj = Resources.Load(prefabString) as GameObject;
		
		//基地资源		
		SceneManager.GetInstance()._GameObjectHomeMax = (GameObject)Instantiate(iObj);
		GameObject go1 = SceneManager.GetInstance()._GameObjectHomeMax;
		go1.tag = "map";
		MapKuai _mapKuai1 = go1.transform.GetComponent<MapKuai>();
		if(_mapKuai1 == null)_mapKuai1 = go1.transform.GetChild(0).GetComponent<MapKuai>();
		go1.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
		
		GameObject tmpGo1 = SceneManager.GetInstance().GetGameObjectList(_homeX, _homeY);
		mapSrcLevel iml1 = tmpGo1.transform.GetComponent<MapKuai>().MapSrcLevel;
		// The base is placed at the home cell plus the prefab's own offsets, with the depth of row
		// _homeX+2. It is not stored in the overlay grid.
		go1.transform.position = new Vector3(iml1.px + _mapKuai1._pianYiXXX,iml1.py + _mapKuai1._pianYi,-1*((_homeX + 2)*0.5f));
		iml1.id = 3019;
		_mapKuai1.MapSrcLevel = iml1;
		_mapKuai1._id = 3019;
		
		prefabString = gameDef.GetInstance().map_prefab+"301922";
		iObj = Resources.Load(prefabString) as GameObject;
		
		//基地護盾
		SceneManager.GetInstance()._GameObjectHomeHuDun = (GameObject)Instantiate(iObj);
		GameObject go2 = SceneManager.GetInstance()._GameObjectHomeHuDun;
		go2.tag = "map";
		go2.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
		// The shield is built after the base because it is placed from the base's transform: 0.9
		// higher and 0.5 nearer.
		go2.transform.position = new Vector3(
		    SceneManager.GetInstance()._GameObjectHomeMax.transform.position.x,
		    SceneManager.GetInstance()._GameObjectHomeMax.transform.position.y + 0.9f,
			SceneManager.GetInstance()._GameObjectHomeMax.transform.position.z - 0.5f
		    );
	}
	
	/// <summary>
	/// 铺地图格子资源
	/// </summary>
	void CreateMap(mapSrcLevel msl)
	{
		int xx = 0,yy = 0;
				
		if( msl.index != 0)
		{
		   // Row is index / _kuaiW and column is index % _kuaiW. With 13 columns, index 30 gives
		   // row 2, column 4.
		   xx = msl.index / _kuaiW;
		   yy = msl.index % _kuaiW;
		}
		
		string prefabString = string.Empty;
		
		//判断是否是main基地
		if(msl.id == 3018)
		{
		   // These counters are updated before the probability roll, so they follow the ids in the
		   // file whether or not the object appears.
		   SceneManager.GetInstance().Home ++;	
		}
		//2012-12-28
		if(msl.id == 3019)
		{
		   SceneManager.GetInstance().HomeMain ++;	
		}
		
		//随机有几个地图需要概率处理
		if(!(msl.createProbability > Random.Range(0,100)) )
		{
		   msl.id = msl.bkMap;		
		}
		
		// Ids below 3000, including players and monsters, get only a background tile.
		if( msl.id < 3000)
		{
			prefabString = gameDef.GetInstance().map_prefab+msl.bkMap;
		}
		else
		{
		    prefabString = gameDef.GetInstance().map_prefab+msl.id.ToString();
		}
		
		GameObject iObj = Resources.Load(prefabString) as GameObject;
		
		/// <summary>
		/// 道具和城墙单独处理
		/// </summary>
		ConstructionData conData = null;
		if(msl.id >= 3000 )
		{
			// For id 3019, only the home cell is recorded and the tile is the plain background;
			// CreateHomeMax builds the home later. With destruction 3, nothing goes into the
			// overlay and prefabString keeps the construction's own prefab, which is then placed
			// as the ground tile.
			conData = TableManager.GetInstance().ConstructionDataTable[msl.id];
			/// <summary>
			/// 2012-12-28 做出调整
			/// </summary>
			if(conData.id == 3019)
			{
				_homeX = xx;
				_homeY = yy;
						
				prefabString = gameDef.GetInstance().map_prefab+msl.bkMap;
			}
			else if(conData.destruction == 3)//如果是不能放在城墙上的
			{
			}
			else
			{
				// Every other construction goes into the overlay grid, replacing any object
				// already in that cell.
				if(SceneManager.GetInstance().GameObjectZheDangList[xx,yy] != null)
				{
					Destroy(SceneManager.GetInstance().GameObjectZheDangList[xx,yy]);
				}
				SceneManager.GetInstance().GameObjectZheDangList[xx,yy] = (GameObject)Instantiate(iObj);
				GameObject go = SceneManager.GetInstance().GameObjectZheDangList[xx,yy];
				// A "men" tag set on the prefab is kept; everything else is tagged "map".
				if (go.tag != "men") {
					go.tag = "map";
				}
				MapKuai _mapKuai = go.transform.GetComponent<MapKuai>();	
				if(_mapKuai == null)_mapKuai = go.transform.GetChild(0).GetComponent<MapKuai>();
				go.transform.parent =  SceneManager.GetInstance()._GameObjectSceneRoot.transform;

				// Type 2 sits half a row further back, and specialEffects 1 sits 0.3 nearer. At
				// row 4 the depths are -1.5, -2.3 and the default -2.
				if(conData.type == 2)
				{
					go.transform.localPosition = new Vector3(msl.px,msl.py + _mapKuai._pianYi,-1*(xx*0.5f-0.5f));
				}
				else if(conData.specialEffects == 1){
					go.transform.localPosition = new Vector3(msl.px,msl.py + _mapKuai._pianYi,-1 * (xx * 0.5f + 0.3f));
				}else{
					go.transform.localPosition = new Vector3(msl.px,msl.py + _mapKuai._pianYi,-1*(xx*0.5f));
				}

				_mapKuai.MapSrcLevel = msl;
				_mapKuai._id = msl.id;
				
				// The construction is now in the overlay, so the ground under it becomes the
				// background.
				prefabString = gameDef.GetInstance().map_prefab+msl.bkMap;
				
			}
		}
		
		iObj = Resources.Load(prefabString) as GameObject;
		if(SceneManager.GetInstance().GetGameObjectList(xx,yy) != null)
		{
		   // An existing ground tile in the cell is destroyed before it is replaced.
		   Destroy(SceneManager.GetInstance().GetGameObjectList(xx,yy));	
		}
		SceneManager.GetInstance().GameObjectList[xx,yy] = (GameObject)Instantiate(iObj);
		GameObject go1 = SceneManager.GetInstance().GetGameObjectList(xx,yy);
		go1.tag = "map";
		
		MapKuai _mapKuai1 = go1.transform.GetComponent<MapKuai>();	
		go1.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
		// The y position adds twice the local y that the prefab has after re-parenting. z is 0.1,
		// behind the overlay objects, whose depths are zero or negative.
		go1.transform.localPosition = new Vector3(msl.px,msl.py + go1.transform.localPosition.y * 2f,0.1f);
		
		_mapKuai1.MapSrcLevel = msl;
		_mapKuai1._id = msl.id;
		
		// A destructible construction's ground tile gets its own data that describes the
		// background, so that tile carries the background id rather than the construction's.
		if(conData != null && conData.destruction == 1)
		{
			_mapKuai1.MapSrcLevel = new mapSrcLevel();
			_mapKuai1._id = msl.bkMap;
			_mapKuai1.MapSrcLevel.id = msl.bkMap;
			_mapKuai1.MapSrcLevel.index = msl.index;
			_mapKuai1.MapSrcLevel.createProbability = msl.createProbability;
			_mapKuai1.MapSrcLevel.px = msl.px;
			_mapKuai1.MapSrcLevel.py = msl.py;
		}
		//2012-12-28修改
		if(msl.id < 3000)
		{
           msl.id = msl.bkMap;
		   _mapKuai1._id = msl.bkMap;
		}
	}
	
	void CreateMonster(mapSrcLevel msl)
	{
		int xx = 0,yy = 0;
		if( msl.index != 0)
		{
		   xx = msl.index / _kuaiW;
		   yy = msl.index % _kuaiW;
		}
		
		// Ids 1003 to 1999 become monsters, each added to _MosterList for the count.
		if( msl.id > 1002 && msl.id < 2000)
		{
			GameObject iObj = Resources.Load(gameDef.GetInstance().monester_prefab + msl.id.ToString()) as GameObject;
			GameObject go = (GameObject)Instantiate(iObj);
			SceneManager.GetInstance()._MosterList.Add(go);
			go.transform.parent =  SceneManager.GetInstance()._GameObjectSceneRoot.transform;
			// The monster is drawn slightly lower than the cell and 0.1 in front of that row's
			// depth.
			go.transform.position = new Vector3(msl.px,msl.py -0.18f,-1f*(xx*0.5f)-0.1f);
			MapKuai _mapKuai = go.transform.GetComponent<MapKuai>();
			_mapKuai.MapSrcLevel = new mapSrcLevel();
			_mapKuai.MapSrcLevel.id = msl.id;
			_mapKuai.MapSrcLevel.index = msl.index;
			
			//如果是BOOS1关卡记录BOOS-1的血量
			LevelInfo curInfo = TableManager.GetInstance().LevelInfoTable [SceneManager.GetInstance().LevelId];
			// On a boss level, the boss hp is taken from SpiritDataTable; if there are several
			// monsters, the last one placed sets it.
			if (curInfo != null && curInfo.type == 1) {
				SceneManager.GetInstance().BoosCountHp = TableManager.GetInstance().SpiritDataTable [msl.id].hp;
			}
		}
	}
	
	void CreatePlayer(mapSrcLevel msl)
	{
		int xx = 0,yy = 0;
		if( msl.index != 0)
		{
		   xx = msl.index / _kuaiW;
		   yy = msl.index % _kuaiW;
		}
		
		// Entry 1001 always creates a player; entry 1002 creates one only in two-player mode. Each
		// is stored in _player under its id.
		if ((msl.id == 1001 
		    || (msl.id == 1002 && SceneManager.GetInstance().doublePlayer == true)))
		{
			GameObject iObj = Resources.Load(gameDef.GetInstance().player_prefab+msl.id.ToString()) as GameObject;
			SceneManager.GetInstance()._player[msl.id] = null;
			SceneManager.GetInstance()._player[msl.id] = (GameObject)Instantiate(iObj);
			GameObject go = SceneManager.GetInstance()._player[msl.id];
			go.transform.parent =  SceneManager.GetInstance()._GameObjectSceneRoot.transform;
			go.transform.position = new Vector3(msl.px,msl.py,-1f*(xx*0.5f+0.31f));
			Player tmpPlayer = go.transform.GetComponent<Player>();
			// The player's row index is passed on so it starts on the same row as its depth.
			tmpPlayer.CurYIndex = xx;
		}
	}
	#endregion
	#region public Function
	
	/// <summary>
	/// 通关时开启判断是否播放炸弹的音乐
	/// </summary>
	public void StartGoldTimeSUCC_JINBI()
	{
		//判断为开始
		if(!_StartGoldTimeSUCC_JINBI)
		{
			/// <summary>
		    ///显示数值
		    /// </summary>
			CombatUIPageManager.GetInstance ().getCombatUI ().counterStart ();
			// The flag makes the UI counter start only once per scene load, however often the
			// method is called.
			_StartGoldTimeSUCC_JINBI = true;
		}
		// Every call schedules another GoldTime 20 seconds later, even when the counter has
		// already started.
		Invoke("GoldTime",20);
	}
	private void GoldTime()
	{
		//如果正在移动镜头就不能做其他的事情
		if(SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI || SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI_END)
		{
			// While the camera is moving in the gold phase, the check is retried every 0.5 seconds
			// until the move finishes.
			Invoke("GoldTime",0.5f);
		}
		else if(SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_JINBI)
		{
		    SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_JINBI_END);
		}
		else
		{
		    // If the gold phase has already ended by another route, only the timer flag is set.
		    SceneManager.GetInstance()._jinbiTimeEndSucc = true;
		}
	}
	/// <summary>
	/// 下一关
	/// </summary>
	public void GameOverNexLevel()
	{
		SceneManager.GetInstance().GameOverNexLevel();
		// The level number goes up before the check. With _levelIdMax 20, finishing level 20 makes
		// LevelId 21 and opens the game-over page.
		SceneManager.GetInstance().LevelId = SceneManager.GetInstance().LevelId + 1;
		if(SceneManager.GetInstance().LevelId <= _levelIdMax)
		{
            GlobalData.isUIScene = false;
            GlobalData.isFromBattle = false;
			Application.LoadLevel("loadingScene");
		}
		else
		{
		   //自由发挥，通关界面
			GameOverPage.GetInstance().openGameOverPage();
		}
	}
	
	/// <summary>
	/// 放星星的算法
	/// </summary>
	public void showXingXing(GameObject go)
	{
		GameObject iObj = Resources.Load(gameDef.GetInstance().XingXing_prefab) as GameObject;
		goXingXing = (GameObject)Instantiate(iObj);	
		goXingXing.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
		// The star sits 0.72 above the target at z -29, in front of map objects whose depth falls
		// 0.5 per row.
		goXingXing.transform.position = new Vector3(go.transform.position.x,go.transform.position.y + 0.72f,-1f*(29f));		
	}
	
	#endregion
}
