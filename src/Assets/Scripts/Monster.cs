/*
 * Drives one monster on the tile grid. It finds its starting cell with a raycast, then repeatedly
 * picks a random passable neighbour and tweens one cell there with iTween. The tween's
 * MoveComplete callback snaps it to the cell, may cast a table-driven skill, and picks the next
 * step. MonsterEnum tracks the walking step (NONE to choose, STOP, RUN, WAIT when boxed in), while
 * MonsterState gates everything (RUN or NONE may walk, ACT during a skill, DIE once killed).
 * Weapon triggers tagged "wuqi" cost one hit point with a three-second immunity; at zero the
 * monster awards points, plays its death animation and removes itself from SceneManager's list and
 * counts.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UMGameAnalyticsLibForAndroid;

public class Monster : MonoBehaviour 
{
	public int _id;
	/// <summary>
	/// Distance of one step: every tween moves the monster by exactly this much, one cell of size
	/// kuaiSize.
	/// </summary>
	private float _moveSpeed = gameDef.GetInstance ().kuaiSize; //移动速度
	private Transform _thisTransform;
	/// <summary>
	/// Tween duration in seconds for one cell, read from the SpiritData row's moveSpeed; zero puts
	/// the monster in STOP, so MoveAI picks no step for it.
	/// </summary>
	private float _moveSpeedTime;//当前速度
	private MapKuai mk;
	private MonsterEnum _monsterState;//当前状态
	/// <summary>
	/// Grid column and row; the scene arrays are indexed [row, column], so these are used as
	/// [_monsterY, _monsterX].
	/// </summary>
	private int _monsterX;//格子X
	private int _monsterY;//格子Y
	
	/// <summary>
	/// Direction codes of passable neighbours filled by MovePath: 1 up (row-1), 2 down (row+1), 3
	/// left (column-1), 4 right (column+1).
	/// </summary>
	private List<int> _path = new List<int>();
	private bool _IsInCamera = true;
	/// <summary>
	/// Earliest Time.time at which isMoveAI may proceed again; 0 until its first call.
	/// </summary>
	private float _moveTime;
	private MonsterState _mState;
	private SkeletonAnimation skeletonAnimation; 
	private SkillData sd;
	/// <summary>
	/// Time.time the skill cooldowns count from: set in Start and reset when a skill ends.
	/// </summary>
	private float _skilTime;
	/// <summary>
	/// While true, weapon triggers are ignored; set by skill type 8 and cleared in PutSkillEnd.
	/// </summary>
	private bool _wuDi;
	private bool _spareMonster;
	/// <summary>
	/// Counts down-steps for ids 1014–1017 so every third one uses the alternate walk animation.
	/// </summary>
	private int zhengMianZouHouWang;
	private int _hp = 1;
	/// <summary>
	/// Set to 2 only when the table gives exactly 2 hit points; once _hp falls to 1, PlayAnimation
	/// switches to the "2" variants.
	/// </summary>
	private int _hpSkin = 1;
	private bool _showChuchang;
	private int _curYIndex;
	/// <summary>
	/// Remaining flash cycles for shanShuo and shanShuoEx; each hit that leaves the monster alive
	/// resets it to 6.
	/// </summary>
	private int shanhuo = 4;
	/// <summary>
	/// Time.time until which further weapon hits are ignored; 0 means not yet hit.
	/// </summary>
	private float _hpTimeEnd;

	/// <summary>
	/// Setting it true also forces one hit point. PutSkillEnd writes the field directly instead,
	/// and the default of 1 survives because Start skips the table hp for spares.
	/// </summary>
	public bool SpareMonster 
	{
		get{return _spareMonster;}
		set{ 
			_spareMonster = value;
			if(_spareMonster)
			{
				_hp = 1;
			}
		}				
	}

	public bool IsInCamera 
	{
		get{return _IsInCamera;}
		set{_IsInCamera = value;}
	}

	/// <summary>
	/// The setter derives depth from the row: value 3 gives z = -(3*0.5+0.2) = -1.7, so lower rows
	/// sit at smaller z. z changes only when the value changes, so setting the initial 0 leaves z
	/// alone.
	/// </summary>
	public int CurYIndex
	{
		get{return _curYIndex;}
		set
		{
			if(_curYIndex != value)
			{
				if(_thisTransform == null)
				{
					_thisTransform =  transform;
				}
				_thisTransform.position = new Vector3(_thisTransform.position.x,_thisTransform.position.y,-1.0f*(value*0.5f+0.2f));
			}
			_curYIndex = value;
		}
	}

	/// <summary>
	/// Raises the start event.
	/// </summary>
	void Start () 
	{
		skeletonAnimation = GetComponent<SkeletonAnimation> ();

		// Non-spare ids 1014–1017 get z = 10 - x, e.g. x = 2 gives z = 8; ShowChuChang later sets
		// z 20 lower for the same x.
		if(_id == 1014 && _spareMonster == false)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.x*-1+10);
		}
		if(_id == 1015 && _spareMonster == false)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.x*-1+10);
		}
		if(_id == 1016 && _spareMonster == false)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.x*-1+10);
		}
		if(_id == 1017 && _spareMonster == false)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.x*-1+10);
		}
	
		_thisTransform = transform;
		// The MeshCollider is switched off so it takes no part in collisions.
		MeshCollider mc = _thisTransform.GetComponent<MeshCollider>();
		if(mc != null)
		{
			mc.enabled = false;
		}

		// The Rigidbody is made inert (almost no mass, huge drag, no gravity, no rotation) so
		// physics barely moves a monster that is positioned only by tweens.
		Rigidbody rb = _thisTransform.GetComponent<Rigidbody>();
		if(rb !=null)
		{
			rb.mass = 0.00000001f;//使总质量为0，怪物不受任何力
			rb.drag = 10000000000f;//使速度为0，怪物无法自动加速
			rb.useGravity = false;//无重力
			rb.freezeRotation = true;//无旋转
		}

		// Skill data loads only when the row names a non-zero skill; otherwise sd stays null and
		// Skill() returns at once.
		SpiritData sd1 = TableManager.GetInstance().SpiritDataTable[_id];
		if(sd1.skill != 0)
		{
			sd = TableManager.GetInstance().SkillDataTable[sd1.skill];
			_skilTime = Time.time;
		}

		// Spares keep the field default of 1 hit point.
		if(SpareMonster == false)
		{
			_hp = sd1.hp;
			if(_hp == 2)
			{
				_hpSkin = _hp;
			}
		}
	}

	/// <summary>
	/// Raises the became visible event.
	/// </summary>
	void OnBecameVisible() 
	{
		// Visibility gates isMoveAI: an off-camera monster picks no new steps.
		IsInCamera = true;
	}
	
	/// <summary>
	/// Raises the became invisible event.
	/// </summary>
	void OnBecameInvisible() 
	{
		IsInCamera = false;
	}

	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update () 
	{	
		// The entrance runs once, when the scene first reports the boss-start state, even though
		// the rest of Update is skipped in that state.
		if(_showChuchang == false && SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_BOOS_START)
		{
			ShowChuChang();
			_showChuchang = true;
		}
		if(SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_RUN
		  		&& SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_SUCC_CAM_WEAPON)
		{
			return;
		}
		// First active frame: read the tween duration, then find the starting cell from the index
		// of the tile hit by a ray cast along +z. If the hit object is not tagged "map", mk is
		// cleared so the whole lookup repeats next frame.
		if(mk == null)
		{
			mk = _thisTransform.transform.GetComponent<MapKuai > ();
			_moveSpeedTime = TableManager.GetInstance().SpiritDataTable[mk.MapSrcLevel.id].moveSpeed;
			RaycastHit hit;
			if(Physics.Raycast(new Vector3(transform.position.x,transform.position.y , transform.position.z), new Vector3(0f,0f,1), out hit))
			{
				GameObject goDown = hit.collider.gameObject;
				if(goDown.CompareTag("map"))
				{
					MapKuai mk = goDown.GetComponent<MapKuai> ();
					_monsterX = SceneManager.GetInstance().getKuaiX(mk.MapSrcLevel.index);
					_monsterY = SceneManager.GetInstance().getKuaiY(mk.MapSrcLevel.index);

					if(_moveSpeedTime == 0)
					{
						_monsterState = MonsterEnum.MOSTERENUM_STOP;
					}

					// On a successful lookup MoveAI may run at once; later frames only reach the
					// isMoveAI call below.
					if(isMoveAI() == true)
					{
						MoveAI();
						return;
					}
				}
				else
				{
					this.mk = null;
					return;
				}
			}
		}
		// On later frames this call matters only for a monster in WAIT, which restarts once a
		// neighbour opens.
		isMoveAI();

	}


	/// <summary>
	/// Throttle first: the first call records Time.time and passes; later calls fail until
	/// _moveTime and then push it 2 s ahead. E.g. calls at 5.00 and 5.02 both pass (next allowed
	/// 7.02), then none pass until 7.02. After that, an off-camera monster returns false, a WAIT
	/// monster recomputes its neighbours and walks if any exist, and any other state returns true.
	/// </summary>
	bool isMoveAI()
	{
		if(_moveTime == 0)
		{
			_moveTime = Time.time;
		}
		else
		{
			if(_moveTime > Time.time)
			{
				return false;
			}
			
			_moveTime = Time.time + 2;
		}

		
		if(IsInCamera == false )
		{
			return false;
		}

		if(_monsterState == MonsterEnum.MOSTERENUM_WAIT)
		{
			MovePath();
			
			if(_path.Count <= 0)
			{
				_monsterState = MonsterEnum.MOSTERENUM_WAIT;
				return false;
			}
			
			_monsterState = MonsterEnum.MOSTERENUM_NONE;
			MoveAI();
		}
		return true;
	}


	/// <summary>
	/// Rebuilds _path in the fixed order up, down, left, right. A direction is added when it is on
	/// the board, its cover-layer cell is empty or has toCross 1, and its base-layer cell has a
	/// MapKuai, no ZhanDan at its index and toCross 1. An empty result means boxed in.
	/// </summary>
	void MovePath()
	{
		_path.Clear ();
		if(_monsterY - 1 >= 0)
		{
			GameObject goZ = SceneManager.GetInstance().GameObjectZheDangList[_monsterY-1,_monsterX];
			if(goZ == null || (goZ!= null && TableManager.GetInstance().ConstructionDataTable[goZ.transform.GetComponent<MapKuai> ()._id].toCross == 1))
			{
				GameObject goUp = SceneManager.GetInstance().GameObjectList[_monsterY-1,_monsterX];
				MapKuai mkUp = SceneManager.GetInstance().GetMapKuai(goUp);
				if(mkUp != null && SceneManager.GetInstance().GetZhanDanByIndex(mkUp.MapSrcLevel.index) == false
				   && TableManager.GetInstance().ConstructionDataTable[mkUp.MapSrcLevel.id].toCross == 1)
				{
					_path.Add(1);
				}
			}
		}
		
		if(_monsterY + 1 < SceneManager.GetInstance()._kuaiH)
		{
			GameObject goZ2 = SceneManager.GetInstance().GameObjectZheDangList[_monsterY+1,_monsterX];
			if(goZ2 == null || (goZ2!= null && TableManager.GetInstance().ConstructionDataTable[goZ2.transform.GetComponent<MapKuai> ()._id].toCross == 1))
			{
				GameObject goDown = SceneManager.GetInstance().GameObjectList[_monsterY+1,_monsterX];
				MapKuai mkDown = SceneManager.GetInstance().GetMapKuai(goDown);
				if(mkDown != null && SceneManager.GetInstance().GetZhanDanByIndex(mkDown.MapSrcLevel.index) == false
				   && TableManager.GetInstance().ConstructionDataTable[mkDown.MapSrcLevel.id].toCross == 1)
				{
					_path.Add(2);
				}
			}
		}

		if( _monsterX -1 >=0)
		{
			GameObject goZ2_ = SceneManager.GetInstance().GameObjectZheDangList[_monsterY,_monsterX-1];
			if(goZ2_ == null || (goZ2_!= null && TableManager.GetInstance().ConstructionDataTable[goZ2_.transform.GetComponent<MapKuai> ()._id].toCross == 1))
			{
				GameObject goLeft = SceneManager.GetInstance().GameObjectList[_monsterY,_monsterX-1];
				MapKuai mkLeft = SceneManager.GetInstance().GetMapKuai(goLeft);
				if(mkLeft != null && SceneManager.GetInstance().GetZhanDanByIndex(mkLeft.MapSrcLevel.index) == false
				   && TableManager.GetInstance().ConstructionDataTable[mkLeft.MapSrcLevel.id].toCross == 1)
				{
					_path.Add(3);
				}
			}
		}

		if(_monsterX + 1 < SceneManager.GetInstance()._kuaiW)
		{
			GameObject goZ2_2 = SceneManager.GetInstance().GameObjectZheDangList[_monsterY,_monsterX+1];
			if(goZ2_2 == null || (goZ2_2!= null && TableManager.GetInstance().ConstructionDataTable[goZ2_2.transform.GetComponent<MapKuai> ()._id].toCross == 1))
			{
				GameObject goRight = SceneManager.GetInstance().GetGameObjectList(_monsterY,_monsterX+1);
				MapKuai mkRight = SceneManager.GetInstance().GetMapKuai(goRight);
				if(mkRight != null && SceneManager.GetInstance().GetZhanDanByIndex(mkRight.MapSrcLevel.index) == false
				   && TableManager.GetInstance().ConstructionDataTable[mkRight.MapSrcLevel.id].toCross == 1)
				{
					_path.Add(4);
				}
			}
		}
	}

	void MoveAI()
	{
		// Only RUN or NONE may walk, so ACT and DIE stop here; NONE is promoted to RUN even when
		// the scene-state check below then returns.
		if(_mState != MonsterState.MONSTERSTATE_RUN && _mState != MonsterState.MONSTERSTATE_NONE)
		{
			return;
		}
		_mState = MonsterState.MONSTERSTATE_RUN;

		// This accepts a different set of scene states from the one Update checks before calling
		// isMoveAI.
		if(SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_RUN
		   && SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE
		   && SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_END)
		{
			return;
		}

		// Removing a leftover iTween keeps two MoveTo tweens from driving the transform at once.
		iTween tmpTween = _thisTransform.GetComponent<iTween>();
		if(tmpTween != null)
		{
			Destroy(tmpTween);
		}

	
		if(_monsterState == MonsterEnum.MOSTERENUM_NONE)
		{
			// Random.Range with int arguments excludes the upper bound, so ind is a valid index
			// whenever _path is non-empty. An empty path returns before ind is used, leaving WAIT
			// for isMoveAI to retry.
			MovePath();
			//随机数，避免总是从一个方向走
			int ind = UnityEngine.Random.Range(0, _path.Count);
			
			if(_path.Count <=0)
			{
				_monsterState = MonsterEnum.MOSTERENUM_WAIT;
				return;
			}
			
			// STOP is the fallback: if the chosen direction's checks fail, no tween starts and the
			// state stays STOP.
			_monsterState = MonsterEnum.MOSTERENUM_STOP;
			switch(_path[ind])//结合随机数获取怪兽当前要走的方向
			{
			// The cover cell is checked again; when it blocks, the decision falls to the cover
			// object's own MapKuai (its index, ZhanDan and toCross). Only vertical moves update
			// CurYIndex, since only they change the row.
			case 1:
				GameObject goUp = SceneManager.GetInstance().GameObjectZheDangList[_monsterY-1,_monsterX];
				if(goUp == null || (goUp!= null && TableManager.GetInstance().ConstructionDataTable[goUp.transform.GetComponent<MapKuai> ()._id].toCross == 1))
				{
					_monsterY--;//怪兽当前Y轴位置--
					MoveAIUp(goUp);//开始移动
					_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
					CurYIndex = _monsterY;
				}
				else
				{
					MapKuai mk1 = goUp.GetComponent<MapKuai>();
					CurYIndex = mk1.MapSrcLevel.index;
					if(SceneManager.GetInstance().GetZhanDanByIndex(mk1.MapSrcLevel.index) == false
					   && TableManager.GetInstance().ConstructionDataTable[mk1.MapSrcLevel.id].toCross == 1)
					{
						_monsterY--;//怪兽当前Y轴位置--
						MoveAIUp(goUp);//开始移动
						_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
						CurYIndex = _monsterY;
					}
				}
				break;
			case 2:
				GameObject goDown = SceneManager.GetInstance().GameObjectZheDangList[_monsterY+1,_monsterX];
				if(goDown == null || (goDown!= null && TableManager.GetInstance().ConstructionDataTable[goDown.transform.GetComponent<MapKuai> ()._id].toCross == 1))
				{
					_monsterY++;//怪兽当前Y轴位置++
					MoveAIDown(goDown);//开始移动
					_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
					CurYIndex = _monsterY;
				}
				else
				{
					MapKuai mk1 = goDown.GetComponent<MapKuai>();
					if(SceneManager.GetInstance().GetZhanDanByIndex(mk1.MapSrcLevel.index) == false
					   && TableManager.GetInstance().ConstructionDataTable[mk1.MapSrcLevel.id].toCross == 1)
					{
						_monsterY++;//怪兽当前Y轴位置++
						MoveAIDown(goDown);//开始移动
						_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
						CurYIndex = _monsterY;
					}
				}
				break;
			case 3:
				GameObject goLeft = SceneManager.GetInstance().GameObjectZheDangList[_monsterY,_monsterX-1];
				if(goLeft == null || (goLeft!= null && TableManager.GetInstance().ConstructionDataTable[goLeft.transform.GetComponent<MapKuai> ()._id].toCross == 1))
				{
					_monsterX--;//怪兽当前X轴位置--
					MoveAILeft(goLeft);//开始移动
					_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
				}
				else
				{
					MapKuai mk1 = goLeft.GetComponent<MapKuai>();
					if(SceneManager.GetInstance().GetZhanDanByIndex(mk1.MapSrcLevel.index) == false
					   && TableManager.GetInstance().ConstructionDataTable[mk1.MapSrcLevel.id].toCross == 1)
					{
						_monsterX--;//怪兽当前X轴位置--
						MoveAILeft(goLeft);//开始移动
						_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
					}
				}
				break;
			case 4:
				GameObject goRight = SceneManager.GetInstance().GameObjectZheDangList[_monsterY,_monsterX+1];
				if(goRight == null || (goRight!= null && TableManager.GetInstance().ConstructionDataTable[goRight.transform.GetComponent<MapKuai> ()._id].toCross == 1))
				{
					_monsterX++;//怪兽当前X轴位置++
					MoveAIRight(goRight);//开始移动
					_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
				}
				else
				{
					MapKuai mk1 = goRight.GetComponent<MapKuai>();
					if(SceneManager.GetInstance().GetZhanDanByIndex(mk1.MapSrcLevel.index) == false
					   && TableManager.GetInstance().ConstructionDataTable[mk1.MapSrcLevel.id].toCross == 1)
					{
						_monsterX++;//怪兽当前X轴位置++
						MoveAIRight(goRight);//开始移动
						_monsterState = MonsterEnum.MOSTERENUM_RUN;//怪兽状态刷新
					}
				}
				break;
			}
		}
	}

	/// <summary>
	/// Moves the AIU.
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveAIUp(GameObject go)
	{
		// Builds an iTween MoveTo covering one cell linearly in _moveSpeedTime seconds, naming
		// MoveComplete as the callback that keeps the walk going; all four MoveAI* methods share
		// this shape.
		Hashtable hashTransArgs = new Hashtable();
		hashTransArgs.Add("onComplete", "MoveComplete");
		hashTransArgs.Add("easeType", iTween.EaseType.linear);
		hashTransArgs.Add("time",_moveSpeedTime);

		hashTransArgs.Add("x", _thisTransform.position.x);
		hashTransArgs.Add("y", _thisTransform.position.y+_moveSpeed);

		iTween.MoveTo(gameObject,hashTransArgs);
		PlayAnimation("BeiMianZou",true);
	}

	/// <summary>
	/// Moves the AID.
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveAIDown(GameObject go)
	{		
		Hashtable hashTransArgs = new Hashtable();
		hashTransArgs.Add("onComplete", "MoveComplete");
		hashTransArgs.Add("easeType", iTween.EaseType.linear);
		hashTransArgs.Add("time",_moveSpeedTime);
		
		hashTransArgs.Add("x", _thisTransform.position.x);
		hashTransArgs.Add("y", _thisTransform.position.y-_moveSpeed);
		
		iTween.MoveTo(gameObject,hashTransArgs);
		// E.g. counter values 1 and 2 play ZhengMianZou and 3 plays ZhengMianZou2, then the cycle
		// repeats.
		if(_id == 1014 || _id == 1015 || _id == 1016 || _id == 1017)
		{
			int i = ++zhengMianZouHouWang;
			int j =i % 3;
			if(j == 0)
			{
				PlayAnimation("ZhengMianZou2",true);
			}
			else
			{
				PlayAnimation("ZhengMianZou",true);
			}
		}
		else
		{
			PlayAnimation("ZhengMianZou",true);
		}
		
	}

	/// <summary>
	/// Moves the AIL.
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveAILeft(GameObject go)
	{		
		Hashtable hashTransArgs = new Hashtable();
		hashTransArgs.Add("onComplete", "MoveComplete");
		hashTransArgs.Add("time",_moveSpeedTime);
		hashTransArgs.Add("easeType", iTween.EaseType.linear);
		
		hashTransArgs.Add("x", _thisTransform.position.x - _moveSpeed);
		hashTransArgs.Add("y", _thisTransform.position.y);

		iTween.MoveTo(this.gameObject,hashTransArgs);

		PlayAnimation("CeMianZou",true);
		// Left and right share the side animation; the sign of the x scale mirrors it, positive
		// here and negative in MoveAIRight.
		transform.localScale = new Vector3(0.008f,0.008f,0.008f);
		
	}

	/// <summary>
	/// Moves the A ir.
	/// </summary>
	/// <param name="go">Go.</param>
	void MoveAIRight(GameObject go)
	{		
		Hashtable hashTransArgs = new Hashtable();
		hashTransArgs.Add("onComplete", "MoveComplete");
		hashTransArgs.Add("time",_moveSpeedTime);
		hashTransArgs.Add("easeType", iTween.EaseType.linear);
		hashTransArgs.Add("x", _thisTransform.position.x + _moveSpeed);//怪兽X轴坐标，[为什么是_moveSpeed? 因为是方格*1,每次移动一个方格]
		hashTransArgs.Add("y", _thisTransform.position.y);
		
		iTween.MoveTo(this.gameObject, hashTransArgs);
		
		PlayAnimation("CeMianZou",true);
		transform.localScale = new Vector3(-0.008f,0.008f,0.008f);
	}

	/// <summary>
	/// Moves the complete.
	/// </summary>
	void MoveComplete()
	{
		// Off-camera, the end of the step is retried every 1 s until the monster is visible again,
		// which pauses its walk.
		if(SceneManager.GetInstance().IsInCamera(transform) == false)
		{
			Invoke("MoveComplete",1.0f);
			return;
		}

		// Snap to the target cell's tile, 0.18 below it and keeping z, so tween drift cannot add
		// up across steps.
		GameObject go = SceneManager.GetInstance().GameObjectList[_monsterY,_monsterX];
		//后方走位修正
		_thisTransform.position = new Vector3(go.transform.position.x,go.transform.position.y-0.18f,_thisTransform.position.z);

		// A skill cast here sets ACT, so the return below hands the next step to PutSkillEnd.
		Skill();

		if(_mState == MonsterState.MONSTERSTATE_ACT ||  _mState == MonsterState.MONSTERSTATE_DIE)
		{
			return;
		}
		//怪兽状态恢复，继续开始走AI寻路走位
		_monsterState = MonsterEnum.MOSTERENUM_NONE;
		MoveAI();
	}

	/// <summary>
	/// Skill this instance.
	/// </summary>
	void Skill()
	{
		// Spares and skill-less monsters never cast. Otherwise a random jitter of 0–4 s is added
		// to both cooldowns, and either one having passed casts. E.g. _skilTime 10, skillStartCd
		// 5, skillEndCd 8, ind 2, now 18: 20 is not below 18 but 17 is, so PutSkill runs.
		if(SpareMonster == true)
		{
			return;
		}
		if(sd == null)
		{		
			return;
		}
		int ind = UnityEngine.Random.Range(0,5);
		if(_skilTime + sd.skillEndCd +ind< Time.time)
		{
			PutSkill();
		}
		else if(_skilTime + sd.skillStartCd + ind < Time.time)
		{
			PutSkill();
		}
	}

	/// <summary>
	/// Puts the skill.
	/// </summary>
	void PutSkill()
	{
		// ACT blocks MoveAI and MoveComplete until PutSkillEnd returns the monster to RUN. Type 8
		// goes through WuNiuChuKe first; types 7, 9, 10 and 11 end after skillDuration.
		_mState = MonsterState.MONSTERSTATE_ACT;
		switch(sd.skillType)
		{
			case 8:
				PlayAnimation("SuoKe",false);//无敌状态
				_wuDi = true;
				Invoke("WuNiuChuKe",sd.skillDuration);
			     break;
		    case 7:
			    PlayAnimation("GiNeng",false);//复制怪兽
			    Invoke("PutSkillEnd",sd.skillDuration);
			     break;
			case 9:
				PlayAnimation("GiNeng",false);//复制怪兽
				Invoke("PutSkillEnd",sd.skillDuration);
			     break;
			case 10:
				PlayAnimation("GiNeng",false);//复制怪兽
				Invoke("PutSkillEnd",sd.skillDuration);
			     break;
			case 11:
				PlayAnimation("GiNeng",false);//复制怪兽
				Invoke("PutSkillEnd",sd.skillDuration);
			     break;
		default:
			break;
		}
	}

	/// <summary>
	/// End of the type-8 shell: plays ChuKe, then after 0.6 s PutSkillEnd clears invulnerability.
	/// </summary>
	void WuNiuChuKe()
	{
		PlayAnimation("ChuKe",false);
		Invoke("PutSkillEnd",0.6f);
	}

	/// <summary>
	/// Puts the skill end.
	/// </summary>
	void PutSkillEnd()
	{
		// Copy skills spawn 1, 2, 3 or 4 copies for types 7, 9, 10 and 11 from the prefab named
		// monester_prefab plus _id. Each copy joins _MosterList, is parented to the scene root and
		// gets a fresh mapSrcLevel with this id and this monster's cell index. It is marked spare
		// before its Start runs and placed 0.1 further along z.
		if(sd.skillType == 7 || sd.skillType == 9 || sd.skillType == 10 || sd.skillType == 11)
		{
			int ss = 1;
			switch(sd.skillType)
			{
			case 7:
				ss = 1;
				break;
			case 9:
				ss = 2;
				break;
			case 10:
				ss = 3;
				break;
			case 11:
				ss = 4;
				break;
			}
			for(int i =0;i < ss; i ++)
			{
				GameObject monster2 = Resources.Load(gameDef.GetInstance().monester_prefab + _id) as GameObject;
				GameObject go = Instantiate (monster2) as GameObject;
				SceneManager.GetInstance()._MosterList.Add(go);
				go.transform.parent = SceneManager.GetInstance()._GameObjectSceneRoot.transform;
				MapKuai mk = go.transform .GetComponent<MapKuai>();
				mk.MapSrcLevel = new mapSrcLevel();
				mk.MapSrcLevel.id = _id;
				mk.MapSrcLevel.index = this.mk.MapSrcLevel.index;
				go.GetComponent<Monster>()._spareMonster = true;
				go.transform.position = new Vector3(transform.localPosition.x,transform.localPosition.y,transform.localPosition.z+0.1f);
			}
		}

		// Resume only if still in ACT, so a monster that died during the skill stays in DIE. The
		// cooldown restarts now, and MoveComplete snaps it and picks the next step.
		_wuDi = false;
		if(_mState == MonsterState.MONSTERSTATE_ACT )
		{
			_skilTime = Time.time; 
			_mState = MonsterState.MONSTERSTATE_RUN;
			MoveComplete();
		}
	}

	/// <summary>
	/// Raises the trigger enter event.
	/// </summary>
	/// <param name="collider">Collider.</param>
	void OnTriggerEnter (Collider collider) 
	{
		// Hits count only in SCENESTATE_RUN. The 3 s window is shared with OnTriggerStay, so one
		// contact costs at most one point every 3 s. E.g. a monster with hp 2 hit at t = 10 drops
		// to 1, is immune until 13 and starts six flash cycles. On a type-1 level a non-spare
		// monster reports its remaining hp to BoosCountHp.
		if(SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN )
		{
			if(collider.gameObject.CompareTag("wuqi"))
			{
				if(_wuDi)
				{
					return;
				}
				if(_hpTimeEnd == 0 || _hpTimeEnd < Time.time)
				{
					_hp --;
					_hpTimeEnd = Time.time+3;
					if(_hp == 0)
					{
						DestroyMonster(collider.gameObject);
					}
					else
					{
						shanhuo = 6;
						shanShuo();
					}

					LevelInfo li = TableManager.GetInstance().LevelInfoTable[SceneManager.GetInstance().LevelId];
					if(li != null && li.type == 1 && SpareMonster == false)
					{
						SceneManager.GetInstance().BoosCountHp = _hp;
					}
				}
			}
		}
	}


	/// <summary>
	/// shanShuo and shanShuoEx alternate every 0.08 s: one pauses the tween and negates z, the
	/// other resumes it, negates z back and spends a cycle. With shanhuo 6 that is twelve flips in
	/// 0.96 s, an even count, so z ends where it began.
	/// </summary>
	void shanShuo()
	{
		if(shanhuo > 0)
		{
			Invoke("shanShuoEx",0.08f);
			iTween.Pause(this.gameObject);
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z*-1);
		}
	}
	void shanShuoEx()
	{
		if(shanhuo > 0)
		{
			iTween.Resume(this.gameObject);
			Invoke("shanShuo",0.08f);
			shanhuo --;
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.z*-1);
		}
	}

	/// <summary>
	/// Raises the trigger stay event.
	/// </summary>
	/// <param name="collider">Collider.</param>
	void OnTriggerStay (Collider collider) 
	{
		// Same damage rule as OnTriggerEnter for a weapon that stays inside the trigger, but with
		// no scene-state check and no flashing.
		if(collider.gameObject.CompareTag("wuqi"))
		{
			if(_wuDi)
			{
				return;
			}
			if(_hpTimeEnd == 0 || _hpTimeEnd < Time.time)
			{
				_hp --;
				_hpTimeEnd = Time.time+3;
				
				if(_hp == 0)
				{
					DestroyMonster(collider.gameObject);
				}

				LevelInfo li = TableManager.GetInstance().LevelInfoTable[SceneManager.GetInstance().LevelId];
				if(li != null && li.type == 1 && SpareMonster == false)
				{
					SceneManager.GetInstance().BoosCountHp = _hp;
				}

			}
		}
	}


	/// <summary>
	/// The DIE guard makes death run once, and the BoxCollider is turned off. Points go to the
	/// player id on the weapon's BaoZhaTime, taken from the SpiritData row of this monster's
	/// MapKuai id. Removal waits 1.5 s so the SiWang animation and sound can play.
	/// </summary>
	void DestroyMonster(GameObject go)
	{
		if(_mState == MonsterState.MONSTERSTATE_DIE)
		{
			return;
		}

		BoxCollider bc = GetComponent<BoxCollider>();
		bc.enabled = false;

		PlayAnimation("SiWang",false);//播放死亡
		skeletonAnimation.loop = false;
		MapKuai mk = transform.GetComponent<MapKuai>();
		SpiritData sd = TableManager.GetInstance().SpiritDataTable[mk.MapSrcLevel.id] ;

		BaoZhaTime bt = go.GetComponent<BaoZhaTime>();
		SceneManager.GetInstance().AddPlayerBonusPoints(bt._playerId, sd.bonusPoints);
		_mState = MonsterState.MONSTERSTATE_DIE;

		iTween.Stop(this.gameObject);

		if(SceneManager.GetInstance().SounMonster == true)
		{
			this.GetComponent<AudioSource>().Play();
		}

		Invoke("DestroyMonsterEx",1.5f);
	}

	/// <summary>
	/// Destroies the monster ex.
	/// </summary>
	void DestroyMonsterEx()
	{
		// On a type-1 level a non-spare death lowers HomeMain and sets
		// SCENESTATE_SUCC_BOOS_GAOXIN. On a type-2 level that happens once _MosterList is empty
		// after this removal. MonsterCount drops for every monster, spares included.
		LevelInfo li = TableManager.GetInstance().LevelInfoTable[SceneManager.GetInstance().LevelId];
		if(li != null && li.type == 1 && SpareMonster == false)
		{
			SceneManager.GetInstance().HomeMain --;//boss家园怪兽死了一个
			
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN);
			SceneManager.GetInstance().showXingXing(gameObject);
			
		}
		
		SceneManager.GetInstance()._MosterList.Remove(gameObject);
		//总怪兽数
		SceneManager.GetInstance().MonsterCount --;//所有怪兽之和
		if(li != null && li.type == 2 && SceneManager.GetInstance()._MosterList.Count == 0)
		{
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN);
			SceneManager.GetInstance().showXingXing(gameObject);
		}
		
		DestroyObject(gameObject);//销毁怪兽
	}
	
	/// <summary>
	/// Gating state, separate from the walking MonsterEnum: NONE before the first step, RUN while
	/// walking, ACT during a skill, DIE once killed.
	/// </summary>
	private enum MonsterState
	{
		MONSTERSTATE_NONE,
		MONSTERSTATE_RUN,
		MONSTERSTATE_ACT,
		MONSTERSTATE_DIE,
	}

	/// <summary>
	/// Monsters the jin bi.
	/// </summary>
	void MonsterJinBi()
	{
		// Looping death animation and sound, then the same bookkeeping and removal as a kill,
		// without awarding points.
		PlayAnimation("SiWang",true);
		GetComponent<AudioSource>().Play();
		Invoke("DestroyMonsterEx",1.5f);
	}

	/// <summary>
	/// Plays the death animation once, then calls ShowJinBi after 1 s.
	/// </summary>
	public void DestroyThisJinBi()
	{
		PlayAnimation("SiWang",false);
		Invoke("ShowJinBi",1.0f);
	}

	/// <summary>
	/// Shows the jin bi.
	/// </summary>
	public void ShowJinBi()
	{		
		// Destroy takes effect at the end of the frame, so the rest of the method still runs.
		// CurYIndex is passed to getKuaiX and getKuaiY, and the scene moves to SHOW_JINBI only
		// from ITEM_TO_JINBI_END.
		Destroy(gameObject);
		int _monsterX1 = SceneManager.GetInstance().getKuaiX(CurYIndex);
		int _monsterY1 = SceneManager.GetInstance().getKuaiY(CurYIndex);
		
		GameObject go = SceneManager.GetInstance().GetGameObjectZheDangList(_monsterY1, _monsterX1);
			if(SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_ITEM_TO_JINBI_END)
			{
				SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_SHOW_JINBI);
			}

	}

	/// <summary>
	/// chuchang.
	/// </summary>
	public void ShowChuChang()
	{
		// Only ids 1014–1017 have an entrance: z becomes -x - 10, ChuXian plays once, and 2 s
		// later run() sets SCENESTATE_RUN, which lets Update's walking logic start.
		if(_id == 1014 || _id == 1015 || _id == 1016 || _id == 1017)
		{
			transform.position = new Vector3(transform.position.x,transform.position.y,transform.position.x*-1-10);
			PlayAnimation("ChuXian",false);
			Invoke("run",2.0f);
		}
	}

	public void run()
	{
		SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_RUN);
	}

	/// <summary>
	/// Always uses track 0, replacing the running animation. A monster with _hpSkin 2 that is down
	/// to 1 hp plays the "2" variant, e.g. CeMianZou becomes CeMianZou2.
	/// </summary>
	void PlayAnimation(string name,bool bloop)
	{
		if(_hp == 1 && _hpSkin == 2)
		{
			skeletonAnimation.state.SetAnimation(0,name+"2",bloop);
		}
		else
		{
			skeletonAnimation.state.SetAnimation(0,name,bloop);
		}
	}
}
