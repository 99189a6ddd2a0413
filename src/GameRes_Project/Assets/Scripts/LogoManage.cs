using UnityEngine;

public class LogoManage : MonoBehaviour
{
	public GameObject logo1;

	public GameObject logo2;

	public GameObject logo3;

	public GameObject logo4;

	public GameObject logo5;

	public float _showLogoTime = 2f;

	public string channelId = string.Empty;

	public const int STATE_SHOW_LOGO1 = 0;

	public const int STATE_SHOW_LOGO2 = 1;

	public const int STATE_SHOW_LOGO3 = 2;

	public const int STATE_SHOW_LOGO4 = 3;

	public const int STATE_SHOW_LOGO5 = 4;

	private int _state;

	private float _showLogoTimeCount;

	private void Start()
	{
		_showLogoTimeCount = 0f;
		PlayerPrefs.SetString("channelId", channelId);
		channelId = PlayerPrefs.GetString("channelId");
		BXUmGameSdk.Instance.Init(channelId);
		Debug.Log("视频 channelId = " + channelId);
		if (logo1 == null && logo2 == null && logo3 == null && logo4 == null && logo5 == null)
		{
			changeScene();
			return;
		}
		else if (logo1 == null && logo2 != null)
		{
			_state = 1;
			logo2.SetActive(true);
			logo3.SetActive(false);
			logo4.SetActive(false);
			logo5.SetActive(false);
			return;
		}
		else if (logo2 == null)
		{
			_state = 2;
			logo3.SetActive(true);
			logo4.SetActive(false);
			logo5.SetActive(false);
			return;
		}
		else if (logo3 == null)
		{
			logo4.SetActive(true);
			logo5.SetActive(false);
			_state = 3;
			return;
		}
		else if (logo4 == null)
		{
			logo5.SetActive(true);
			_state = 4;
			return;
		}
		else if (logo5 == null)
		{
			changeScene();
			return;
		}
		logo1.SetActive(true);
		logo2.SetActive(false);
		logo3.SetActive(false);
		logo4.SetActive(false);
		logo5.SetActive(false);
		_state = 0;
	}

	private void Update()
	{
		if (_state == 0)
		{
			_showLogoTimeCount += Time.deltaTime;
			if (_showLogoTimeCount > _showLogoTime)
			{
				logo1.SetActive(false);
				logo2.SetActive(true);
				logo3.SetActive(false);
				logo4.SetActive(false);
				logo5.SetActive(false);
				_showLogoTimeCount = 0f;
				_state = 1;
			}
		}
		if (_state == 1)
		{
			_showLogoTimeCount += Time.deltaTime;
			if (_showLogoTimeCount > _showLogoTime)
			{
				logo2.SetActive(false);
				logo3.SetActive(true);
				logo4.SetActive(false);
				logo5.SetActive(false);
				_showLogoTimeCount = 0f;
				_state = 2;
				return;
			}
		}
		if (_state == 2)
		{
			_showLogoTimeCount += Time.deltaTime;
			if (_showLogoTimeCount > _showLogoTime)
			{
				logo3.SetActive(false);
				logo4.SetActive(true);
				logo5.SetActive(false);
				_showLogoTimeCount = 0f;
				_state = 3;
				return;
			}
		}
		if (_state == 3)
		{
			if (BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, 1) || Input.GetKeyUp("k"))
			{
				logo4.SetActive(false);
				logo5.SetActive(true);
				_state = 4;
			}
		}
		else if (_state == 4 && (BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, 1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, 1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, 0) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, 1) || Input.GetKeyUp("k")))
		{
			changeScene();
		}
	}

	private void changeScene()
	{
		Application.LoadLevel("loadingMainMenu");
	}
}
