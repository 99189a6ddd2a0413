/*
 * Drives one player character on a tile grid, reading all game flow from the SceneManager
 * singleton. Each frame Update checks the scene state: in the run and coin states MovePlayerFirst
 * reads this player's stick input from GlobalData, refreshes the tile under the character with
 * MoveAnyKeyXY, and then calls one of MoveLeft, MoveRight, MoveTop or MoveDown. Those methods
 * decide whether the next cell blocks the way, work out a sideways correction, and pass the result
 * to moveRole and moveCamera. Trigger callbacks handle damage, coins, items and portals, and
 * death, revival and the shield are chained through timed Invoke calls. MoveAnyKeyXY must run
 * before a direction method because _kuaiX, _kuaiY and _curIndex are read from what it last
 * stored.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using LitJson;

/// <summary>
/// Expects transform.GetChild(0) to hold the SkeletonAnimation, its GetChild(0) to be the origin of
/// the bomb raycast, and that object's GetChild(0) to be the shield object; while the shield is
/// active the trigger handlers ignore every hit.
/// </summary>
public class Player : MonoBehaviour
{
	//角色朝向枚举
	enum directionEnum
	{
		/// <summary>
		/// Passed to moveCamera and isMoveCamera to choose which camera bound and which axis to
		/// test.
		/// </summary>
		left = 0, 
		right,
		top,
		down,
	}

	CharacterController cc;

	//玩家角色信息
	public PlayerInfo _playerInfo = new PlayerInfo();
	//角色移动速度
	float nMove;

	/// <summary>
	/// Last movement key (W, S, A or D), or 0 when idle; compared before each move so the walk
	/// animation restarts only when the direction changes.
	/// </summary>
	KeyCode keyCode;
	//摄象机
	Camera _nCamera;
	
	//炸弹预制件
	GameObject zhandan;
	//角色
	public Transform _thisTransform;
	/// <summary>
	/// Finds the "Main Camera" object on first read if nothing has been assigned yet; Start also
	/// assigns it directly.
	/// </summary>
	public Camera NCamera
	{
		get
		{
			if (_nCamera == null)
			{
				NCamera = GameObject.Find("Main Camera").GetComponent("Camera") as Camera;
			}
			return _nCamera;
		}
		set
		{
			_nCamera = value;
		}
	}
	//玩家当前放出炸弹的数量
	public int _putBombNum;
	//胡线数值
	int _huXian = 4;
	/// <summary>
	/// Each celebration state starts its animation and timer once; these flags stop Update from
	/// restarting them on every frame the state lasts.
	/// </summary>
	bool bGaoXing = false;
	bool bSucc = false;

	/// <summary>
	/// Column and row of the tile under the character, set by MoveAnyKeyXY and used by the
	/// direction methods to look up neighbouring cells.
	/// </summary>
	int _kuaiX;
	int _kuaiY;

	SkeletonAnimation skeletonAnimation;

	//角色死亡
	bool _gameOver = false;

	/// <summary>
	/// _curIndex is the tile index under the character; _curOldIndex is the tile where a passable
	/// neighbour's effect was last shown, so pushing against it fires ShowSpecialEffects once per
	/// tile; _oldIndex is the last tile that moveRole handled.
	/// </summary>
	int _curIndex = 0;
	int _curOldIndex = 0;
	int _oldIndex = 0;

	int _curYIndex = 0;
	/// <summary>
	/// Setting a new row also moves the character in z to -(row * 0.5 + 0.1), so row 4 gives z =
	/// -2.1 and each row further down sits 0.5 lower in z.
	/// </summary>
	public int CurYIndex
	{
		get
		{
			return _curYIndex;
		}
		set
		{
			if (_curYIndex != value)
			{
				// The setter can run before Start has cached the transform, so it caches it here
				// when needed.
				if (_thisTransform == null)
				{
					_thisTransform = transform;
				}
				
				_thisTransform.position = new Vector3(_thisTransform.position.x, _thisTransform.position.y, -1.0f * (value * 0.5f + 0.1f));
			}
			_curYIndex = value;
		}
	}
	//----------------多人pvp---------------
	//炸弹倒计时
	public float baoZhaTime = 3f;
	/// <summary>
	/// Keys the SpiritDataTable row, this player's GlobalData input, the PlayerPrefs keys, and the
	/// partner lookup, which swaps 1001 and 1002.
	/// </summary>
	public int _playerId = 1001;

	/// <summary>
	/// True while the character is inside a portal trigger, so the shared ChuanSong counter goes up
	/// once on enter and down once on exit.
	/// </summary>
	bool _bChuan = false;

	Vector3 _playerOldPostion; 
	//上一次按键
	bool isKey = true;
	//角色道具限制
	gameDef thisGameDef = new gameDef();
	List<Postion> _lPostion = new List<Postion>();
	// Use this for initialization

	void Start () {
		// Caches the transform and animation, loads stats, then turns off the MeshCollider and
		// makes the Rigidbody nearly massless, heavily damped and gravity-free, so physics
		// contacts barely move the character while Translate does the actual movement.
		_thisTransform = transform;

		skeletonAnimation = transform.GetChild(0).GetComponent<SkeletonAnimation>();
		InitPlayerInfo();

		NCamera = GameObject.Find("Main Camera").GetComponent("Camera") as Camera;
		MeshCollider _meshCollider = _thisTransform.GetComponent<MeshCollider>();
		if (_meshCollider != null)
		{
			_meshCollider.enabled = false;
		}
		Rigidbody _rigidbody = _thisTransform.GetComponent<Rigidbody>();
		if (_rigidbody != null)
		{
			_rigidbody.mass = 0.0000001f;
			_rigidbody.drag = 1000000000.0f;
			_rigidbody.useGravity = false;
			_rigidbody.freezeRotation = true;
		}
	}

	// Update is called once per frame
	void Update () {
		// Nothing runs while the camera-move success state lasts, not even the K key below.
		if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE)
		{
			return;
		}

		// Pressing K sets SCENESTATE_SUCC_GAOXING; this runs before the _gameOver check, so it
		// works even after death.
		if (Input.GetKeyDown(KeyCode.K))
		{
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXING);
		}

		if (_gameOver)
		{
			return;
		}

		SceneStateEnum sceneState = SceneManager.GetInstance().GameSceneState;
		// Movement and bomb input are only read in the run and coin states; any other state goes
		// to the celebration handling below.
		if (sceneState == SceneStateEnum.SCENESTATE_RUN || sceneState == SceneStateEnum.SCENESTATE_SUCC_JINBI)
		{
			MovePlayerFirst();
		}
		else
		{
			if (!bSucc && sceneState == SceneStateEnum.SCENESTATE_SUCC_JINBI)
			{
				skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
				bSucc = true;
				
			}
			else if (!bGaoXing && sceneState == SceneStateEnum.SCENESTATE_SUCC_GAOXING)
			{
				// After three seconds SuccGaoXing puts the idle animation back and moves the scene
				// to SCENESTATE_SUCC_GAOXING_END.
				bGaoXing = true;
				skeletonAnimation.state.SetAnimation(0, "GaoXing", true);
				
				Play("shengli");
				Invoke("SuccGaoXing", 3f);
			}
			else if (bGaoXing && sceneState == SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER)
			{
				// Clears the flag that the GAOXING branch set, so this branch and the NO_GOLD one
				// below can each run only once after a celebration has started.
				bGaoXing = false;
				skeletonAnimation.state.SetAnimation(0, "GaoXing", true);
				
				Play("shengli");
				Invoke("SuccGaoxingOver2", 3f);
			}
			else if (bGaoXing && sceneState == SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER_NO_GOLD)
			{
				// This also schedules SuccGaoxingOver2, which moves the state on only from
				// SCENESTATE_SUCC_GAOXIN_OVER; from NO_GOLD it just resets the animation.
				bGaoXing = false;
				skeletonAnimation.state.SetAnimation(0, "GaoXing", true);
				Invoke("SuccGaoxingOver2", 3f);
			}
			else if (!bGaoXing && sceneState == SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN)
			{
				// Boss celebration; SuccGaoxingOver1 moves on to SCENESTATE_SUCC_BOOS_GAOXIN_OVER
				// three seconds later.
				bGaoXing = true;
				skeletonAnimation.state.SetAnimation(0, "GaoXing", true);
				Invoke("SuccGaoxingOver1", 3f);
			}
		}
	}

	void SuccGaoXing()
	{
		skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
		SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXING_END);
	}

	/// <summary>
	/// Moves the state on only if it is still the boss celebration, so a state change made during
	/// the three-second delay is not overwritten.
	/// </summary>
	void SuccGaoxingOver1()
	{
		skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
		if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN)
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_BOOS_GAOXIN_OVER);
	}

	/// <summary>
	/// Moves the state on only from SCENESTATE_SUCC_GAOXIN_OVER, for the same reason as
	/// SuccGaoxingOver1.
	/// </summary>
	void SuccGaoxingOver2()
	{
		skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
		if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER)
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_GAOXIN_OVER_END);
	}

	/// <summary>
	/// Copies the current and maximum stats from the table row for _playerId, then restores life
	/// and scores saved under keys that join the id, a name and the doublePlayer bool; for player
	/// 1001 in single-player mode the life key is "1001PayerLifeFalse".
	/// </summary>
	void InitPlayerInfo()
	{
		SpiritData data = TableManager.GetInstance().SpiritDataTable[_playerId];
		if (data != null)
		{
			_playerInfo.PlayerId = _playerId;
			_playerInfo.PlayerSpeedMax = data.moveSpeedMax;
			_playerInfo.PlayerSpeed = data.moveSpeed;
			
			_playerInfo.ZhaDanNumMax = data.bombNumberMax;
			_playerInfo.ZhaDanNum = data.bombNumber;
			
			_playerInfo.FirepowerMax = data.flameMax;
			_playerInfo.Firepower = data.lengthOfFlame;
			
			_playerInfo.PlayerHPMax = data.hpMax;
			_playerInfo.PlayerHP = data.hp;
			
			if (!PlayerPrefs.HasKey(_playerId.ToString() + "PayerLife" + SceneManager.GetInstance().doublePlayer))
			{
				_playerInfo.PlayerLife = data.life;
				Debug.Log(data.life + "  " + _playerInfo.PlayerLife);
			}
			else
			{
				// Saved values are strings parsed with int.Parse, which throws on text that is not
				// a number; a saved life of zero or less falls back to the table value.
				_playerInfo.PlayerLife = int.Parse(PlayerPrefs.GetString(_playerId + "PayerLife" + SceneManager.GetInstance().doublePlayer));
				if (_playerInfo.PlayerLife <= 0)
					_playerInfo.PlayerLife = data.life;
			}
			
			// Scores have no table default: a missing key starts them at 0.
			if (!PlayerPrefs.HasKey(_playerId.ToString() + "PayerScore" + SceneManager.GetInstance().doublePlayer))
			{
				_playerInfo.PlayerScore = 0;
			}
			else
			{
				_playerInfo.PlayerScore = int.Parse(PlayerPrefs.GetString(_playerId + "PayerScore" + SceneManager.GetInstance().doublePlayer));
			}

			if (!PlayerPrefs.HasKey(_playerId.ToString() + "PayerScoreEx" + SceneManager.GetInstance().doublePlayer))
			{
				_playerInfo.PlayerScoreEx = 0;
			}
			else
			{
				_playerInfo.PlayerScoreEx = int.Parse(PlayerPrefs.GetString(_playerId + "PayerScoreEx" + SceneManager.GetInstance().doublePlayer));
			}
		}
	}

	/// <summary>
	/// Only one direction is handled per frame, checked in the order up, down, left, right, so
	/// holding up and left together moves up.
	/// </summary>
	void MovePlayerFirst()
	{
		if (GlobalData.GetInstance().isStickAxisUP(_playerId))
		{
			MoveAnyKeyXY();
			// keyCode still holds the previous direction at this point because MoveTop has not
			// updated it yet; that is why the comparison detects a change of direction.
			if (keyCode != KeyCode.W)
			{
				skeletonAnimation.state.SetAnimation(0, "BeiMianZou", true);
			}
			MoveTop(KeyCode.W);
		}
		else if (GlobalData.GetInstance().isStickAxisDown(_playerId))
		{
			MoveAnyKeyXY();
			if (keyCode != KeyCode.S)
			{
				skeletonAnimation.state.SetAnimation(0, "ZhengMianZou", true);
			}
			MoveDown(KeyCode.S);
		}
		else if (GlobalData.GetInstance().isStickAxisLeft(_playerId))
		{
			MoveAnyKeyXY();
			if (keyCode != KeyCode.A)
			{
				skeletonAnimation.state.SetAnimation(0, "CeMianZou", true);
			}
			MoveLeft(KeyCode.A);
		}
		else if (GlobalData.GetInstance().isStickAxisRight(_playerId))
		{
			MoveAnyKeyXY();
			if (keyCode != KeyCode.D)
			{
				skeletonAnimation.state.SetAnimation(0, "CeMianZou", true);
			}
			MoveRight(KeyCode.D);
		}
		else if (GlobalData.GetInstance().isStickAxisNone(_playerId))
		{
			//不移动
			if (keyCode == KeyCode.W)
			{
				skeletonAnimation.state.SetAnimation(0, "BeiMianDaiJi", true);
			}
			if (keyCode == KeyCode.S)
			{
				skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
			}
			if (keyCode == KeyCode.A)
			{
				skeletonAnimation.state.SetAnimation(0, "CeMianDaiJi", true);
			}
			if (keyCode == KeyCode.D)
			{
				skeletonAnimation.state.SetAnimation(0, "CeMianDaiJi", true);
			}
			keyCode = (KeyCode)0;
		}

		//是否已经放置炸弹
		if (GlobalData.GetInstance().isStickAxisPut(_playerId))
		{
			PutBomb();
		}

	}

	//及时获取移动坐标
	void MoveAnyKeyXY()
	{
		// Stops any iTween on this object so tweened movement does not fight direct input, then
		// casts a ray forward and, failing that, backward along z from the character to find the
		// tile under it.
		iTween.Stop(gameObject);

		RaycastHit _thisRaycastHit;
		bool isBody = false;
		if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y, transform.position.z)
		                    , Vector3.forward, out _thisRaycastHit))
		{
			isBody = true;
		}
		else if (Physics.Raycast(new Vector3(transform.position.x, transform.position.y, transform.position.z)
		                         , Vector3.back, out _thisRaycastHit))
		{
			isBody = true;
		}

		if (isBody)
		{
			GameObject gameObjectOut = _thisRaycastHit.collider.gameObject;
			// Only hits tagged "map" update the indices; any other hit, or no hit, leaves the
			// previous tile in place.
			if (gameObjectOut.CompareTag("map"))
			{
				MapKuai __kuai = gameObjectOut.GetComponent<MapKuai>();
				//方块下标转换x，y
				_kuaiX = SceneManager.GetInstance().getKuaiX(__kuai.MapSrcLevel.index);
				_kuaiY = SceneManager.GetInstance().getKuaiY(__kuai.MapSrcLevel.index);
				
				CurYIndex = _kuaiY;
				_curIndex = __kuai.MapSrcLevel.index;
			}
		}
	}

	/// <summary>
	/// Returns the x position of the other player: 1001 reads 1002's object and 1002 reads 1001's.
	/// </summary>
	float GetPVPPlayerX()
	{
		GameObject player2 = null;
		if (_playerId == 1001)
		{
			player2 = SceneManager.GetInstance()._player[1002];
		}
		
		if (_playerId == 1002)
		{
			player2 = SceneManager.GetInstance()._player[1001];
		}
		return player2.transform.position.x;
	}

	float GetPVPPlayerY()
	{
		GameObject player2 = null;
		if (_playerId == 1001)
		{
			player2 = SceneManager.GetInstance()._player[1002];
		}
		
		if (_playerId == 1002)
		{
			player2 = SceneManager.GetInstance()._player[1001];
		}
		return player2.transform.position.y;
	}

	/// <summary>
	/// Caps the step at the fixed timestep, so a long frame does not jump the character; with
	/// deltaTime 0.1, fixedDeltaTime 0.02 and speed 5, the move is 0.02 * 5 = 0.1 units.
	/// </summary>
	float getDeltaTime()
	{
		return Math.Min(Time.deltaTime, Time.fixedDeltaTime);
	}

	//左移动
	void MoveLeft(KeyCode kc)
	{
		// With two live players, refuses to move left once the partner is already 12.8 minus one
		// tile size or more to the right.
		if (SceneManager.GetInstance().doublePlayer && !SceneManager.GetInstance().doublePlayerDie)
		{
			if (GetPVPPlayerX() - _thisTransform.position.x >= 12.8 - gameDef.GetInstance().kuaiSize)
				return;			
		}

		keyCode = kc;

		

		GameObject _GameObjectLeft;

		bool bMove = false;
		float __y = 0f;

		// The left cell counts as blocked when it holds no obstacle but has a bomb, or when its
		// obstacle's toCross is not 1; a crossable obstacle only plays its effect, once per tile
		// the character stands on.
		_GameObjectLeft = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX - 1);
		if (_GameObjectLeft == null)
		{
			bool isZhanDan = SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - 1);
			if (isZhanDan)
			{
				bMove = true;
			}
		}
		else
		{
			MapKuai _MapKuai = SceneManager.GetInstance().GetMapKuai(_GameObjectLeft);
			if (TableManager.GetInstance().ConstructionDataTable[_MapKuai._id].toCross != 1)
			{
				bMove = true;
			}
			else if (_curOldIndex != _curIndex)
			{
				_MapKuai.ShowSpecialEffects();
				_curOldIndex = _curIndex;
			}
		}

		if (bMove)
		{
			_GameObjectLeft = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectLeft == null)
				return;
			//玩家角色坐标小于1/2玩家角色实际坐标
			if (_thisTransform.position.x <= _GameObjectLeft.transform.position.x)
			{
				//玩家角色超过实际坐标 0.16
				if (_thisTransform.position.y > _GameObjectLeft.transform.position.y + 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					//左上方有炸弹
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW))
					{
						return;
					}
					//左上方左格子有炸弹
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW - 1))
					{
						return;
					}
					//有阻挡
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX - 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__y = _thisTransform.position.y - _GameObjectLeft.transform.position.y;
				}
				else if (_thisTransform.position.y < _GameObjectLeft.transform.position.y - 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;

					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW - 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX - 1);
					if (_GameObjectY != null)
					{
						return;
					}
					// More than 0.16 below the centre, __y is forced negative so the character
					// slides downward past the corner.
					__y = _GameObjectLeft.transform.position.y - 0.16f - _thisTransform.position.y;
					if (__y > 0)
					{
						__y = -1.0f * __y;
					}
				}
				else
				{
					// Within 0.16 of the centre the move is cancelled and the character stands
					// still against the block.
					return ;
				}
			}
		}
		else
		{
			// When not blocked, __y pulls the character back toward its tile's row centre so it
			// stays aligned with the grid.
			GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectX == null)
				return;
			//调整角色位置
			if (_thisTransform.position.y > _GameObjectX.transform.position.y)
			{
				__y = -1.0f * (_thisTransform.position.y - _GameObjectX.transform.position.y);
			}
			else if (_thisTransform.position.y < _GameObjectX.transform.position.y)
			{
				__y = _GameObjectX.transform.position.y - _thisTransform.position.y;
			}
		}
		//角色移动速度
		nMove = -1.0f * _playerInfo.PlayerSpeed * getDeltaTime();

		// The camera follows only along x and by the same step as the character, so once it is
		// following, the character stays at the same place on screen.
		if (moveRole(nMove, __y * (_playerInfo.PlayerSpeed / _huXian), directionEnum.left))
			moveCamera(nMove, 0f, directionEnum.left);
		transform.localScale = new Vector3(1f, 1f, 1f);
	}

	//右移动
	void MoveRight(KeyCode kc)
	{
		// Mirror of MoveLeft: stops once the character is already 12.8 minus one tile size or more
		// to the right of the partner.
		if (SceneManager.GetInstance().doublePlayer && !SceneManager.GetInstance().doublePlayerDie)
		{			
			if (_thisTransform.position.x - GetPVPPlayerX() >= 12.8 - gameDef.GetInstance().kuaiSize)
				return;			
		}

		keyCode = kc;

		// Mirrors the sprite horizontally to face right; the other three directions set the scale
		// back to 1.
		transform.localScale = new Vector3(-1f, 1f, 1f);

		GameObject _GameObjectRight = null;
		MapKuai _MapKuai = null;
		float __y = 0f;
	
		bool bMove = false;
		
		_GameObjectRight = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX + 1);
		if (_GameObjectRight == null)
		{
			bool isZhanDan = SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + 1);
			if (isZhanDan)
			{
				bMove = true;
			}
		}
		else
		{
			_MapKuai = SceneManager.GetInstance().GetMapKuai(_GameObjectRight);
			if (TableManager.GetInstance().ConstructionDataTable[_MapKuai._id].toCross != 1)
			{
				bMove = true;
			}
			else if (_curOldIndex != _curIndex)
			{
				_MapKuai.ShowSpecialEffects();
				_curOldIndex = _curIndex;
			}
		}
		
		if (bMove)
		{
			_GameObjectRight = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectRight == null)
				return;
			// Blocked on the right, the character may walk up to its tile's centre, then slides
			// around a corner using the up-right or down-right cells, or stops within 0.16 of the
			// centre.
			if (_thisTransform.position.x >= _GameObjectRight.transform.position.x)
			{
				if (_thisTransform.position.y > _GameObjectRight.transform.position.y + 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW + 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX + 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__y = _thisTransform.position.y - _GameObjectRight.transform.position.y;
				}
				else if (_thisTransform.position.y < _GameObjectRight.transform.position.y - 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW + 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX + 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__y = _GameObjectRight.transform.position.y - 0.16f - _thisTransform.position.y;
					if (__y > 0)
					{
						__y = -1.0f * __y;
					}
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectX == null)
				return;
			if (_thisTransform.position.y > _GameObjectX.transform.position.y)
			{
				__y = -1.0f * (_thisTransform.position.y - _GameObjectX.transform.position.y);
			}
			else if (_thisTransform.position.y < _GameObjectX.transform.position.y)
			{
				__y = _GameObjectX.transform.position.y - _thisTransform.position.y;
			}
		}
		nMove = _playerInfo.PlayerSpeed * getDeltaTime();

		if (moveRole(nMove, __y * (_playerInfo.PlayerSpeed / _huXian), directionEnum.right))
			moveCamera(nMove, 0f, directionEnum.right);
	}

	//下移动
	void MoveDown(KeyCode kc)
	{
		// The vertical limit between two live players is 7.2 minus one tile size.
		if (SceneManager.GetInstance().doublePlayer && !SceneManager.GetInstance().doublePlayerDie)
		{			
			if (GetPVPPlayerY() - _thisTransform.position.y >= 7.2 - gameDef.GetInstance().kuaiSize)
				return;			
		}

		keyCode = kc;

		GameObject _GameObjectDown;

		bool bMove = false;
		MapKuai _MapKuai;
		float __x = 0f;
		
		// Down is one row further, so the bomb check uses _curIndex + _kuaiW, the index one full
		// row ahead.
		_GameObjectDown = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX);
		if (_GameObjectDown == null)
		{
			bool isZhanDan = SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + SceneManager.GetInstance()._kuaiW);
			if (isZhanDan)
			{
				bMove = true;
			}
		}
		else
		{
			_MapKuai = SceneManager.GetInstance().GetMapKuai(_GameObjectDown);
			if (TableManager.GetInstance().ConstructionDataTable[_MapKuai._id].toCross != 1)
			{
				bMove = true;
			}
			else if (_curOldIndex != _curIndex)
			{
				_MapKuai.ShowSpecialEffects();
				_curOldIndex = _curIndex;
			}
		}

		if (bMove)
		{
			_GameObjectDown = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectDown == null)
				return;
			// Blocked below, the character may move down to its tile's centre, then slides
			// sideways if it is more than 0.16 off-centre in x and the side and diagonal cells are
			// free.
			if (_thisTransform.position.y <= _GameObjectDown.transform.position.y)
			{
				if (_thisTransform.position.x > _GameObjectDown.transform.position.x + 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + 1))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW + 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX + 1);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX + 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__x = _thisTransform.position.x - _GameObjectDown.transform.position.x;
				}
				else if (_thisTransform.position.x < _GameObjectDown.transform.position.x - 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - 1))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + __kuaiW - 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX - 1);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY + 1, _kuaiX - 1);
					if (_GameObjectY != null)
					{
						return;
					}
					// Forced negative so a character left of centre slides further left around the
					// corner.
					__x = _GameObjectDown.transform.position.x - 0.16f - _thisTransform.position.x;
					if (__x > 0)
					{
						__x = -1.0f * __x;
					}
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectX == null)
				return;
			if (_thisTransform.position.x > _GameObjectX.transform.position.x)
			{
				__x = -1.0f * (_thisTransform.position.x - _GameObjectX.transform.position.x);
			}
			else if (_thisTransform.position.x < _GameObjectX.transform.position.x)
			{
				__x = _GameObjectX.transform.position.x - _thisTransform.position.x;
			}
		}

		float time = getDeltaTime();
		// Negative because moving down lowers y; the x correction is scaled by speed / _huXian as
		// in the horizontal methods.
		nMove = -1.0f * _playerInfo.PlayerSpeed * time;

		__x = __x * (_playerInfo.PlayerSpeed / _huXian);

		if (moveRole(__x, nMove, directionEnum.down))
			moveCamera(0f, nMove, directionEnum.down);

		transform.localScale = new Vector3(1f, 1f, 1f);
	}

	//上移动
	void MoveTop(KeyCode kc)
	{
		if (SceneManager.GetInstance().doublePlayer && !SceneManager.GetInstance().doublePlayerDie)
		{			
			if (_thisTransform.position.y - GetPVPPlayerY() >= 7.2 - gameDef.GetInstance().kuaiSize)
				return;			
		}

		keyCode = kc;

		GameObject _GameObjectTop;

		bool bMove = false;
		float __x = 0f;
		// Up is one row back, so the bomb check uses _curIndex - _kuaiW.
		_GameObjectTop = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX);
		if (_GameObjectTop == null)
		{
			bool isZhanDan = SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - SceneManager.GetInstance()._kuaiW);
			if (isZhanDan)
			{
				bMove = true;
			}
		}
		else
		{
			MapKuai _MapKuai = SceneManager.GetInstance().GetMapKuai(_GameObjectTop);
			if (TableManager.GetInstance().ConstructionDataTable[_MapKuai._id].toCross != 1)
			{
				bMove = true;
			}
			else if (_curOldIndex != _curIndex)
			{
				_MapKuai.ShowSpecialEffects();
				_curOldIndex = _curIndex;
			}

		}
		if (bMove)
		{
			_GameObjectTop = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectTop == null)
				return;
			// Blocked above, the character may move up to its tile's centre, then slides left or
			// right past the corner if the side and upper diagonal cells are clear.
			if (_thisTransform.position.y >= _GameObjectTop.transform.position.y)
			{
				if (_thisTransform.position.x > _GameObjectTop.transform.position.x + 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex + 1))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW + 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX + 1);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX + 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__x = _thisTransform.position.x - _GameObjectTop.transform.position.x;
				}
				else if (_thisTransform.position.x < _GameObjectTop.transform.position.x - 0.16f)
				{
					int __kuaiW = SceneManager.GetInstance()._kuaiW;
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - 1))
					{
						return;
					}
					if (SceneManager.GetInstance().GetZhanDanByIndex(_curIndex - __kuaiW - 1))
					{
						return;
					}
					GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY, _kuaiX - 1);
					if (_GameObjectX != null)
					{
						return;
					}
					GameObject _GameObjectY = SceneManager.GetInstance().GetGameObjectZheDangList(_kuaiY - 1, _kuaiX - 1);
					if (_GameObjectY != null)
					{
						return;
					}
					__x = _GameObjectTop.transform.position.x - 0.16f - _thisTransform.position.x;
					if (__x > 0)
					{
						__x = -1.0f * __x;
					}
				}
				else
				{
					return;
				}
			}
		}
		else
		{
			GameObject _GameObjectX = SceneManager.GetInstance().GetGameObjectList(_kuaiY, _kuaiX);
			if (_GameObjectX == null)
				return;
			if (_thisTransform.position.x > _GameObjectX.transform.position.x)
			{
				__x = -1.0f * (_thisTransform.position.x - _GameObjectX.transform.position.x);
			}
			else if (_thisTransform.position.x < _GameObjectX.transform.position.x)
			{
				__x = _GameObjectX.transform.position.x - _thisTransform.position.x;
			}
		}
		nMove = _playerInfo.PlayerSpeed * getDeltaTime();
		if (moveRole(__x * (_playerInfo.PlayerSpeed / _huXian), nMove, directionEnum.top))
			moveCamera(0f, nMove, directionEnum.top);

		transform.localScale = new Vector3(1f, 1f, 1f);
	}

	//放炸弹
	void PutBomb()
	{
		// Bombs can be placed only in the run state and only while fewer than ZhaDanNum bombs
		// placed by this player are out.
		if (SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_RUN)
			return;

		if (_putBombNum >= _playerInfo.ZhaDanNum)
			return;

		RaycastHit _thisRaycastHit;
		bool isBody = false;
		// The ray starts from the grandchild point rather than the root, so the bomb goes on the
		// tile under that point.
		if (Physics.Raycast(new Vector3(transform.GetChild(0).transform.GetChild(0).position.x, transform.GetChild(0).transform.GetChild(0).position.y,
		                                transform.GetChild(0).transform.GetChild(0).position.z), Vector3.forward, out _thisRaycastHit))
		{
			isBody = true;
		}
		else if (Physics.Raycast(new Vector3(transform.GetChild(0).transform.GetChild(0).position.x, transform.GetChild(0).transform.GetChild(0).position.y,
		                                     transform.GetChild(0).transform.GetChild(0).position.z), Vector3.back, out _thisRaycastHit))
		{
			isBody = true;
		}

		if (isBody)
		{
			GameObject gameObjectOut = _thisRaycastHit.collider.gameObject;
			if (!gameObjectOut.CompareTag("map"))
				return;
			if (SceneManager.GetInstance().SounMonster)
				Play("fanglei");
			if (gameObjectOut.CompareTag("map"))
			{
				if (zhandan == null)
				{
					// The prefab is loaded on first use and then kept in zhandan.
					zhandan = Resources.Load(
						gameDef.GetInstance().zhadan_prefab + "01") as GameObject;
				}
				if (zhandan != null)
				{
					int keyIndex = gameObjectOut.transform.GetComponent<MapKuai>().MapSrcLevel.index;
					bool bZhanDan = true;

					int col = SceneManager.GetInstance().getKuaiX(keyIndex);
					int row = SceneManager.GetInstance().getKuaiY(keyIndex);

					// No bomb is placed on a tile that holds an obstacle or already has a bomb.
					GameObject _GameObjectZhe = SceneManager.GetInstance().GetGameObjectZheDangListEx(row, col);
					if (_GameObjectZhe != null)
					{
						bZhanDan = false;
					}
					
					if (SceneManager.GetInstance().GetZhanDanByIndex(keyIndex))
					{
						bZhanDan = false;
					}

					if (bZhanDan)
					{
						// The bomb is placed at the tile's x and y and 0.1 further along z than
						// the character, and is parented to the scene object.
						GameObject _zhadanObj = Instantiate(zhandan, 
						                                    new Vector3(gameObjectOut.transform.position.x, gameObjectOut.transform.position.y,
						            transform.position.z + 0.1f), gameObjectOut.transform.rotation) as GameObject;
						_zhadanObj.transform.parent = SceneManager.GetInstance()._GameObjectScene.transform;

						int __index = gameObjectOut.transform.GetComponent<MapKuai>().MapSrcLevel.index;
						GameObject __zhadan = _zhadanObj.transform.GetChild(0).gameObject;
						// The bomb's first child is registered by tile index, and its ZhaDanTime
						// receives the index and the owner id; _putBombNum then counts this bomb
						// against the limit.
						SceneManager.GetInstance()._zhandanList.Add(__index, __zhadan);
						
						ZhaDanTime _zhadanTime = _zhadanObj.transform.GetChild(0).GetComponent<ZhaDanTime>();
						_zhadanTime.index = __index;
						_zhadanTime._playerId = _playerId;
						
						_putBombNum++;
					}
				}
			}
		}
	}

	/// <summary>
	/// flg 1 comes from a "wuqi" hit and plays PaoHui, flg 2 from a monster and plays SiWang.
	/// Already dead means the hit is ignored.
	/// </summary>
	void DestroyPlayer(int flg)
	{
		if (_gameOver)
			return;

		if (_playerInfo.PlayerHP != 0)
		{
			_playerInfo.PlayerHP--;
		}

		// If HP is left, the collider is disabled for 1.5 seconds so no trigger can hit again;
		// with HP 2 the first hit leaves 1 and the next hit after the window kills.
		if (_playerInfo.PlayerHP > 0)
		{
			Invoke("BoxColliderEnabled", 1.5f);
			GetComponent<BoxCollider>().enabled = false;
			return;
		}

		// With no lives left, the shared doublePlayerDie flag is raised; Move methods and portal
		// handling stop waiting on the partner once it is set.
		if (_playerInfo.PlayerLife <= 0)
		{
			SceneManager.GetInstance().doublePlayerDie = true;
		}

		if (flg == 1)
		{
			skeletonAnimation.state.SetAnimation(0, "PaoHui", false);
		}
		if (flg == 2)
		{
			skeletonAnimation.state.SetAnimation(0, "SiWang", false);
		}
		
		audio _audio = GetComponent<audio>();
		if (_audio != null)
		{
			_audio._music.clip = Resources.Load("Music/playerdeath") as AudioClip;
			if (SceneManager.GetInstance().SounMonster)
				_audio.Play();
		}
		
		// Setting _gameOver stops Update from reading input; GameOverFail decides three seconds
		// later between revival and ending the game.
		_gameOver = true;
		Invoke("GameOverFail", 3f);
		skeletonAnimation.loop = false;
	}

	void GameOverFail()
	{
		// Any nonzero life count revives the character; only zero hides it and reports failure to
		// the SceneManager.
		if (_playerInfo.PlayerLife != 0)
		{
			skeletonAnimation.state.SetAnimation(0, "FuHuo", false);
			Invoke("playerFuHuo", 2f);

			return ;
		}
		_thisTransform.active = false;
		SceneManager.GetInstance().GameOverFail();
	}

	/// <summary>
	/// Revival restores 1 HP and turns on the shield object, which makes the trigger handlers
	/// ignore hits until wudiEnd turns it off three seconds later.
	/// </summary>
	void playerFuHuo()
	{
		_gameOver = false;
		_playerInfo.PlayerHP = 1;
		transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active = true;
		Invoke("wudiEnd", 3f);
	}

	void wudiEnd()
	{
		transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active = false;
	}

	/// <summary>
	/// Both OnTriggerEnter and OnTriggerStay can reach this for the same coin, and Destroy only
	/// takes effect at the end of the frame, so the _des flag makes sure the bonus is paid once.
	/// </summary>
	void DestroyMonster(GameObject go)
	{
		MapKuai _MapKuai = go.transform.GetComponent<MapKuai>();
		if (_MapKuai._des)
			return;
		_MapKuai._des = true;
		SpiritData data = TableManager.GetInstance().SpiritDataTable[_MapKuai.MapSrcLevel.id];
		SceneManager.GetInstance().AddPlayerBonusPoints(_playerId, data.bonusPoints);
		
		Destroy(go);

		// Id 1013 is the coin kind counted in GoldCount, so collecting one lowers the remaining
		// count.
		if (_MapKuai._id == 1013)
		{
			SceneManager.GetInstance().GoldCount--;
		}
	}

	void DestroyItem(GameObject go)
	{
		MapKuai _MapKuai = go.GetComponent<MapKuai>();
		ItemData item;
		// Items with no ItemData row are ignored; otherwise the bonus goes to the PlayerInfo that
		// SceneManager holds for this id.
		TableManager.GetInstance().ItemDataTable.TryGetValue(_MapKuai._id, out item);
		if (item == null)
			return;
		PlayerInfo _playerinfo = SceneManager.GetInstance().GetPlayerInfo(_playerId);
		switch (item.type)
		{
		case 1:
			_playerinfo.ZhaDanNum += (int)item.recruitment;
			break;
		case 2:
			_playerinfo.Firepower += (int)item.recruitment;
			break;
		case 3:
			// Speed is a float bonus, so it is added without the int cast that the count and HP
			// bonuses use.
			_playerinfo.PlayerSpeed += item.recruitment;
			break;
		case 4:
			_playerinfo.PlayerHP += (int)item.recruitment;
			break;
		case 5:
			_playerinfo.PlayerHP += (int)item.recruitment;
			break;

		}
		
		// The pickup sound file is named after the item's id; the item is then cleared from the
		// map by its tile index.
		if (SceneManager.GetInstance().SounMonster)	
			Play(_MapKuai._id.ToString());
		SceneManager.GetInstance().playerClearItem(_MapKuai.MapSrcLevel.index);
	}

	void BoxColliderEnabled()
	{
		GetComponent<BoxCollider>().enabled = true;
	}

	/// <summary>
	/// Hazard and monster hits count only in the run state and not while the shield object is
	/// active; the shield check returns from the whole handler.
	/// </summary>
	void OnTriggerEnter(Collider collider)
	{
		if (collider.gameObject.CompareTag("wuqi"))
		{
			//解决英雄护罩无敌
			if (transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active)
			{
				return;
			}
			if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN)
				DestroyPlayer(1);
		}
		//遇到怪物
		if (collider.gameObject.CompareTag("monster"))
		{
			//解决英雄护罩无敌
			if (transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active)
			{
				return;
			}
			
			if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN)
				DestroyPlayer(2);
		}
		//遇到金币
		if (collider.gameObject.CompareTag("jinbi"))
		{
			DestroyMonster(collider.gameObject);
			Play("1013");
		}
		//遇到道具
		if (collider.gameObject.CompareTag("item"))
		{
			DestroyItem(collider.gameObject);
		}

		// Portals work in the run and coin states; _bChuan makes each entry increase ChuanSong
		// only once.
		if (collider.gameObject.CompareTag("men"))
		{
			if (SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_RUN &&
			    SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_SUCC_JINBI)
				return;
			
			if (_bChuan)
				return;
			MapKuai _MapKuai = collider.gameObject.transform.GetComponent<MapKuai>();
			// A portal that carries id 1013, the id DestroyMonster treats as a coin, is logged as
			// an error and ignored.
			if (_MapKuai._id == 1013)
			{
				Debug.LogError("重大bug！！！联系我！！");
				return;
			}

			iTween.Stop(gameObject);
			_bChuan = true;
			SceneManager.GetInstance().ChuanSong++;
			
			
			// With two live players, each records the portal it stands on, and teleporting happens
			// only when the counter reaches 2 and both ids match this portal. For example, 1001 on
			// portal 5 gives a counter of 1 and waits; 1002 then on portal 5 teleports both, while
			// 1002 on portal 6 does not.
			if (SceneManager.GetInstance().doublePlayer && !SceneManager.GetInstance().doublePlayerDie)
			{
				if (_playerId == 1001)
					SceneManager.GetInstance()._ChuanSongId1 = collider.gameObject.GetComponent<MapKuai>()._id;
				if (_playerId == 1002)
					SceneManager.GetInstance()._ChuanSongId2 = collider.gameObject.GetComponent<MapKuai>()._id;
				if (SceneManager.GetInstance().ChuanSong == 2 &&
				    SceneManager.GetInstance()._ChuanSongId1 == collider.gameObject.GetComponent<MapKuai>()._id &&
				    SceneManager.GetInstance()._ChuanSongId2 == collider.gameObject.GetComponent<MapKuai>()._id)
				{
					SceneManager.GetInstance()._ChuanSongId1 = 0;
					SceneManager.GetInstance()._ChuanSongId2 = 0;
					SceneManager.GetInstance().chuanSong(collider.gameObject);
				}
			}
			else if (!SceneManager.GetInstance().doublePlayer && SceneManager.GetInstance().ChuanSong == 1)
			{
				SceneManager.GetInstance().chuanSong(collider.gameObject);
			}
			else if (SceneManager.GetInstance().doublePlayer && SceneManager.GetInstance().doublePlayerDie)
			{
				//同伴死亡  直接回归本体
				SceneManager.GetInstance().chuanSong(collider.gameObject);
			}
		}
	}

	/// <summary>
	/// Repeats the checks every physics step while overlapping, so a hazard still hurts once the
	/// shield ends or the collider comes back on while the character stands in it. DestroyPlayer's
	/// guards keep this from draining HP every step.
	/// </summary>
	void OnTriggerStay(Collider collider)
	{
		if (collider.gameObject.CompareTag("wuqi"))
		{
			//解决英雄护罩无敌
			if (transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active)
			{
				return;
			}
			if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN)
				DestroyPlayer(1);
		}
		//遇到金币
		if (collider.gameObject.CompareTag("jinbi"))
		{
			DestroyMonster(collider.gameObject);
		}
		//遇到怪物
		if (collider.gameObject.CompareTag("monster"))
		{
			//解决英雄护罩无敌
			if (transform.GetChild(0).transform.GetChild(0).GetChild(0).transform.active)
			{
				return;
			}
			if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_RUN)
				DestroyPlayer(2);
		}
		//遇到道具
		if (collider.gameObject.CompareTag("item"))
		{
			DestroyItem(collider.gameObject);
		}
	}

	void OnTriggerExit(Collider collider)
	{
		if (collider.gameObject.CompareTag("zhadan"))
		{
			// Once the character leaves a bomb, its collider stops being a trigger, so the
			// character can walk off a bomb it just placed.
			collider.GetComponent<BoxCollider>().isTrigger = false;
		}
		
		if (collider.gameObject.CompareTag("men"))
		{
			if (SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_RUN &&
			    SceneManager.GetInstance().GameSceneState != SceneStateEnum.SCENESTATE_SUCC_JINBI)
				return;
			
			// Only an exit that follows a counted entry lowers ChuanSong, keeping the shared
			// counter balanced.
			if (!_bChuan)
				return;
			
			_bChuan = false;
			SceneManager.GetInstance().ChuanSong--;			
		}
	}

	//角色移动
	bool moveRole(float x, float y, directionEnum dEnum)
	{
		// On reaching a new tile, the first child of any obstacle there plays its effect, so
		// stepping onto a crossable tile animates it once.
		if (_curIndex != _oldIndex)
		{
			//判断人物是否在矿块上
			int col = SceneManager.GetInstance().getKuaiX(_curIndex);
			int row = SceneManager.GetInstance().getKuaiY(_curIndex);
			GameObject _GameObjectZhe = SceneManager.GetInstance().GetGameObjectZheDangList(row, col);
			if (_GameObjectZhe != null && _GameObjectZhe.transform.childCount > 0)
			{
				//当前地图块动画
				GameObject __go = _GameObjectZhe.transform.GetChild(0).gameObject;
				MapKuai _MapKuai = __go.GetComponent<MapKuai>();
				if (_MapKuai != null)
				{
					_MapKuai.ShowSpecialEffects();
				}
			}

			_oldIndex = _curIndex;
		}

		// Movement is a direct Translate; this always returns true, so the camera step is always
		// tried after a move.
		transform.Translate(x, y, 0f);
		//上一次位置
		_playerOldPostion = transform.position;
		return true;
	}

	//移动摄像机
	bool moveCamera(float x, float y, directionEnum dEnum)
	{
		
		// The camera does not scroll on an axis where the map is too small to need it.
		if (!isMoveCamera(dEnum))
		{
			return false;
		}
		switch (dEnum)
		{
		case directionEnum.left:
			if (SceneManager.GetInstance().doublePlayer)
			{
				// In two-player mode, when isPVPPlayerDie reports true for this id, the camera
				// stops before the partner would be 6.4 minus half a tile from its centre in x
				// (3.6 in y).
				if(SceneManager.GetInstance().isPVPPlayerDie(_playerId))
				{
					float pvpX = GetPVPPlayerX();
					if (Mathf.Max(pvpX, NCamera.transform.position.x) - Mathf.Min(pvpX, NCamera.transform.position.x) >= 
					    6.4 - gameDef.GetInstance().halfKuaiSize)
						return false;
				}
			}
			
			// Stops once the camera's left edge, its centre minus 6.4 minus a 0.25 margin, reaches
			// the left boundary: with the camera at 10 and the boundary at 3.5, 10 - 6.65 = 3.35
			// stops it.
			if (NCamera.transform.position.x - 6.4 - 0.25 <= SceneManager.GetInstance().RoundLeft.transform.position.x)
			{
				return false;
			}
			// Moving left, the camera follows only once the character is at or left of the camera
			// centre.
			if (NCamera.transform.position.x < transform.position.x)
			{
				return false;
			}
			break;
		case directionEnum.right:
			if (SceneManager.GetInstance().doublePlayer)
			{
				if(SceneManager.GetInstance().isPVPPlayerDie(_playerId))
				{
					float pvpX = GetPVPPlayerX();
					if (Mathf.Max(pvpX, NCamera.transform.position.x) - Mathf.Min(pvpX, NCamera.transform.position.x) >= 
						6.4 - gameDef.GetInstance().halfKuaiSize)
						return false;
				}
			}
			
			// Same edge test on the right, against the right boundary, with the same 0.25 margin.
			if (NCamera.transform.position.x + 6.4 + 0.25 >= SceneManager.GetInstance().RoundRight.transform.position.x)
			{
				return false;
			}
			if (NCamera.transform.position.x > transform.position.x)
			{
				return false;
			}
			break;
		case directionEnum.top:
			if (SceneManager.GetInstance().doublePlayer)
			{
				if(SceneManager.GetInstance().isPVPPlayerDie(_playerId))
				{
					float pvpY = GetPVPPlayerY();
					if (Mathf.Max(pvpY, NCamera.transform.position.y) - Mathf.Min(pvpY, NCamera.transform.position.y) >= 
						3.6 - gameDef.GetInstance().halfKuaiSize)
						return false;
				}
			}
			
			// Vertical edges use 3.6 instead of 6.4, tested against the top and bottom boundaries.
			if (NCamera.transform.position.y + 3.6 + 0.25 > SceneManager.GetInstance().RoundTop.transform.position.y)
			{
				return false;
			}
			if (NCamera.transform.position.y > transform.position.y)
			{
				return false;
			}
			break;
		case directionEnum.down:
			if (SceneManager.GetInstance().doublePlayer)
			{
				if(SceneManager.GetInstance().isPVPPlayerDie(_playerId))
				{
					float pvpY = GetPVPPlayerY();
					if (Mathf.Max(pvpY, NCamera.transform.position.y) - Mathf.Min(pvpY, NCamera.transform.position.y) >= 
						3.6 - gameDef.GetInstance().halfKuaiSize)
						return false;
				}
			}
			if (NCamera.transform.position.y - 3.6 - 0.25 < SceneManager.GetInstance().RoundDown.transform.position.y)
			{
				return false;
			}
			if (NCamera.transform.position.y < transform.position.y)
			{
				return false;
			}
			break;
		}


		NCamera.transform.Translate(x, y, 0f);
		return true;
	}

	//是否移动相机
	bool isMoveCamera(directionEnum dEnum)
	{
		// Scrolling on an axis is allowed when the distance between the two boundary objects in
		// local space, minus 1, is greater than _kuaiW / 100 (or _kuaiH / 100 for the vertical
		// axis).
		if (dEnum == directionEnum.left || dEnum == directionEnum.right)
		{
			if ((-1.0f * SceneManager.GetInstance().RoundLeft.transform.localPosition.x + SceneManager.GetInstance().RoundRight.transform.localPosition.x - 1)
			    > SceneManager.GetInstance()._kuaiW / 100)
				return true;
		}
		if (dEnum == directionEnum.top || dEnum == directionEnum.down)
		{
			if ((-1.0f * SceneManager.GetInstance().RoundDown.transform.localPosition.y + SceneManager.GetInstance().RoundTop.transform.localPosition.y - 1)
			    > SceneManager.GetInstance()._kuaiH / 100)
				return true;
		}
		return false;
	}

	audio audioPlayer;
	/// <summary>
	/// Does nothing while SounMonster is off; the audio component is cached, but the clip is loaded
	/// from "Music/" plus the name on every call.
	/// </summary>
	public void Play(string mName)
	{
		if (!SceneManager.GetInstance().SounMonster)
			return;
		if (audioPlayer == null)
			audioPlayer = GetComponent<audio>();
		audioPlayer._music.clip = Resources.Load("Music/" + mName) as AudioClip;
		audioPlayer.Play();
	}

	/// <summary>
	/// Plays the portal exit animation and sound; ChuanSongEnd runs one second later.
	/// </summary>
	public void chuansong()
	{
		skeletonAnimation.state.SetAnimation(0, "ChuanYueChuXian", false);
		Play("chuansongmenchulai");
		Invoke("ChuanSongEnd", 1f);
	}

	/// <summary>
	/// Moves either camera-move state on to its _END variant, which also lets Update run again,
	/// then goes back to the front idle animation.
	/// </summary>
	public void ChuanSongEnd()
	{
		if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE)
		{
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_END);
		}
		else if (SceneManager.GetInstance().GameSceneState == SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI)
		{
			SceneManager.GetInstance().SetSceneState(SceneStateEnum.SCENESTATE_SUCC_CAMWEA_MOVE_JINBI_END);
		}

		skeletonAnimation.state.SetAnimation(0, "ZhengMianDaiJi", true);
	}

	/// <summary>
	/// Plays the portal-entry vanish animation and entry sound; unlike chuansong, it schedules
	/// nothing afterwards.
	/// </summary>
	public void chuansongBegin()
	{
		skeletonAnimation.state.SetAnimation(0, "ChuanYueXiaoShi", false);
		audio _audio = GetComponent<audio>();
		if (_audio != null)
		{
			_audio._music.clip = Resources.Load("Music/chuansongmenjinru") as AudioClip;
			if (SceneManager.GetInstance().SounMonster)
				_audio.Play();
		}
	}
}
