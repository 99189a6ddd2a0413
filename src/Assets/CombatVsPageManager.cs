/*
 * Fills a two-player versus screen. GetInstance loads and spawns the page prefab on its first
 * call, and Start starts the count-down. displayPlayerModeData reads each player's PlayerInfo from
 * SceneManager's _player table under keys 1001 and 1002. It then copies those values into that
 * player's labels through displayPlayerData, which calls one setter per label.
 */
using UnityEngine;

public class CombatVsPageManager : MonoBehaviour {

	private static CombatVsPageManager instance;

	public GameObject Player1;
	public UILabel P1LifeLabel;	
	public UILabel P1ZhaDanLabel;	
	public UILabel P1FirepowerLabel;	
	public UILabel P1ScoreLabel;	
	public UILabel P1SpeedLabel;	

	public GameObject Player2;
	public UILabel P2LifeLabel;	
	public UILabel P2ZhaDanLabel;	
	public UILabel P2FirepowerLabel;	
	public UILabel P2ScoreLabel;	
	public UILabel P2SpeedLabel;

	public CountDown countDownTimer;

	public static CombatVsPageManager GetInstance () {
		if (instance == null) {
			// The prefab path comes from gameDef. The spawned component is cached, so later calls
			// return the same page.
			GameObject objPrefab = Resources.Load(gameDef.GetInstance().CombatVsPageManager_prefab) as GameObject;
			GameObject obj = Instantiate(objPrefab) as GameObject;
			instance = obj.GetComponent<CombatVsPageManager>();
		}
		return instance;
	}

	// Use this for initialization
	void Start () {
		// Starts the timer with 300 and true as soon as the page exists.
		countDownTimer.startCountDown (300 ,true);
	}

	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Player 1 is always shown, and player 2 only when the mode is 2, which is the default.
	/// </summary>
	private void displayPlayerModeData(int _playerModeState = 2){
		GameObject gameObject01 = SceneManager.GetInstance ()._player [1001];
		PlayerInfo playerInfo01 = gameObject01.GetComponent<Player>()._playerInfo;
		displayPlayerData (playerInfo01, 1);

		if (_playerModeState == 2) {
			GameObject gameObject02 = SceneManager.GetInstance ()._player [1002];
			PlayerInfo playerInfo02 = gameObject02.GetComponent<Player> ()._playerInfo;
			displayPlayerData (playerInfo02, 2);
		}
	}

	/// <summary>
	/// The second argument picks the label set: 1 fills the P1 labels, 2 fills the P2 labels, and
	/// any other value changes nothing.
	/// </summary>
	private void displayPlayerData(PlayerInfo _playerInfo  , int _playerModeState = 1){
		if (_playerModeState == 1) {
			setP1LifeDisplay (_playerInfo.PlayerLife);
			setP1ZhaDanDisplay (_playerInfo.ZhaDanNum);
			setP1FirepowerDisplay (_playerInfo.Firepower);
			setP1ScoreDisplay (_playerInfo.PlayerScore);
			setP1SpeedDisplay (_playerInfo.PlayerSpeedLv);
		}
		if (_playerModeState == 2) {
			setP2LifeDisplay (_playerInfo.PlayerLife);
			setP2ZhaDanDisplay (_playerInfo.ZhaDanNum);
			setP2FirepowerDisplay (_playerInfo.Firepower);
			setP2ScoreDisplay (_playerInfo.PlayerScore);
			setP2SpeedDisplay (_playerInfo.PlayerSpeedLv);
		}

	}

	private void setP1LifeDisplay(int _num = 0){
		P1LifeLabel.text = _num.ToString();
	}
	private void setP1ZhaDanDisplay(int _num = 0){
		P1ZhaDanLabel.text = _num.ToString();
	}
	private void setP1FirepowerDisplay(int _num = 0){
		P1FirepowerLabel.text = _num.ToString();
	}
	private void setP1ScoreDisplay(int _num = 0){
		P1ScoreLabel.text = _num.ToString();
	}
	/// <summary>
	/// Speed is a float, so 2 shows as "2" and 1.5 shows as "1.5".
	/// </summary>
	private void setP1SpeedDisplay(float _num = 0 ){
		P1SpeedLabel.text = _num.ToString();
	}

	private void setP2LifeDisplay(int _num = 0){
		P2LifeLabel.text = _num.ToString();
	}
	private void setP2ZhaDanDisplay(int _num = 0){
		P2ZhaDanLabel.text = _num.ToString();
	}
	private void setP2FirepowerDisplay(int _num = 0){
		P2FirepowerLabel.text = _num.ToString();
	}
	private void setP2ScoreDisplay(int _num = 0){
		P2ScoreLabel.text = _num.ToString();
	}
	private void setP2SpeedDisplay(float _num = 0){
		P2SpeedLabel.text = _num.ToString();
	}

}
