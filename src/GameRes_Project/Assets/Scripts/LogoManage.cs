/*
 * Runs a startup sequence of up to five logo objects before loading the main menu loading scene.
 * Start stores and reads back the channel id, passes it to the SDK, then picks the first logo to
 * show based on which references are null. Update moves through the logos in order by state. Logos
 * 1 to 3 advance on a timer, while logos 4 and 5 wait for a confirm-button release.
 */
using UnityEngine;

public class LogoManage : MonoBehaviour
{
	public GameObject logo1;

	public GameObject logo2;

	public GameObject logo3;

	public GameObject logo4;

	public GameObject logo5;

	/// <summary>
	/// Seconds each of logos 1 to 3 stays up. With 2, a logo switches on the first frame its
	/// counter passes 2.
	/// </summary>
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
		// Writes the inspector value into PlayerPrefs. Reading it back right after leaves the
		// field with that same value.
		PlayerPrefs.SetString("channelId", channelId);
		channelId = PlayerPrefs.GetString("channelId");
		BXUmGameSdk.Instance.Init(channelId);
		Debug.Log("视频 channelId = " + channelId);
		// Past the all-null case, the sequence starts at the logo after the first null reference.
		// If only logo5 is null, it loads the menu at once.
		if (logo1 == null && logo2 == null && logo3 == null && logo4 == null && logo5 == null)
		{
			changeScene();
			return;
		}
		else if (logo1 == null && logo2 != null)
		{
			_state = STATE_SHOW_LOGO2;
			logo2.SetActive(true);
			logo3.SetActive(false);
			logo4.SetActive(false);
			logo5.SetActive(false);
			return;
		}
		else if (logo2 == null)
		{
			_state = STATE_SHOW_LOGO3;
			logo3.SetActive(true);
			logo4.SetActive(false);
			logo5.SetActive(false);
			return;
		}
		else if (logo3 == null)
		{
			logo4.SetActive(true);
			logo5.SetActive(false);
			_state = STATE_SHOW_LOGO4;
			return;
		}
		else if (logo4 == null)
		{
			logo5.SetActive(true);
			_state = STATE_SHOW_LOGO5;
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
		_state = STATE_SHOW_LOGO1;
	}

	private void Update()
	{
		if (_state == STATE_SHOW_LOGO1)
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
				_state = STATE_SHOW_LOGO2;
			}
		}
		// There is no return after the logo1 transition, so this block runs in the same frame and
		// logo2 starts with that frame's deltaTime already counted.
		if (_state == STATE_SHOW_LOGO2)
		{
			_showLogoTimeCount += Time.deltaTime;
			if (_showLogoTimeCount > _showLogoTime)
			{
				logo2.SetActive(false);
				logo3.SetActive(true);
				logo4.SetActive(false);
				logo5.SetActive(false);
				_showLogoTimeCount = 0f;
				_state = STATE_SHOW_LOGO3;
				// Returning here stops the next state from counting this frame's time as well.
				return;
			}
		}
		if (_state == STATE_SHOW_LOGO3)
		{
			_showLogoTimeCount += Time.deltaTime;
			if (_showLogoTimeCount > _showLogoTime)
			{
				logo3.SetActive(false);
				logo4.SetActive(true);
				logo5.SetActive(false);
				_showLogoTimeCount = 0f;
				_state = STATE_SHOW_LOGO4;
				return;
			}
		}
		if (_state == STATE_SHOW_LOGO4)
		{
			// Logo4 waits for A, ENTER or DPAD_ENTER released by either player, or the k key.
			if (BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_2) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_2) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_2) || Input.GetKeyUp("k"))
			{
				logo4.SetActive(false);
				logo5.SetActive(true);
				// The else-if below keeps this same release from also leaving the scene in this
				// frame.
				_state = STATE_SHOW_LOGO5;
			}
		}
		else if (_state == STATE_SHOW_LOGO5 && (BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_2) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_2) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp(BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_2) || Input.GetKeyUp("k")))
		{
			changeScene();
		}
	}

	private void changeScene()
	{
		Application.LoadLevel("loadingMainMenu");
	}
}
