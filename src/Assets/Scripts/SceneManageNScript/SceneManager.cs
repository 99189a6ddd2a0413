/*
 * Holds the per-level state of a grid-based game as a lazily created singleton. It covers two
 * grids of tile GameObjects indexed [y,x], the players keyed 1001 and 1002, monsters, and the item
 * and _zhandanList dictionaries keyed by cell index (y*_kuaiW + x). setMapLevel must run before
 * any grid lookup, because every bounds check uses the _kuaiH and _kuaiW it derives. baoZhas
 * spreads a cross of cells from a ZhaDanTime object's cell, damages tiles, spawns effects and
 * chains into other _zhandanList entries through the _lZhanDan queue. SetSceneState drives a state
 * machine in which most *_END states immediately chain to the next state, and assigning LevelId
 * tears the level down through ClearSceneManager.
 */
using UnityEngine;
using System.Collections.Generic;

public class SceneManager
{
	#region EndPage data
	/// <summary>
	/// roundGetItemId decrements dropItem on every call and uses it as the exclusive upper bound of
	/// its random draw; dropItemCount is the number of drops still to hand out.
	/// </summary>
	public int dropItem = 0;
	public int dropItemCount = 0;
	/// <summary>
	/// When true, LevelId reads and writes _levelIdDouble, and the game-over and teleport methods
	/// also handle player 1002.
	/// </summary>
	public bool doublePlayer	= false;
	/// <summary>
	/// While doublePlayer is set and this is false, the teleport methods move both players without
	/// checking whether they are active.
	/// </summary>
	public bool doublePlayerDie	= false;
	bool _sounMonster;
	bool _sounBK;
	private static Camera _mainCamera;
	/// <summary>
	/// Set through ChuanSong, which clamps negatives to zero; chuanSong and GameOverNexLevel reset
	/// it to 0.
	/// </summary>
	private int _ChuanSong = 0;
	/// <summary>
	/// Read only by SCENESTATE_SUCC_CAMWEA_MOVE_JINBI_END to choose between SCENESTATE_SUCC_JINBI
	/// and SCENESTATE_SUCC_GAOXIN_OVER.
	/// </summary>
	public bool _jinbiTimeEndSucc = false;
	public int _ChuanSongId1 = 0;
	public int _ChuanSongId2 = 0;
	private int _BoosCountHp = 0;
	private int _MonsterCount = 0;
	#endregion
	/// <summary>
	/// Methods that index this dictionary directly, rather than through TryGetValue, need the key
	/// to be present; otherwise Dictionary throws KeyNotFoundException.
	/// </summary>
	public Dictionary <int,GameObject> _player = new Dictionary<int, GameObject>();
	public List<GameObject> _MosterList = new List<GameObject>();
	/// <summary>
	/// Indexed [y,x]; the lookup methods reject coordinates outside _kuaiH by _kuaiW, so the array
	/// must be at least that large.
	/// </summary>
	private GameObject[,] _GameObjectList;
	private GameObject[,] _GameObjectZheDangList;
	public List<GameObject> _GoldList = new List<GameObject>();//掉落金币
	public GameObject _GameObjectHomeMax;
	public GameObject _GameObjectHomeHuDun;//护盾
	public GameObject _GameObjectScene;
	public GameObject _GameObjectSceneRoot;
	
	/// <summary>
	/// Cleared in ClearSceneManager; baoZhasEx builds its own local list of the same name, which
	/// hides this field.
	/// </summary>
	private List<Postion> lPostion = new List<Postion>();//爆炸列表
	private string ver = "2.8";
	/// <summary>
	/// Keyed by the cell index from MapSrcLevel.index. For example, with _kuaiW 13, index 28 is x
	/// 2, y 2.
	/// </summary>
	public Dictionary<int, GameObject> _zhandanList = new Dictionary<int, GameObject>();
	public Dictionary<int, GameObject> _itemList = new Dictionary<int, GameObject>();
	/// <summary>
	/// A queue of cell indices waiting for chained processing; doubleZhaDan and zhanDanClearItem
	/// add to it and zhaDanCount drains it.
	/// </summary>
	private List<int> _lZhanDan = new List<int>();
	
	private GameObject roundLeft;
	private GameObject roundRight;
	private GameObject roundTop;
	private GameObject roundDown;
	public int MonsterCount
	{
		get
		{
			return _MonsterCount;
		}
		
		set
		{
			// Negative counts are clamped, so setting -3 stores 0. Every assignment also pushes
			// the value to the combat UI, so CombatUIPageManager must already be available.
			if(value <= 0){
				value = 0;
			}
			
			_MonsterCount = value;
			CombatUIPageManager.GetInstance().getCombatUI().setGuaiDis(MonsterCount);
		}
	}
	
	public int BoosCountHp
	{
		get
		{
			return _BoosCountHp;
		}
		
		set
		{
			// Clamped to zero the same way as MonsterCount, logged, then shown on the combat UI.
			if(value <= 0){
				value = 0;
			}
			_BoosCountHp = value;
			Debug.Log("BoosCountHp="+BoosCountHp);
			CombatUIPageManager.GetInstance().getCombatUI().setBossDis(BoosCountHp);
		}
	}
	public void clearSaveData(){
		// A stored "ver" that differs from ver, or is absent, wipes every PlayerPrefs key and then
		// records the current ver, so the wipe happens once per ver value.
		if (PlayerPrefs.GetString("ver") != ver) {
			PlayerPrefs.DeleteAll();
			PlayerPrefs.DeleteKey("Musical");
			PlayerPrefs.DeleteKey("Sound");
			PlayerPrefs.DeleteKey("maxLevel"+1);
			PlayerPrefs.DeleteKey("maxLevel"+2);
			PlayerPrefs.Save ();
			
			PlayerPrefs.SetString("ver",ver);
			PlayerPrefs.Save ();
		}
	}
	public int ChuanSong
	{
		get
		{
			return _ChuanSong;
		}
		set
		{
			if(value<0){
				value = 0;
			}
			_ChuanSong = value;
		}
	}
	/// <summary>
	/// Created on the first GetInstance call.
	/// </summary>
	private static SceneManager instance = null;
	
	public bool SounBK
	{
		get		
		{
			return _sounBK;
		}
		set
		{
			_sounBK = value;
		}
	}
	public bool SounMonster
	{
		get		
		{
			return _sounMonster;
		}
		set
		{
			_sounMonster = value;
		}
	}
	private mapLevel _mapLevel;
	public void setMapLevel(mapLevel ml)
	{
		_mapLevel = ml;
		
		// Integer division truncates. For example, hMap 640 with kuaiPixelSize 64 gives 10 rows.
		// These values bound every grid lookup and loop below.
		_kuaiH = (int)(_mapLevel.hMap/gameDef.GetInstance().kuaiPixelSize);
		_kuaiW = (int)(_mapLevel.wMap/gameDef.GetInstance().kuaiPixelSize);
	}
	public mapLevel getMapLevel()
	{
		return _mapLevel;
	}
	
