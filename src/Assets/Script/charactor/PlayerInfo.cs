/*
 * Holds one player's combat stats behind setters that enforce caps, refresh the combat UI, and
 * save life and scores to PlayerPrefs under keys made of the player id, a label and the two-player
 * flag. HP dropping to zero costs a life. Losing a life takes away one step of bombs, flame and
 * speed, using the character's base values from SpiritDataTable. The speed level is derived from
 * speed, with the recruitment of item 2003 as one step. Set each Max property before its current
 * value, because the setters reject anything above the cap, and the caps start at 0.
 */
#region namespace
using UnityEngine;
#endregion

public class PlayerInfo
{
	/// <summary>
	/// Current HP; PlayerHP ignores writes above _playerHPMax.
	/// </summary>
	private int _playerHP;
	private int _playerHPMax;
	private int _playerLife;
	private int _playerId;
	private int _playerScore;
	/// <summary>
	/// Extra score; it is saved but does not refresh the UI.
	/// </summary>
	private int _playerScoreEx;
	/// <summary>
	/// Current bomb count, capped by _zhaDanNumMax through ZhaDanNum.
	/// </summary>
	private int _zhaDanNum;
	private int _zhaDanNumMax;
	private int _firepower;				//当前火力值
	private int _firepowerMax;
	private float _playerSpeed;
	private float _playerSpeedMax;
	/// <summary>
	/// Starts at 1, and PlayerSpeedLv never lets it fall below 1.
	/// </summary>
	private int _playerSpeedLv = 1; //玩家速度的级别

	public PlayerInfo ()
	{
	}
	/// <summary>
	/// playerid
	/// </summary>
	public int PlayerId {
		get {
			return this._playerId;
		}
		set {
			this._playerId = value;
		}
	}
	public int PlayerHP {
		get {
			return this._playerHP;
		}
		set {
			// Values above the cap are dropped, not clamped: with max 3, setting 5 leaves HP
			// unchanged.
			if (value > this._playerHPMax) {
				return;
			}
			// A life is lost only on a change from nonzero to zero; writing 0 again while HP is
			// already 0 costs nothing.
			if( this._playerHP != 0 && value == 0 )
			{
				this.PlayerLife--;	
			}
			this._playerHP = value;
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}

	public int PlayerHPMax {
		get {
			return this._playerHPMax;
		}
		set {
			this._playerHPMax = value;
		}
	}

	public int PlayerLife {
		get {
			return this._playerLife;
		}
		set {
			// Reaching zero lives deletes the saved entry instead of saving "0".
			if(value == 0)	
			{
				PlayerPrefs.DeleteKey(_playerId+"PayerLife"+SceneManager.GetInstance().doublePlayer);
				_playerLife = value;
			}
			else
			{
                // The stat penalty applies only when lives go down, not when they go up.
                if (this._playerLife > value)
                {
                    SpiritData curData = TableManager.GetInstance().SpiritDataTable[_playerId];	

					// Strict comparison: with bombNumber 1, three bombs become 2, but one bomb
					// stays 1. The backing field is written directly, so the ZhaDanNum cap check
					// is bypassed.
					if(this.ZhaDanNum > curData.bombNumber)
					{
					    this._zhaDanNum -= curData.bombNumber;
					}
					 
					if(this.Firepower > curData.lengthOfFlame)
					{
					    this._firepower -= curData.lengthOfFlame;
					}
					
					// Speed drops by one step and the level by one, without the recalculation that
					// the PlayerSpeed setter does.
					if(this.PlayerSpeed > curData.moveSpeed)
					{
						float tmpAdd = TableManager.GetInstance().ItemDataTable[2003].recruitment;
						this._playerSpeed -= tmpAdd;
						this.PlayerSpeedLv--;
					}
				}
				this._playerLife = value;
				// The key includes the two-player flag, so one-player and two-player runs keep
				// separate saved values.
				PlayerPrefs.SetString(_playerId+"PayerLife"+SceneManager.GetInstance().doublePlayer, _playerLife.ToString());
				PlayerPrefs.Save();
			}
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}

	/// <summary>
	/// 分数
	/// </summary>
	public int PlayerScore {
		get {
			return this._playerScore;
		}
		set {
			this._playerScore = value;
			// Saved on every change, under a key shaped like the life key.
			PlayerPrefs.SetString(_playerId+"PayerScore"+SceneManager.GetInstance().doublePlayer, _playerScore.ToString());
			PlayerPrefs.Save();
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}
	
	/// <summary>
	/// 额外分数
	/// </summary>
	public int PlayerScoreEx {
		get {
			return this._playerScoreEx;
		}
		set {
			this._playerScoreEx = value;
			PlayerPrefs.SetString(_playerId+"PayerScoreEx"+SceneManager.GetInstance().doublePlayer, _playerScoreEx.ToString());
			PlayerPrefs.Save();
		}
	}
	/// <summary>
	/// 炸弹的数量
	/// </summary>
	public int ZhaDanNum {
		get {
			return this._zhaDanNum;
		}
		set {
			// Like HP, values above the cap are ignored, not clamped.
			if (value > this._zhaDanNumMax) {
				return;
			}
			this._zhaDanNum = value;
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}
	
	public int ZhaDanNumMax {
		get {
			return this._zhaDanNumMax;
		}
		set {
			this._zhaDanNumMax = value;
		}
	}
	/// <summary>
	/// 当前火力值
	/// </summary>
	public int Firepower {
		get {
			return this._firepower;
		}
		set {
			if (value > this._firepowerMax) {
				return;
			}
			this._firepower = value;
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}
	/// <summary>
	/// 最大火力值
	/// </summary>
	public int FirepowerMax {
		get {
			return this._firepowerMax;
		}
		set {
			this._firepowerMax = value;
		}
	}

	public float PlayerSpeed {
		get {
			return this._playerSpeed;
		}
		set {			
			// Unlike the other capped setters, speed is clamped to the max rather than rejected.
			if (value > this._playerSpeedMax) {
                value = this._playerSpeedMax;
			}
			this._playerSpeed = value;
			// The level is ceil((speed - base) / step) + 1. With base 2 and step 0.5: speed 3
			// gives 2/0.5 = 2, so level 3; speed 2.2 gives ceil(0.4) = 1, so level 2; speed 2
			// gives level 1.
			float gua = this._playerSpeed - TableManager.GetInstance().SpiritDataTable[_playerId].moveSpeed;
			gua = gua / TableManager.GetInstance().ItemDataTable[2003].recruitment;
			PlayerSpeedLv = Mathf.CeilToInt(gua) + 1;
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}
	/// <summary>
	/// 玩家速度的级别
	/// </summary>
	public int PlayerSpeedLv {
		get {
			return this._playerSpeedLv;
		}
		set {
			// Levels below 1 are ignored, so level 1 stays the floor even when speed goes below
			// base.
			if (value < 1) {
				return;
			}
			this._playerSpeedLv = value;
		}
	}

	public float PlayerSpeedMax {
		get {
			return this._playerSpeedMax;
		}
		set {
			this._playerSpeedMax = value;
		}
	}
}
