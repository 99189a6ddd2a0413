/*
 * Holds shared static settings and, through a lazily made single instance, the game's input and
 * sound checks. The UI checks merge both gamepads, so either player can drive the menus. The play
 * checks take a player id, map it to one pad, and read that pad's held direction buttons and left
 * stick. playUIAudio plays a clip from the Music folder under Resources, and tagInLevel looks up a
 * level's type in the level table.
 */
using UnityEngine;

public class GlobalData
{
		private static GlobalData instance;

		public static PageIndexEnum pageIndex = PageIndexEnum.MODESELECTPAGE;

		public static bool isFromBattle = false;

		public static bool isUIScene = true;

		public static bool isPause = false;

		public static bool allowSet = true;

		public static int playerModeState = 1;

		public static int curPlayMode = 0;

		public static bool isHaveBackSituation = false;

		public static bool isBack = false;

		public static int beganLevel = 1;

		public static GlobalData GetInstance ()
		{
				if (instance == null) {
						instance = new GlobalData ();
				}
				return instance;
		}

		//---------------------UI 按键---------------------
		public bool isHandSetUP ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.UP, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.UP, BXJoystick.PLAYER_2)
						|| BXJoystick.isUIKeyUp (BXJoystick.PLAYER_1) || BXJoystick.isUIKeyUp (BXJoystick.PLAYER_2);
		}

		public bool isHandSetDOWN ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.DOWN, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.DOWN, BXJoystick.PLAYER_2)
						|| BXJoystick.isUIKeyDown (BXJoystick.PLAYER_1) || BXJoystick.isUIKeyDown (BXJoystick.PLAYER_2);
		}

		public bool isHandSetLeft ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.LEFT, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.LEFT, BXJoystick.PLAYER_2)
						|| BXJoystick.isUIKeyLeft (BXJoystick.PLAYER_1) || BXJoystick.isUIKeyLeft (BXJoystick.PLAYER_2);
		}

		public bool isHandSetRight ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.RIGHT, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.RIGHT, BXJoystick.PLAYER_2)
						|| BXJoystick.isUIKeyRight (BXJoystick.PLAYER_1) || BXJoystick.isUIKeyRight (BXJoystick.PLAYER_2);
		}

		public bool isHandSetENTER ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.A, BXJoystick.PLAYER_2)
						|| BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.ENTER, BXJoystick.PLAYER_2)
						|| BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.DPAD_ENTER, BXJoystick.PLAYER_2);
		}

		public bool isHandSetBACK ()
		{
				return BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.BACK, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.BACK, BXJoystick.PLAYER_2)
						|| BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.B, BXJoystick.PLAYER_1) || BXJoystick.GetButtonUp (BXjoystickKey.BX_KEY.B, BXJoystick.PLAYER_2);
		}

		//---------------------玩家操控 1001 手柄1, 1002 手柄2---------------------
		private int getJoystickId (int _playerId)
		{
				// Only 1002 maps to PLAYER_2; 1001 and any other id, even an unknown one, fall
				// back to PLAYER_1.
				if (_playerId == 1002) {
						return BXJoystick.PLAYER_2;
				}
				return BXJoystick.PLAYER_1;
		}

		public bool isStickAxisUP (int _playerId)
		{
				int id = getJoystickId (_playerId);
				Vector2 axis = BXJoystick.GetLeftStickAxis (id);
				//axis.y < 0 表示向上
				return BXJoystick.GetButton (BXjoystickKey.BX_KEY.UP, id) || (axis.y < 0 && Mathf.Abs (axis.x) < Mathf.Abs (axis.y));
		}

		public bool isStickAxisDown (int _playerId)
		{
				int id = getJoystickId (_playerId);
				Vector2 axis = BXJoystick.GetLeftStickAxis (id);
				return BXJoystick.GetButton (BXjoystickKey.BX_KEY.DOWN, id) || (axis.y > 0 && Mathf.Abs (axis.x) < Mathf.Abs (axis.y));
		}

		public bool isStickAxisLeft (int _playerId)
		{
				int id = getJoystickId (_playerId);
				Vector2 axis = BXJoystick.GetLeftStickAxis (id);
				return BXJoystick.GetButton (BXjoystickKey.BX_KEY.LEFT, id) || (axis.x < 0 && Mathf.Abs (axis.y) <= Mathf.Abs (axis.x));
		}

		public bool isStickAxisRight (int _playerId)
		{
				int id = getJoystickId (_playerId);
				Vector2 axis = BXJoystick.GetLeftStickAxis (id);
				return BXJoystick.GetButton (BXjoystickKey.BX_KEY.RIGHT, id) || (axis.x > 0 && Mathf.Abs (axis.y) <= Mathf.Abs (axis.x));
		}

		public bool isStickAxisNone (int _playerId)
		{
				// Two directions can be true at once, such as UP held while the stick points
				// right, so None is true only when all four checks fail.
				return !isStickAxisUP (_playerId) && !isStickAxisDown (_playerId) && !isStickAxisLeft (_playerId) && !isStickAxisRight (_playerId);
		}

		//放炸弹
		public bool isStickAxisPut (int _playerId)
		{
				// Reads GetButtonDown, where the direction checks read GetButton, and uses the
				// same player id mapping.
				return BXJoystick.GetButtonDown (BXjoystickKey.BX_KEY.A, getJoystickId (_playerId));
		}

		//---------------------UI 音效---------------------
		public void playUIAudio (GameObject _gameObject, string _name)
		{
				// With effects off it returns before touching the object, so no AudioSource is
				// added.
				if (!BMsoundManager.GetInstance ().isEffectOn) {
						return;
				}
				// The first AudioSource on the object is reused, so a new call swaps its clip and
				// restarts it, cutting off any sound still playing there.
				AudioSource _audio = _gameObject.GetComponent<AudioSource> ();
				if (_audio == null) {
						_audio = _gameObject.AddComponent<AudioSource> ();
				}
				// For _name "click" the path is "Music/click"; a path that does not exist makes
				// Resources.Load return null, leaving the source without a clip and silent.
				_audio.clip = Resources.Load ("Music/" + _name) as AudioClip;
				_audio.Play ();
		}

		//关卡类型: 0 灯笼, 1 BOSS, 2 怪物
		public int tagInLevel (int _levelId)
		{
				return TableManager.GetInstance ().LevelInfoTable [_levelId].type;
		}
}