	public GameObject[,] GameObjectList { 
		get
		{
			return _GameObjectList;
		}
		set
		{
			_GameObjectList = value;
		}
	}
	public GameObject GetGameObjectList(int y,int x)
	{
		GameObject go = null;
		// Out-of-range coordinates return null instead of throwing. The array itself must already
		// be assigned.
		if(y >= _kuaiH)
		{
			return go;
		}
		if(x >= _kuaiW)
		{
			return go;
		}
		if(y<0 || x<0)
		{
			return go;
		}

		go = GameObjectList[y,x];
		return go;
	}
	
	public GameObject[,] GameObjectZheDangList { 
		get
		{
			return _GameObjectZheDangList;
		}
		set
		{
			_GameObjectZheDangList = value;
		}
	}
	public GameObject GetGameObjectZheDangList(int y,int x)
	{
		GameObject go = null;
				
		// Uses the same bounds rule as GetGameObjectList, applied to the second grid.
		if(y >= _kuaiH)
		{
			return go;
		}
		if(x >= _kuaiW)
		{
			return go;
		}
		if(y<0 || x<0)
		{
			return go;
		}

		go = GameObjectZheDangList[y,x];
	
		
		return go;
	}
	public GameObject GetGameObjectZheDangListEx(int y,int x)
	{
		GameObject go = null;
		if(y >= _kuaiH)
		{
			return go;
		}
		if(x >= _kuaiW)
		{
			return go;
		}
		if(y<0 || x<0)
		{
			return go;
		}
		go = GameObjectZheDangList[y,x];
		// Returns the tile only when it has a child whose MapKuai _id has toCross 1 in
		// ConstructionDataTable; a tile without children gives null.
		if(go!=null && go.transform.childCount>0 && TableManager.GetInstance().ConstructionDataTable[go.transform.GetChild(0).GetComponent<MapKuai>()._id].toCross == 1){
				  return go;
		}
		return null;
	}
	public GameObject DestroyGameObjectZheDangList(int y,int x)
	{
		GameObject go = null;

		
		if(y >= _kuaiH)
		{
			return go;
		}
		if(x >= _kuaiW)
		{
			return go;
		}
		if(y<0 || x<0)
		{
			return go;
		}
		go = GameObjectZheDangList[y,x];
		// Object.Destroy takes effect after the current frame, so the returned reference stays
		// usable until then, while the grid slot is cleared right away.
		GameObject.Destroy(go);
		GameObjectZheDangList[y,x] = null;
		
		return go;
	}
	
	/// <summary>
	/// Prefers the first child's MapKuai whenever the object has children, which is the reverse of
	/// GetMapKuai, which checks the object's own component first.
	/// </summary>
	public MapKuai GetZheDangMapKuai(GameObject go){
		MapKuai mk = null;
		if(go!=null){
			if(go.transform.childCount > 0){
				mk = go.transform.GetChild(0).GetComponent<MapKuai>();
			}else{
				mk = go.GetComponent<MapKuai>();
			}
		}
		return mk;
	}
	/// <summary>
	/// Returns true for an empty cell, for a cell without a MapKuai, or when the tile's
	/// MapSrcLevel.id has toCross 1; it returns false only for a tile that is not crossable.
	/// </summary>
	public bool isMoveZheDang(int y,int x)
	{
		GameObject go = GetInstance().GetGameObjectZheDangList(y,x);
		MapKuai mk = null;
		if(go != null)
		{
			if(go.transform.childCount > 0){
				mk = go.transform.GetChild(0).GetComponent<MapKuai>();
			}else{
				mk = go.GetComponent<MapKuai>();
			}
		}
		if(mk != null){
			if(TableManager.GetInstance().ConstructionDataTable[mk.MapSrcLevel.id].toCross !=1 ){
				return false;
			}
		}
		return true;
	}
	
	
	public GameObject RoundLeft {
		get
		{
			// GameObject.Find only finds active objects. Unity's null check is also true for
			// destroyed objects, so after ClearSceneManager destroys a border, the next read
			// searches the scene again.
			if(roundLeft == null)
			{
				roundLeft = GameObject.Find("roundLeft");
			}
			return roundLeft;
		}
		set
		{
			roundLeft = value;
		}
	}
	
	public GameObject RoundRight {
		get
		{
			if(roundRight == null)
			{
				roundRight = GameObject.Find("roundRight");
			}
			return roundRight;
		}
		set
		{
			roundRight = value;
		}
	}
	
	public GameObject RoundTop {
		get
		{
			if(roundTop == null)
			{
				roundTop = GameObject.Find("roundTop");
			}
			return roundTop;
		}
		set
		{
			roundTop = value;
		}
	}
	
	public GameObject RoundDown {
		get
		{
			if(roundDown == null)
			{
				roundDown = GameObject.Find("roundDown");
			}
			return roundDown;
		}
		set
		{
			roundDown = value;
		}
	}
	
	int _levelId = 1;
	int _levelIdDouble = 1;
	public int LevelId
	{
		// The level number is stored separately for single and double play; doublePlayer chooses
		// which one is read and written.
		get
		{
			if(doublePlayer){
				return _levelIdDouble;
			}
			return _levelId;
		}
		
		set
		{
			// Any nonzero value opens the game set page. ClearSceneManager runs for every
			// assignment, so setting LevelId always destroys the current level's objects.
			if(value!=0){
			LoadingPageOnBattle.GetInstance().openGameSetPage();
			}
			ClearSceneManager();
			
			if(doublePlayer){
			_levelIdDouble = value;
			}else{
			_levelId = value;
			}
		}
	}
	
	
	/// <summary>
	/// Set by setMapLevel; they bound the lookups, the loops over both grids and the index
	/// arithmetic.
	/// </summary>
	public int _kuaiW;
	public int _kuaiH;
	
	SceneStateEnum _gameSceneState;
	internal SceneStateEnum GameSceneState
	{
		get
		{
			return _gameSceneState;
		}
		
		set
		{
			_gameSceneState = value;
		}
	}
	
	int _goldCount;
	public int GoldCount
	{
		get
		{
			return _goldCount;
		}
		
		set
		{
			_goldCount = value;
		}
	}

	int _homeMax;
	public int HomeMax
	{
		get
		{
			return _homeMax;
		}
		
		set
		{
			_homeMax = value;
		}
	}

	int _homeMain;
	public int HomeMain
	{
		get
		{
			return _homeMain;
		}
		
		set
		{
			_homeMain = value;
		}
	}

