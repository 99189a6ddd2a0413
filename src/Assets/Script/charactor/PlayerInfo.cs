#region namespace
using UnityEngine;
#endregion

public class PlayerInfo
{
	private int _playerHP;
	private int _playerHPMax;
	private int _payerLife;
	private int _payerId;
	private int _payerScore;
	private int _payerScoreEx;
	private int _zhaDanNum;
	private int _zhaDanNumMax;
	private int _firepower;				//当前火力值
	private int _firepowerMax;
	private float _playerSpeed;
	private float _playerSpeedMax;
	private int _playerSpeedLv = 1; //玩家速度的级别

	public PlayerInfo ()
	{
	}
	/// <summary>
	/// playerid
	/// </summary>
	public int PayerId {
		get {
			return this._payerId;
		}
		set {
			this._payerId = value;
		}
	}
	public int PlayerHP {
		get {
			return this._playerHP;
		}
		set {
			if (value > this._playerHPMax) {
				return;
			}
			if( this._playerHP != 0 && value == 0 )
			{
				this.PayerLife--;	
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

	public int PayerLife {
		get {
			return this._payerLife;
		}
		set {
			if(value == 0)	
			{
				PlayerPrefs.DeleteKey(_payerId+"PayerLife"+SceneManager.GetInstance().doublePlayer);
				_payerLife = value;
			}
			else
			{
                if (this._payerLife > value)
                {
                    SpiritData curData = TableManager.GetInstance().SpiritDataTable[_payerId];	

					if(this.ZhaDanNum > curData.bombNumber)
					{
					    this._zhaDanNum -= curData.bombNumber;
					}
					 
					if(this.Firepower > curData.lengthOfFlame)
					{
					    this._firepower -= curData.lengthOfFlame;
					}
					
					if(this.PlayerSpeed > curData.moveSpeed)
					{
						float tmpAdd = TableManager.GetInstance().ItemDataTable[2003].recruitment;
						this._playerSpeed -= tmpAdd;
						this.PlayerSpeedLv--;
					}
				}
				this._payerLife = value;
				PlayerPrefs.SetString(_payerId+"PayerLife"+SceneManager.GetInstance().doublePlayer, _payerLife.ToString());
				PlayerPrefs.Save();
			}
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}

	/// <summary>
	/// 分数
	/// </summary>
	public int PayerScore {
		get {
			return this._payerScore;
		}
		set {
			this._payerScore = value;
			PlayerPrefs.SetString(_payerId+"PayerScore"+SceneManager.GetInstance().doublePlayer, _payerScore.ToString());
			PlayerPrefs.Save();
			CombatUIPageManager.GetInstance().getCombatUI().updatePlayerData();
		}
	}
	
	/// <summary>
	/// 额外分数
	/// </summary>
	public int PayerScoreEx {
		get {
			return this._payerScoreEx;
		}
		set {
			this._payerScoreEx = value;
			PlayerPrefs.SetString(_payerId+"PayerScoreEx"+SceneManager.GetInstance().doublePlayer, _payerScoreEx.ToString());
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
			if (value > this._playerSpeedMax) {
                value = this._playerSpeedMax;
			}
			this._playerSpeed = value;
			float gua = this._playerSpeed - TableManager.GetInstance().SpiritDataTable[_payerId].moveSpeed;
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