	int _home;
	/// <summary>
	/// Decremented once per 3018 tile that baoZhasEx destroys; entering SCENESTATE_RUN copies it
	/// into HomeMax.
	/// </summary>
	public int Home
	{
		get
		{
			return _home;
		}
		
		set
		{
			_home = value;
			
			if(GameSceneState == SceneStateEnum.SCENESTATE_RUN){
			}
		}
	}
	bool _homeZha = true;
	private int _mapKuaiBianYuan = 4;
	
	/// <summary>
	/// 更新HomeMax 升级
	/// </summary>
	public void updateHomeMax(){
		// Copies Home into HomeMax and redraws the goal sprite with that value.
		HomeMax = Home;//基地生命
		CombatUIPageManager.GetInstance().getCombatUI().setGoalSpriteDisplay(_homeMax);
	}
	/// <summary>
	/// 更新怪物数量减少
	/// </summary>
	public void updateGuai(){
		// Performs the same steps as updateHomeMax.
		HomeMax = Home;//基地生命
		CombatUIPageManager.GetInstance().getCombatUI().setGoalSpriteDisplay(_homeMax);
	}
	
	public int getKuaiX(int index){
		if(_mapLevel == null){
			return 0;
		}
		// Requires _kuaiW greater than zero. With _kuaiW 15, index 47 gives x 2 and getKuaiY gives
		// y 3.
		int x = index%_kuaiW;
		return x;
	}
	public int getKuaiY(int index){
		if(_mapLevel == null){
			return 0;
		}
		int y = index/_kuaiW;
		return y;
	}
	
	public static SceneManager GetInstance()
	{
		if (instance == null) {
			instance = new SceneManager ();
			// The camera is looked up only when the instance is created, so an object named "Main
			// Camera" with a Camera must exist at that moment; later calls reuse the static field.
			_mainCamera = GameObject.Find("Main Camera").GetComponent("Camera") as Camera;
		}
		return instance;
	}
	
	/**********炸弹爆炸***********/
	public bool baoZhas(GameObject goZhaDan){
		_homeZha = true;
		// The given object is handled first; then any indices it queued are drained.
		baoZhasEx(goZhaDan);
		if(_lZhanDan.Count !=0){
			zhaDanCount ();
		}
		return true;
	}
	/// <summary>
	/// 炸弹计数器
	/// </summary>
	private void zhaDanCount(){
		
			// Takes queued indices from the end. It runs baoZhasEx for a live entry of
			// _zhandanList before removing and destroying it, and destroys any item at the same
			// index. An index handled once is found in neither dictionary afterwards and does
			// nothing. baoZhasEx may queue more indices during the loop, so the method recurses
			// until the queue is empty.
			int TempZhanDanCount = _lZhanDan.Count;
			for(int i=TempZhanDanCount-1;i>=0;i--){
				int x;
				GameObject TempGameObject;
				x = _lZhanDan[i];
				_lZhanDan.Remove(x);
				_zhandanList.TryGetValue(x,out TempGameObject);
				if(TempGameObject != null){
					baoZhasEx(TempGameObject);
					_zhandanList.Remove(x);
					GameObject.Destroy(TempGameObject);
				}
				_itemList.TryGetValue(x,out TempGameObject);
				if(TempGameObject!=null){
					GameObject.Destroy(TempGameObject);
					_itemList.Remove(x);
				}
			}
	
			if(_lZhanDan.Count !=0){
				zhaDanCount ();
			}
	}
	
	/// <summary>
	/// 爆炸遍历休息
	/// </summary>
	/// <returns>The zha ex.</returns>
	/// <param name="goZhaDan">Go zha dan.</param>
	public bool baoZhasEx(GameObject goZhaDan){
		int x=-1;//炸弹所在的地图X坐标
		int y=-1;//炸弹所在的地图Y坐标
		int index = 0;//炸弹所在的地图Index坐标
		PlayerInfo pi = null;
		// The ZhaDanTime may sit on the object itself or on its first child.
		ZhaDanTime zdt = goZhaDan.transform.GetComponent<ZhaDanTime>();
		if(zdt == null){
			zdt = goZhaDan.transform.GetChild(0).GetComponent<ZhaDanTime>();
		}

		
		// _putBombNum of the owning player drops before any early return, so it drops even when
		// this method returns false.
		GameObject goPlayer = _player[zdt._playerId];
		if(goPlayer != null)
		{
			Player p = goPlayer.GetComponent<Player>();
			if(p!=null){
			p._putBombNum--;
			}
		}
		pi = GetPlayerInfo(zdt._playerId);
		
		RaycastHit hit;
		bool isfirst = false;
		// Finds the tile under the object by casting from its parent's position along +z, then
		// along -z. The collider that is hit must carry a MapKuai with a MapSrcLevel.
		if (Physics.Raycast(goZhaDan.transform.parent.transform.position, Vector3.forward, out hit))
		{
			isfirst = true;

		}else if(Physics.Raycast(goZhaDan.transform.parent.transform.position, Vector3.back, out hit)){

			isfirst = true;
		}
		
		
		
		
		if(isfirst){
			GameObject go = hit.collider.gameObject;
			if(go == null)
			{
				return false;
			}
			
			MapKuai mk = go.transform.GetComponent<MapKuai>();
			index = mk.MapSrcLevel.index;
			x = GetInstance().getKuaiX(index);
			y = GetInstance().getKuaiY(index);
			
		}
		
		if(pi==null)
		{
			return false;
		}
		
		List<Postion> lPostion = new List<Postion>();
		// x stays -1 when neither ray hit anything.
		if(x == -1)
		{
			return false;
		}
		
		// The centre cell goes in first and gets flg 1 when it is empty or of type 3, because the
		// list is still empty. It stays at position 0.
		AddPoint(y,x,lPostion);
		Postion p1 = null;
		// Each arm walks up to Firepower cells. It stops when AddPoint refuses a cell, after a
		// tile with destruction 1 or 4, which is still included, or at a cell holding a
		// _zhandanList entry. With x 5 and Firepower 2, it checks xx 6 and 7 at indices index+1
		// and index+2. The index codes are 3 for +x, 4 for -x, 1 for +y and 2 for -y.
		for(int xx=x+1,level=1;xx<=x+pi.Firepower;xx++,level++)
		{
			p1 = AddPoint(y,xx,lPostion);
			if(p1 == null)
			{
				break;
			}
			p1.index=3;

			GameObject go1 = GetInstance().GetGameObjectZheDangList(y,xx);
			if(go1!=null)
			{
				MapKuai mk = GetInstance().GetMapKuai(go1);
				ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk._id];
				if(cd.destruction == 1 || cd.destruction == 4){
					break;
				}
			}
			if(level <= pi.Firepower){
				if(GetZhanDanByIndex(index + level)){
					break;
				}
			}
		}
		// The last cell of the arm gets flg 2. When the arm ended because AddPoint returned null,
		// p1 is null and no cell of that arm is marked.
		if(p1 != null){
			p1.flg = 2;
		}
		
		p1 = null;
		for(int xx=x-1,level=1;xx>=x-pi.Firepower;xx--,level++)
		{
			p1 = AddPoint(y,xx,lPostion);
			if(p1 == null)
			{
				break;
			}
			p1.index=4;
			GameObject go1 = GetInstance().GetGameObjectZheDangList(y,xx);
			if(go1!=null)
			{
				MapKuai mk = GetInstance().GetMapKuai(go1);
				ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk._id];
				if(cd.destruction == 1 || cd.destruction == 4){
					break;
				}
			}
			if(GetZhanDanByIndex(index - level)){
					break;
			}
		}
		if(p1 != null){
			p1.flg = 2;
		}
		
		p1 = null;		
		for(int yy=y+1,level=1;yy<=y+pi.Firepower;yy++,level++)
		{
			p1 = AddPoint(yy,x,lPostion);
			if(p1 == null)
			{
				break;
			}
			p1.index=1;
			GameObject go1 = GetInstance().GetGameObjectZheDangList(yy,x);
			if(go1!=null)
			{
				MapKuai mk = GetInstance().GetMapKuai(go1);
				ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk._id];
				if(cd.destruction == 1 || cd.destruction == 4){
					break;
				}
			}
			// One row further in y is _kuaiW indices further, so index + level*_kuaiW is the cell
			// level rows below.
			if(GetZhanDanByIndex(index + level*_kuaiW)){
				break;
			}
		}
		if(p1 != null){
			p1.flg = 2;
		}
		
		p1 = null;	
		for(int yy=y-1,level=1;yy>=y-pi.Firepower;yy--,level++)
		{
			p1 = AddPoint(yy,x,lPostion);
			if(p1 == null)
			{
				break;
			}
			p1.index=2;

			GameObject go1 = GetInstance().GetGameObjectZheDangList(yy,x);
			if(go1!=null)
			{
				MapKuai mk = GetInstance().GetMapKuai(go1);
				ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk._id];
				if(cd.destruction == 1 || cd.destruction == 4){
					break;
				}
			}
			if(GetZhanDanByIndex(index - level*_kuaiW)){
				break;
			}
		}
		if(p1 != null){
			p1.flg = 2;
		}
		
		// The effect prefab is the zhadan_prefab path with "02" appended.
		GameObject pre_baoZha = Resources.Load(gameDef.GetInstance().zhadan_prefab + "02") as GameObject;
		// Walks the cells from last to first and skips cells without a base tile. The base tile or
		// its first child supplies the cell index.
		for(int i = lPostion.Count-1;i>=0;i--)
		{
			MapKuai temp = null;
			GameObject go = GetInstance()._GameObjectList[lPostion[i].y,lPostion[i].x];
			if(go == null)
			{
				continue;
			}
			temp = go.transform.GetComponent<MapKuai>();
			if(temp == null){
				temp = go.transform.GetChild(0).GetComponent<MapKuai>();	
			}
			index = temp.MapSrcLevel.index;

			// Position 0 is the centre; it is skipped so that the object exploding now does not
			// queue itself.
			if(i  != 0){
				doubleZhaDan(index);
			}
			// Destroys an item lying in the cell and queues the index, so zhaDanCount also visits
			// the cell.
			zhanDanClearItem(index);

			if(go != null)
			{
				GameObject gojj = GetInstance().GetGameObjectZheDangList(lPostion[i].y,lPostion[i].x);
				// With no tile in the second grid, the effect is placed over the cell with z =
				// -(y*0.5+0.1); for example, row 4 gives z -2.1, so lower rows sit nearer the
				// camera.
				if(gojj == null) {
					GameObject goBaoZha = GameObject.Instantiate(pre_baoZha) as GameObject;
					goBaoZha.transform.parent = GetInstance()._GameObjectSceneRoot.transform;
					if(lPostion[i].flg == 1){
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}
					if(lPostion[i].flg == 2){
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}else{
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}
					BaoZhaTime bzt = goBaoZha.transform.GetComponent<BaoZhaTime>();
					bzt._playerId = pi.PlayerId;
					bzt.StartBaoZha(lPostion[i]);
				}else{
					MapKuai go1 = GetInstance().GetMapKuai(gojj);
				if(go1==null){
						continue;
				}
				ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[go1.MapSrcLevel.id];
				// Type 4 tiles count only once Home has reached 0. Id 3019 decrements HomeMain,
				// and HomeMain at 0 ends the run and calls ZhaHui on _GameObjectHomeMax, which
				// must carry a MapKuai.
				if(go1 != null && cd.destruction == 4 && GetInstance().Home <= 0)
				{
						if(go1.MapSrcLevel.id == 3019){
							HomeMain--;
						}
					if(HomeMain == 0){
						GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_RUN_END);
						MapKuai mkMax = GetInstance().GetMapKuai(_GameObjectHomeMax);
						mkMax.ZhaHui(lPostion[i].y, lPostion[i].x);
					}
				}
				
				if(go1 != null && cd.destruction == 1){
						// The zha flag makes each 3018 tile count against Home only once, even
						// when it is hit by several blasts.
						if(go1._id == 3018 && !go1.zha){
							Home--;
							CombatUIPageManager.GetInstance().getCombatUI().leftGoalSprite(Home);
							go1.zha = true;
						}
						
						if(go1._id == 3019){
							HomeMain--;
						}

						// Any other destructible tile rolls for a drop, and a nonzero rolled id is
						// stored on the tile's _itemid.
						if(go1._id != 3018 && go1._id != 3019){
						
							int id = GetInstance().roundGetItemId();
							if(id!=0)
							{
								GameObject goItem = null;
								_itemList.TryGetValue(index, out goItem);
								if(goItem != null)
								{
								}
								else
								{
									go1._itemid = id;
								}
							}
						}
					// Points go to the owner of goZhaDan, whose ZhaDanTime is resolved again on
					// the object or its first child.
					if(cd.bonusPoints != 0){
						ZhaDanTime zt = goZhaDan.transform.GetComponent<ZhaDanTime>();
						if(zt == null){
							zt = goZhaDan.transform.GetChild(0).GetComponent<ZhaDanTime>();
						}
						GetInstance().AddPlayerBonusPoints(zt._playerId,cd.bonusPoints);
					}
				
					// Tiles 3002 and 3003 also get an effect over them before ZhaHui runs.
					if(go1._id == 3002 || go1._id == 3003)
					{
						GameObject goBaoZha = GameObject.Instantiate(pre_baoZha) as GameObject;
						BaoZhaTime bzt = goBaoZha.transform.GetComponent<BaoZhaTime>();
						bzt._playerId = pi.PlayerId;
						bzt.StartBaoZha(lPostion[i]);
						goBaoZha.transform.parent = GetInstance()._GameObjectSceneRoot.transform;
						if(lPostion[i].flg == 1){
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
						}
						if(lPostion[i].flg == 2){
							goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
						}else{
							goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
						}
					}
					
					go1.ZhaHui(lPostion[i].y,lPostion[i].x);
				}else{
					// Tiles that are not destructible but still passable (types 3, 4, or 2 with
					// toCross) get an effect without being damaged.
					GameObject goBaoZha = GameObject.Instantiate(pre_baoZha) as GameObject;
					BaoZhaTime bzt = goBaoZha.transform.GetComponent<BaoZhaTime>();
					bzt._playerId = pi.PlayerId;
					bzt.StartBaoZha(lPostion[i]);
					goBaoZha.transform.parent = GetInstance()._GameObjectSceneRoot.transform;
					if(lPostion[i].flg == 1){
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}
					if(lPostion[i].flg == 2){
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}else{
						goBaoZha.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-1*(lPostion[i].y*0.5f+0.1f));
					}
				}
				}
			}
		}
		return true;
	}
	
	private bool BaoZhaClear()
	{
		return true;
	}
	/// <summary>
	/// Accepts a cell, adds it and returns it when it is empty or when its tile has destruction 3,
	/// 1 or 4, or 2 with toCross 1. Negative coordinates and any other tile return null, which ends
	/// the caller's arm. Only the first cell added can get flg 1.
	/// </summary>
	private Postion AddPoint(int y,int x,List<Postion> lPostion)
	{
		if(x < 0 || y<0)
		{
			return null;
		}
		GameObject go = GetInstance().GetGameObjectZheDangList(y,x);
		if(go != null)
		{
			// The tile or its first child must have a MapKuai, because mk.MapSrcLevel is read
			// without a null check.
			MapKuai mk = go.transform.GetComponent<MapKuai>();
			if(mk == null && go.transform.childCount>0)
			{
				mk = go.transform.GetChild(0).GetComponent<MapKuai>();
			}
			
			ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk.MapSrcLevel.id];
			if(cd.destruction == 3)//空，可穿越，停止被炸
			{
				Postion p = new Postion();
				p.x=x;
				p.y=y;
				
				if(lPostion.Count==0){
					p.flg = 1;
				}
				lPostion.Add(p);
				return p;
			}
			if(cd.destruction == 1)//可销毁
			{
				Postion p = new Postion();
				p.x=x;
				p.y=y;
				
				
				lPostion.Add(p);
				return p;
			}
			if(cd.destruction == 4)//主基地
			{
				Postion p = new Postion();
				p.x=x;
				p.y=y;
				
				lPostion.Add(p);
				return p;
			}
			if(cd.destruction == 2 && cd.toCross == 1)//不可爆炸，但可穿越
			{
				Postion p = new Postion();
				p.x=x;
				p.y=y;
				
				
				lPostion.Add(p);
				return p;
			}
			
			
		}
		else
		{
			Postion p = new Postion();
			p.x=x;
			p.y=y;
			
			
			if(lPostion.Count==0){
				p.flg = 1;
			}
			lPostion.Add(p);
			return p;
		}
		
		return null;
		
	}
	private int roundGetItemId()
	{
		int id = 0;
		// Returns 0 before touching the counters when _GameObjectScene has no Scene component.
		Scene scene = GetInstance()._GameObjectScene.transform.GetComponent<Scene>();
		if(scene == null){
			return 0;
		}
		dropItem --;
		
		// Random.Range with ints excludes the upper bound. For example, dropItem 10 becomes 9 and
		// the draw is 0 to 8; with dropItemCount 3, a drop happens for 3 of those 9 values.
		int ss1 = UnityEngine.Random.Range(0, dropItem);
		if(dropItemCount > ss1){			
			int ss2 = UnityEngine.Random.Range(0, scene._mapLevel._dropItem.Count);
			
			// The count drops as soon as the draw succeeds, even if a later check returns 0.
			dropItemCount--;
					
			if(scene._mapLevel == null)
			{
				return id;
			}
			if(scene._mapLevel._dropItem.Count == 0)
			{
				return id;
			}
			if(ss2 >= scene._mapLevel._dropItem.Count)
			{
				return id;
			}
			dropItemLevel kl = scene._mapLevel._dropItem[ss2];
			if(kl != null)
			{
				// The chosen entry's count is used up one drop at a time, and the entry leaves the
				// list when it reaches 0.
				kl.count--;
				id = kl.id;
				if(kl.count <= 0)
				{
					scene._mapLevel._dropItem.Remove(kl);
				}
			}
		}
		return id;
	}
	private void doubleZhaDan(int index){
			GameObject go;
			_zhandanList.TryGetValue(index,out go);
			if(go != null)
			{
					// Queues the index for zhaDanCount when another _zhandanList entry sits in the
					// blast cell.
					_lZhanDan.Add(index);
			}
	}
	public bool GetZhanDanByIndex(int index){
			GameObject go;
			_zhandanList.TryGetValue(index,out go);
			if(go != null)
			{
				return true;
			}
			return false;
	}
	public bool GetZhanDanFlgByIndex(int index){
		GameObject go;
		_zhandanList.TryGetValue(index,out go);
		if(go != null)
		{
			// Reports the entry's BoxCollider trigger flag; an index with no entry reports true.
			// An entry without a BoxCollider throws here.
			return go.GetComponent<BoxCollider>().isTrigger;
		}
		return true;
	}
	
	public bool DestroyZhanDanByIndex(int index){
		GameObject go;
		_zhandanList.TryGetValue(index,out go);
		if(go != null)
		{
			_zhandanList.Remove(index);
			GameObject.Destroy(go);
			return true;
		}	
		return false;
	}
	
	public void DestroyZhanDanALL(){
		if(_zhandanList.Count >0){
		// The values are copied out first, then every object is destroyed and the dictionary
		// emptied.
		List<GameObject> n = new List<GameObject>();
		foreach(KeyValuePair<int, GameObject> s in _zhandanList){
			n.Add(s.Value);
		}
		for(int i=0;i< n.Count;i++){
			GameObject.Destroy(n[i]);
		}
		}
		_zhandanList.Clear();
	}
	private void zhanDanClearItem(int index){
			GameObject go;
			_itemList.TryGetValue(index,out go);
			if(go != null)
			{
				// The index is queued even though the item is already gone; zhaDanCount then acts
				// only if _zhandanList has an entry there.
				_lZhanDan.Add(index);
				GameObject.Destroy(go);
				_itemList.Remove(index);
			}
	}
		
	public bool GetItemByIndex(int index){
			GameObject go;
			_itemList.TryGetValue(index,out go);
			if(go != null)
			{
				return true;
			}
			return false;
		}
		
		
	/// <summary>
	/// Destroys and removes the item at the index, if there is one; nothing is queued here.
	/// </summary>
	public void playerClearItem(int index){
			GameObject go;
			_itemList.TryGetValue(index,out go);
			if(go != null)
			{
				_itemList.Remove(index);
				GameObject.Destroy(go);
			}
	}

	public void AddPlayerBonusPoints(int playerId, int bp)
	{
		GameObject goPlayer = _player[playerId];
		if(goPlayer != null)
		{
			Player p = goPlayer.GetComponent<Player>();
			PlayerInfo pi = p._playerInfo;
			
			pi.PlayerScore += bp;
			pi.PlayerScoreEx += bp;
			// Every addHpBonusCount points of PlayerScoreEx grant one life. For example, with
			// 1000, Ex 950 plus 100 gives one life and leaves 50. A single call grants at most one
			// life.
			if(pi.PlayerScoreEx>=gameDef.GetInstance().addHpBonusCount){
				p.Play("jiangming");
				pi.PlayerLife+=1;
				pi.PlayerScoreEx-=gameDef.GetInstance().addHpBonusCount;
			}
			// The key joins playerId, "PayerScore" and the bool's text, for example
			// "1001PayerScoreFalse", so single and double play keep separate scores.
			PlayerPrefs.SetString(playerId+"PayerScore"+GetInstance().doublePlayer,pi.PlayerScore.ToString());
			PlayerPrefs.Save();
		}
	}
	
	public PlayerInfo GetPlayerInfo(int playerId)
	{
		// A missing key throws; a stored object that is null or destroyed returns null.
		GameObject goPlayer = _player[playerId];
		if(goPlayer != null)
		{
			Player p = goPlayer.GetComponent<Player>();			
			return p._playerInfo;
		}
		return null;
	}
	
	public void GameOverFail()
	{
		// The fail state is set only when every player in the current mode is inactive.
		if(doublePlayer && !_player[1001].transform.active && !_player[1002].transform.active){
			GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_FAIL);
		}
		if(!doublePlayer && !_player[1001].transform.active){
			GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_FAIL);
		}
	}
	
	public void GameOverSuccItemToJinBi()
	{
		for(int i=0;i<_kuaiH;i++)
		{
			for(int t=0;t<_kuaiW;t++)
			{
				GameObject go = _GameObjectZheDangList[i,t];
				if(go!=null)
				{
					MapKuai mk = go.GetComponent<MapKuai>();
					if(mk == null && go.transform.childCount>0)
					{
						mk = go.transform.GetChild(0).GetComponent<MapKuai>();
					}
					// Every type 1 tile left in the second grid becomes one gold. This entry point
					// sets SCENESTATE_SUCC_ITEM_TO_JINBI_END itself before returning.
					if(TableManager.GetInstance().ConstructionDataTable[mk._id].destruction == 1){
						GetInstance().GoldCount++;
						mk.DestroyThisJinBi();
					}
				}
			}
		}
		
		SetSceneState(SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI_END);
	}
	
	public void GameOverNexLevelClearMonster()
	{
		//销毁敌人
		for( int i=_MosterList.Count-1;i>=0;i--)
		{
			GameObject go = _MosterList[i];
			if(go)
			{
				Monster m = go.GetComponent<Monster>();
				// Monsters go through DestroyThisJinBi, which gives no reward according to the
				// existing comment.
				m.DestroyThisJinBi();//无奖励销毁
			}
		}
		_MosterList.Clear();
		//销毁物品
		List<int> ii = new List<int>(_itemList.Keys);
		foreach(int key in ii)
		{
			GameObject go = _itemList[key];
			_itemList.Remove(key);
			GameObject.Destroy(go);
		}
		_itemList.Clear();
	}
	//下一关，清楚上一关资源
	public void ClearSceneManager()
	{
		//重置基地生命值
		Home = 0;
		HomeMax = 0;
		HomeMain = 0;
		//销毁角色
		GameObject go;
		_player.TryGetValue(1001,out go);
		if(go!=null){
			GameObject.Destroy(go);
		}
		
		_player.TryGetValue(1002,out go);
		if(go!=null){
			GameObject.Destroy(go);
		}
		_player.Clear();
		//销毁敌人
		for( int i=_MosterList.Count-1;i>=0;i--)
		{
			go = _MosterList[i];
			GameObject.Destroy(go);
			
		}
		_MosterList.Clear();
		//销毁爆炸列表
		lPostion.Clear();
		//销毁炸弹
		_zhandanList.Clear();
		
		//销毁物品
		for( int i=_GoldList.Count-1;i>=0;i--)
		{
			go = _GoldList[i];
			GameObject.Destroy(go);
		}
		_GoldList.Clear();
		
		
		//销毁物品itemList
		List<int> ii = new List<int>(_itemList.Keys);
		foreach(int key in ii)
		{
			go = _itemList[key];
			_itemList.Remove(key);
			GameObject.Destroy(go);
		}
		_itemList.Clear();
		
		for( int i=_kuaiH-1;i>=0;i--)
		{
			for( int j=_kuaiW-1;j>=0;j--)
			{
				if(_GameObjectList!=null&&_GameObjectList[i,j] != null)
				{
					GameObject.Destroy(_GameObjectList[i,j]);
				}
			}
		}
		_GameObjectList = null;
		
		for( int i=_kuaiH-1;i>=0;i--)
		{
			for( int j=_kuaiW-1;j>=0;j--)
			{
				if(_GameObjectZheDangList != null &&_GameObjectZheDangList[i,j] != null)
				{
					GameObject.Destroy(_GameObjectZheDangList[i,j]);
				}
			}
		}
		_GameObjectZheDangList = null;
		
		
		GameObject.Destroy(_GameObjectHomeMax);
		GameObject.Destroy(roundLeft);
		GameObject.Destroy(roundRight);
		GameObject.Destroy(roundTop);
		GameObject.Destroy(roundDown);
		GameObject.Destroy(_GameObjectSceneRoot);
		// The backing fields are zeroed again after the destroys.
		_home = 0;
		_homeMain = 0;
	}
	
	public MapKuai GetMapKuai(GameObject go)
	{
		// go must not be null; its own MapKuai wins over its first child's.
		MapKuai mk = go.GetComponent<MapKuai>();
		if(mk == null && go.transform.childCount>0)
		{
			mk = go.transform.GetChild(0).GetComponent<MapKuai>();
		}
		return mk;
	}
	
	public bool isPVPPlayerDie(int pid){
		// Returns true when the other player is still active; ids other than 1001 and 1002 return
		// false.
		switch(pid)
		{
		case 1001:
			if(_player[1002].transform.active){
				return true;
			}		
			break;
		case 1002:
			if(_player[1001].transform.active){
				return true;
			}
			break;
		}
		return false;
	}
	
	public void SetSceneState(SceneStateEnum sse)
	{
		// Assigning the current state again does nothing. The state is stored before the switch,
		// so nested calls see the new state and each *_END case can chain on at once.
		if(GameSceneState == sse)
		{
			return ;
		}
		GameSceneState = sse;
		switch(sse)
		{
		case SceneStateEnum.SCENESTATE_NONE:
			break;
		case SceneStateEnum.SCENESTATE_START:
			break;
		case SceneStateEnum.SCENESTATE_START_END:
			LevelInfo temp2 = TableManager.GetInstance().LevelInfoTable[GetInstance().LevelId];
			// Level type 1 sets HomeMain to 1 and goes to SCENESTATE_BOOS_START; any other type
			// goes to SCENESTATE_RUN.
			if(temp2!=null && temp2.type == 1){
				GetInstance().HomeMain = 1;
				SetSceneState(SceneStateEnum.SCENESTATE_BOOS_START);
			}else{
				SetSceneState(SceneStateEnum.SCENESTATE_RUN);
			}
			break;
		case SceneStateEnum.SCENESTATE_RUN:
			HomeMax = Home;//基地生命
			CombatUIPageManager.GetInstance().getCombatUI().updateSceneData();
			break;
		case SceneStateEnum.SCENESTATE_RUN_END:
			SetSceneState(SceneStateEnum.SCENESTATE_DES_MAINHOME);
			break;
		
		case SceneStateEnum.SCENESTATE_DES_MAINHOME:
			
			break;
		case SceneStateEnum.SCENESTATE_DES_MAINHOME_END:
			DestroyZhanDanALL();
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXING);
			
			break;
		
			
		case SceneStateEnum.SCENESTATE_SUCC_GAOXING:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_GAOXING_END:
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_XINGXING);
			
			break;
			
			
		case SceneStateEnum.SCENESTATE_SUCC_XINGXING:
			_GameObjectScene.GetComponent<Scene>().showXingXing(GetInstance()._GameObjectHomeMax);
			break;
		case SceneStateEnum.SCENESTATE_SUCC_XINGXING_END:
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI);
			break;
					
		case SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI:
			// GameOverSuccItemToJinBi moves the state to SCENESTATE_SUCC_ITEM_TO_JINBI_END itself.
			// With no gold, the chain continues through SCENESTATE_SUCC_GAOXIN_OVER_NO_GOLD_END to
			// SCENESTATE_OVER.
			GameOverSuccItemToJinBi();
			GameOverNexLevelClearMonster();
			
			if(GetInstance().GoldCount == 0)
			{
				SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER_NO_GOLD_END);
			}
			break;
		case SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI_END:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_SHOW_JINBI:
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_JINBI);
			break;
		case SceneStateEnum.SCENESTATE_SUCC_JINBI:
			_GameObjectScene.GetComponent<Scene>().StartGoldTimeSUCC_JINBI();
			break;
		case SceneStateEnum.SCENESTATE_SUCC_JINBI_END:
			CombatUIPageManager.GetInstance().getCombatUI().counterStop();
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER);
			break;
		
		case SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER_END:
			
			string levelName = string.Empty + LevelId;
			BXUmSDK.FinishLevel(levelName);
			
			SetSceneState(SceneStateEnum.SCENESTATE_OVER);
			break;
		
		case SceneStateEnum.SCENESTATE_FAIL:
			int maxLevel=0;//最大已经解锁的关卡 
			int playerCount = SceneManager.GetInstance().doublePlayer == true?2:1;
			maxLevel = PlayerPrefs.GetInt("maxPassLevel"+playerCount,0);
			// Falls back to the first level of the block reached. For example, maxPassLevel 12
			// gives LevelId 11. Assigning LevelId clears the scene, and the result is written back
			// as maxPassLevel.
			if(maxLevel >=15){
				LevelId = 16;
			}else if(maxLevel >= 10){
				LevelId = 11;
			}else if(maxLevel >= 5){
				LevelId = 6;
			}else if(maxLevel >= 0){
				LevelId = 1;
			}
			PlayerPrefs.SetInt("maxPassLevel"+playerCount, (int)LevelId);
			
			if(doublePlayer){
				GameOverPage.GetInstance().openGameOverPage();
			}else{
				GameOverPage.GetInstance().openGameOverPage();
				
				// Single play returns here, so only double play reports FailLevel.
				return;
			}
				string levelNameFail = string.Empty + LevelId;
			BXUmSDK.FailLevel(levelNameFail);
			
			break;
		
		case SceneStateEnum.SCENESTATE_OVER:
			// Reading, then assigning, LevelId clears the scene. Passing level 20 gives 21, which
			// loads "allPass"; any other level loads "loadingScene".
			LevelId = LevelId+1;
			
			GlobalData.pageIndex = PageIndexEnum.SELECTGAMELEVELPAGE;
			GlobalData.isFromBattle = true;
			GlobalData.isUIScene = true;
		
			if(LevelId == 21)
			{
				Application.LoadLevel("allPass");
			}
			else
			{
				Application.LoadLevel("loadingScene");
			}
			break;
		
		case SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN_OVER:
			SetSceneState(SceneStateEnum.SCENESTATE_SUCC_SHOW_JINBI);
			break;
		
		case SceneStateEnum.SCENESTATE_BOOS_START:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER_NO_GOLD_END:
			SetSceneState(SceneStateEnum.SCENESTATE_OVER);	
			break;
		
		case SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_END:
			SetSceneState(SceneStateEnum.SCENESTATE_RUN);
			break;
		case SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI:
			break;
		case SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI_END:
			if(_jinbiTimeEndSucc == false){
				SetSceneState(SceneStateEnum.SCENESTATE_SUCC_JINBI);
			}else{
				SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER);
			}
			break;
		
		}
	}
	
	
	public void GameOverNexLevel()
	{
		// Resets the per-level teleport and death flags, then clears the scene.
		doublePlayerDie = false;
		_ChuanSong = 0;
		ClearSceneManager();
	}
	/// <summary>
	/// 设置背景音乐
	/// </summary>
	/// <param name="isplay">If set to <c>true</c> isplay.</param>
	public void SetSoundBG(bool isplay)
	{
		// The camera's AudioSource ends up stopped whatever isplay is; SounBK records the choice.
		AudioSource audioBK = GameObject.Find("Main Camera").GetComponent<AudioSource>();
		if(isplay){
			audioBK.Stop();
		}else{
			if(audioBK.isPlaying){
				audioBK.Stop();
			}
		}
		SounBK = isplay;
	}
	/// <summary>
	/// 设置宠物音乐
	/// </summary>
	/// <param name="isplay">If set to <c>true</c> isplay.</param>
	public void SetSoundMonster(bool isplay)
	{
		SounMonster = isplay;
	}
	
	/// <summary>
	/// 传送镜头开始
	/// </summary>
	/// <param name="goV">Target Go v.</param>
	private void chuanSongCamera(Vector3 goV,MapKuai mk)
	{
		
		Vector3 v = _mainCamera.transform.position;
		// The camera's y is set to iCameraDistanceY outright and its z to -10, while the four
		// borders are shifted by both offsets.
		_mainCamera.transform.position = new Vector3(v.x+mk.MapSrcLevel.iCameraDistance,mk.MapSrcLevel.iCameraDistanceY,-10);
		
		v = RoundLeft.transform.position;
		RoundLeft.transform.position = new Vector3(v.x+mk.MapSrcLevel.iCameraDistance,v.y+mk.MapSrcLevel.iCameraDistanceY,v.z);
		v = RoundRight.transform.position;
		RoundRight.transform.position = new Vector3(v.x+mk.MapSrcLevel.iCameraDistance,v.y+mk.MapSrcLevel.iCameraDistanceY,v.z);
		v = RoundDown.transform.position;
		RoundDown.transform.position = new Vector3(v.x+mk.MapSrcLevel.iCameraDistance,v.y+mk.MapSrcLevel.iCameraDistanceY,v.z);
		v = RoundTop.transform.position;
		RoundTop.transform.position = new Vector3(v.x+mk.MapSrcLevel.iCameraDistance,v.y+mk.MapSrcLevel.iCameraDistanceY,v.z);
	}
	
	/// <summary>
	/// 是否镜头内
	/// </summary>
	/// <returns><c>true</c>, if in camera was ised, <c>false</c> otherwise.</returns>
	/// <param name="target">Target.</param>
	public bool IsInCamera(Transform target){
		// Allows a 72-pixel margin around the screen. With Screen.width 1280, x values from -72 to
		// 1352 count as inside.
		Vector2 v2 =(Vector2)Camera.main.WorldToScreenPoint(target.position);
		float width = 72f;
		if(v2.x < -width||v2.x > Screen.width + width|| v2.y > Screen.height + width|| v2.y < -width)
		{return false;}
		return true;
	}
	
	public void ShouMapKuai()
	{
	}
	public void showXingXing(GameObject go){
		
		GameObject go2 = Resources.Load(gameDef.GetInstance().XingXing_prefab) as GameObject;
		
		GameObject go1 = GameObject.Instantiate(go2) as GameObject;
		go1.transform.parent = GetInstance()._GameObjectSceneRoot.transform;
		// The effect is parented under the scene root at z -29; its AudioSource plays only when
		// SounMonster is set.
		go1.transform.position = new Vector3(go.transform.position.x,go.transform.position.y,-29);
		
		if(!SounMonster){
			return ;
		}
		go1.GetComponent<AudioSource>().Play();
	}
	/// <summary>
	///  传送门传送
	/// </summary>
	/// <param name="go">Go.</param>
	public void chuanSong(GameObject go)
	{
		GameObject goN;
		MapKuai mk = go.GetComponent<MapKuai>();
		// go must carry MapKuai itself, and so must every tile in the second grid, because each
		// one is read without a child fallback.
		ConstructionData cd = TableManager.GetInstance().ConstructionDataTable[mk._id];

		for(int i=0;i<_kuaiH;i++)
		{
			for(int t=0;t<_kuaiW;t++)
			{
				goN = _GameObjectZheDangList[i,t];
				if(goN!=null)
				{
					if(goN.GetComponent<MapKuai>()._id == cd.pairId)
					{
						ChuanSong = 0;
						chuanSongPlayerBegin();
						// The camera-move state follows the current state: SCENESTATE_RUN goes to
						// SCENESTATE_SUCC_CAMWEA_MOVE, and anything else goes to
						// SCENESTATE_SUCC_CAMWEA_MOVE_JINBI, whose END state continues toward the
						// gold steps.
						if(GameSceneState == SceneStateEnum.SCENESTATE_RUN){
							SetSceneState(SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE);
						}else{
							SetSceneState(SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI);
						}
						GameObject.Find("Main Camera").GetComponent<ChuanSongCamera>().chuanSongCamera(goN.transform.position,mk);
						break;
					}
				}
			}
		}
	}
	/// <summary>
	/// 传送人物开始
	/// </summary>
	public void chuanSongPlayerBegin()
	{
		// Each player moved is shifted 0.3 toward negative z before chuansongBegin; in single
		// play, or once a player has died, only active players move.
		if(doublePlayer && !doublePlayerDie)
		{
			Vector3 v = _player[1001].transform.position;
			_player[1001].transform.position = new Vector3(v.x,v.y,v.z-0.3f);
			v = _player[1002].transform.position;
			_player[1002].transform.position = new Vector3(v.x,v.y,v.z-0.3f);
			_player[1001].transform.GetComponent<Player>().chuansongBegin();
			_player[1002].transform.GetComponent<Player>().chuansongBegin();
		}
		else 
		{
			
			if(_player[1001].transform.active)
			{			
				Vector3 v = _player[1001].transform.position;
				_player[1001].transform.position = new Vector3(v.x,v.y,v.z-0.3f);				
				_player[1001].transform.GetComponent<Player>().chuansongBegin();
			}
			if(GetInstance().doublePlayer)
			{
				if(_player[1002].transform.active)
				{				
					Vector3 v = _player[1002].transform.position;
					_player[1002].transform.position = new Vector3(v.x,v.y,v.z-0.3f);				
					_player[1002].transform.GetComponent<Player>().chuansongBegin();
				}
			}
		}
	}
			/// <summary>
	/// 传送人物到指定位置
	/// </summary>
	/// <param name="goV">Go v.</param>
	public void chuanSongPlayer(Vector3 goV)
	{
		if(doublePlayer && !doublePlayerDie)
		{
			// The players land 0.54 above goV on y at different z offsets. For example, goV
			// (3,2,0) puts 1001 at (3,2.54,-0.2) and 1002 at z -0.3.
			_player[1001].transform.position = new Vector3(goV.x,goV.y+0.36f+0.18f,goV.z-0.2f);
			_player[1002].transform.position = new Vector3(goV.x,goV.y+0.36f+0.18f,goV.z-0.3f);
			_player[1001].transform.GetComponent<Player>().chuansong();
			_player[1002].transform.GetComponent<Player>().chuansong();
		}
		else 
		{
			
			if(_player[1001].transform.active)
			{			
				_player[1001].transform.position = new Vector3(goV.x,goV.y+0.36f+0.18f,goV.z-0.3f);				
				_player[1001].transform.GetComponent<Player>().chuansong();
			}
			if(doublePlayer)
			{
				if(_player[1002].transform.active)
				{				
					_player[1002].transform.position = new Vector3(goV.x,goV.y+0.36f+0.18f,goV.z-0.3f);				
					_player[1002].transform.GetComponent<Player>().chuansong();
				}
			}
		}
	}
}
/// <summary>
/// The values take the implicit ordinals 0, 1 and 2 in declaration order, so reordering them
/// changes any integer stored or compared for them.
/// </summary>
public enum DifficultyEnum{
		Old, 
		Mid, 
		Easy, 
	}

