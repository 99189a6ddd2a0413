/*
 * Tracks button state for one controller as a pair of flags per logical key: index 0 is true while
 * the key is held, and index 1 marks a release that has not been cleared yet. keyDown and KeyUp
 * receive raw integer key codes, translate them with getKeyCode into BX_KEY values, and set or
 * clear the matching flags; codes that map to BX_KEY.NULL are ignored. isKeyDown and isKeyUp only
 * read flags, so any number of reads in a frame agree, and release flags stay set until
 * releaseKeyUp clears them. The left stick is stored exactly as setLeftAxis receives it.
 */
using UnityEngine;

public class BXjoystickKey {

	/// <summary>
	/// Raw codes accepted by getKeyCode. Several pairs map to the same BX_KEY, for example
	/// KEYCODE_BUTTON_A and KEYCODE_BUTTON_3_A both map to A.
	/// </summary>
	private const int KEYCODE_BUTTON_A = 96;
	private const int KEYCODE_BUTTON_B = 97;
	private const int KEYCODE_BUTTON_X = 99;
	private const int KEYCODE_BUTTON_Y = 100;
	private const int KEYCODE_BUTTON_L1 = 102;
	private const int KEYCODE_BUTTON_R1  =103;
	private const int KEYCODE_BUTTON_L2 = 104;
	private const int KEYCODE_BUTTON_R2 = 105;
	private const int KEYCODE_MENU = 82;
	private const int KEYCODE_BACK = 4;
	
	/// <summary>
	/// These four are public while the other codes are private. Within this class they are read
	/// only by getKeyCode.
	/// </summary>
	public const int KEYCODE_DPAD_UP = 19;
	public const int KEYCODE_DPAD_DOWN = 20;
	public const int KEYCODE_DPAD_LEFT = 21;
	public const int KEYCODE_DPAD_RIGHT = 22;
	private const int KEYCODE_DPAD_CENTER = 23;
	private const int KEYCODE_DPAD_ENTER = 66;//确定
	private const int KEYCODE_BUTTON_THUMBL = 106;
	private const int KEYCODE_BUTTON_THUMBR = 107;
	
	private const int KEYCODE_BUTTON_1_Y = 188;
	private const int KEYCODE_BUTTON_2_B = 189;
	private const int KEYCODE_BUTTON_3_A = 190;
	private const int KEYCODE_BUTTON_4_X = 191;
	private const int KEYCODE_BUTTON_5_L2 = 192;
	private const int KEYCODE_BUTTON_6_R2 = 193;
	private const int KEYCODE_BUTTON_7_L1 = 194;
	private const int KEYCODE_BUTTON_8_R1 = 195;
		
	/// <summary>
	/// Indexes into every two-element flag array. isAnyKey takes one of them as keyType, and any
	/// other value would overrun the arrays.
	/// </summary>
	private const int KEY_ARRAY_DOWN = 0;
	private const int KEY_ARRAY_UP = 1;

	/// <summary>
	/// Logical keys, with NULL marking an unmapped code. LEFT_STICK and RIGHT_STICK come only from
	/// the THUMBL and THUMBR codes, not from setLeftAxis. getKeyCode never returns DPAD_ENTER,
	/// because both the CENTER and ENTER codes produce ENTER.
	/// </summary>
	public enum BX_KEY{
		A,
		B,
		Y,
		X,
		L1,
		L2,
		R1,
		R2,
		ENTER,
		BACK,
		MENU,
		UP,
		DOWN,
		LEFT,
		RIGHT,
		LEFT_STICK,
		RIGHT_STICK,
		DPAD_ENTER,
		NULL
	}
	
	/// <summary>
	/// Each array holds [held, released] for one BX_KEY, and both are false at construction.
	/// </summary>
	private bool [] isEventA = new bool[2];
	private bool [] isEventB = new bool[2];
	private bool [] isEventX = new bool[2];
	private bool [] isEventY = new bool[2];
	
	private bool [] isEventR2 = new bool[2];
	private bool [] isEventR1 = new bool[2];
	private bool [] isEventL1 = new bool[2];
	private bool [] isEventL2 = new bool[2];
	
	private bool [] isEventMenu = new bool[2] ;
	private bool [] isEventBack = new bool[2];
	
	private bool [] isEventUP = new bool[2];
	private bool [] isEventDown = new bool[2];
	private bool [] isEventLeft = new bool[2];
	private bool [] isEventRight = new bool[2];

	private bool [] isEventEnter = new bool[2];
	
	private bool [] isEventLeftStick = new bool[2];
	private bool [] isEventRightStick = new bool[2];
	
	Vector2 _leftAxis;
	Vector2 _rightAxis;

	private bool [] isEventDpadEnter = new bool[2];

	public BXjoystickKey()
	{
		_leftAxis = Vector2.zero;
		_rightAxis = Vector2.zero;
	}

	/*
	   * 任意一个key是否按下，或释放
	   * key为BXjoystickKey.BX_KEY任意按键
	   * keyType表示, 0表示按下按键，1表示释放按键
	 */
	private bool isAnyKey(BX_KEY key, int keyType)
	{
		// Dispatches from BX_KEY to its flag array. NULL, or any value without a case, returns
		// false instead of throwing.
		switch (key)
		{
		case BX_KEY.A:
				return isEventA[keyType];
		case BX_KEY.B:
				return isEventB[keyType];
		case BX_KEY.X :
				return isEventX[keyType];
		case BX_KEY.Y:
				return isEventY[keyType];
		case BX_KEY.R1:
				return isEventR1[keyType];
		case BX_KEY.R2:
				return isEventR2[keyType];
		case BX_KEY.L1:
				return isEventL1[keyType];
		case BX_KEY.L2:
				return isEventL2[keyType];
		case BX_KEY.MENU:
				return isEventMenu[keyType];
		case BX_KEY.BACK:
				return isEventBack[keyType];
		case BX_KEY.UP:
				return isEventUP[keyType];
		case BX_KEY.DOWN:
				return isEventDown[keyType];
		case BX_KEY.LEFT:
				return isEventLeft[keyType];
		case BX_KEY.RIGHT:
				return isEventRight[keyType];
		case BX_KEY.ENTER:
				return isEventEnter[keyType];
		case BX_KEY.LEFT_STICK:
				return isEventLeftStick[keyType];
		case BX_KEY.RIGHT_STICK:
				return isEventRightStick[keyType];
		case BX_KEY.DPAD_ENTER:
				return isEventDpadEnter[keyType];

		default:
				return false;
		}

	}

	/**
	 * key键是否已抬起
	 * 【BX_KEY枚举对象】
	 */
	public bool isKeyUp(BX_KEY key)
	{

		// True from a KeyUp until the next releaseKeyUp, even if the key is pressed again in the
		// meantime.
		return isAnyKey(key,KEY_ARRAY_UP);
	}
	/**
	 * 查询某个按键是否按下，在轮询消费掉
	 * 【BX_KEY枚举对象】
	 */
	public bool isKeyDown(BX_KEY key)
	{
		// Reading does not clear the flag. It stays true until a KeyUp for that key; for ENTER and
		// the D-pad directions, a KeyUp of any of those five also clears it.
		return isAnyKey(key,KEY_ARRAY_DOWN);
	}
	/**
	 * 按键按下 false->true
	 */
	public void keyDown(int keyCode)
	{
		// An unknown code becomes NULL and hits the default case, so nothing changes. Only the
		// held flag is set: a pending release flag for the same key is left as is, so both can
		// read true until releaseKeyUp.
		BX_KEY key = getKeyCode (keyCode);
		switch (key)
		{
		case BX_KEY.A:
				isEventA[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.B:
				isEventB[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.X :
				isEventX[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.Y:
				isEventY[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.R1:
				isEventR1[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.R2:
				isEventR2[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.L1:
				isEventL1[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.L2:
				isEventL2[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.MENU:
				isEventMenu[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.BACK:
				isEventBack[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.UP:
				isEventUP[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.DOWN:
				isEventDown[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.LEFT:
				isEventLeft[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.RIGHT:
				isEventRight[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.ENTER:
				isEventEnter[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.LEFT_STICK:
				isEventLeftStick[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.RIGHT_STICK:
				isEventRightStick[KEY_ARRAY_DOWN] = true;
				break;
		case BX_KEY.DPAD_ENTER:
				isEventDpadEnter[KEY_ARRAY_DOWN] = true;
				break;
		default:
				break;
		}
	}

	/**
	 * 按键释放 false->true
	 * 先把按下变成false, 再把释放变成true
	 */
	public void KeyUp(int keyCode)
	{
		// Unknown codes are ignored the same way as in keyDown.
		BX_KEY key = getKeyCode (keyCode);
		switch (key)
		{
		case BX_KEY.A:
				isEventA[KEY_ARRAY_DOWN] = false;
				isEventA[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.B:
				isEventB[KEY_ARRAY_DOWN] = false;
				isEventB[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.X :
				isEventX[KEY_ARRAY_DOWN] = false;
				isEventX[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.Y:
				isEventY[KEY_ARRAY_DOWN] = false;
				isEventY[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.R1:
				isEventR1[KEY_ARRAY_DOWN] = false;
				isEventR1[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.R2:
				isEventR2[KEY_ARRAY_DOWN] = false;
				isEventR2[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.L1:
				isEventL1[KEY_ARRAY_DOWN] = false;
				isEventL1[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.L2:
				isEventL2[KEY_ARRAY_DOWN] = false;
				isEventL2[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.MENU:
				isEventMenu[KEY_ARRAY_DOWN] = false;
				isEventMenu[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.BACK:
				isEventBack[KEY_ARRAY_DOWN] = false;
				isEventBack[KEY_ARRAY_UP] = true;
				break;
		// Releasing any one of UP, DOWN, LEFT, RIGHT or ENTER clears the held flag of all five,
		// but sets the release flag only for the key named. Example: holding UP and RIGHT, then
		// releasing RIGHT, leaves isKeyDown(UP) false, isKeyUp(RIGHT) true and isKeyUp(UP) false.
		case BX_KEY.UP:
				Debug.Log("KeyUp UP");
				isEventUP[KEY_ARRAY_DOWN] = false;
				isEventDown[KEY_ARRAY_DOWN] = false;
				isEventLeft[KEY_ARRAY_DOWN] = false;
				isEventRight[KEY_ARRAY_DOWN] = false;
				isEventEnter[KEY_ARRAY_DOWN] = false;
				isEventUP[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.DOWN:
				Debug.Log("KeyUp DOWN");
				isEventDown[KEY_ARRAY_DOWN] = false;
				isEventUP[KEY_ARRAY_DOWN] = false;
				isEventLeft[KEY_ARRAY_DOWN] = false;
				isEventRight[KEY_ARRAY_DOWN] = false;
				isEventEnter[KEY_ARRAY_DOWN] = false;
				isEventDown[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.LEFT:
				Debug.Log("KeyUp LEFT");
				isEventLeft[KEY_ARRAY_DOWN] = false;
				isEventUP[KEY_ARRAY_DOWN] = false;
				isEventDown[KEY_ARRAY_DOWN] = false;
				isEventRight[KEY_ARRAY_DOWN] = false;
				isEventEnter[KEY_ARRAY_DOWN] = false;
				isEventLeft[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.RIGHT:
				Debug.Log("KeyUp RIGHT");
				isEventRight[KEY_ARRAY_DOWN] = false;
				isEventUP[KEY_ARRAY_DOWN] = false;
				isEventDown[KEY_ARRAY_DOWN] = false;
				isEventLeft[KEY_ARRAY_DOWN] = false;
				isEventEnter[KEY_ARRAY_DOWN] = false;
				isEventRight[KEY_ARRAY_UP] = true;
				break;
		// Releasing ENTER also clears the four D-pad held flags, matching the direction cases.
		case BX_KEY.ENTER:
				isEventEnter[KEY_ARRAY_DOWN] = false;
				isEventUP[KEY_ARRAY_DOWN] = false;
				isEventDown[KEY_ARRAY_DOWN] = false;
				isEventLeft[KEY_ARRAY_DOWN] = false;
				isEventRight[KEY_ARRAY_DOWN] = false;
				isEventEnter[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.LEFT_STICK:
				isEventLeftStick[KEY_ARRAY_DOWN] = false;
				isEventLeftStick[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.RIGHT_STICK:
				isEventRightStick[KEY_ARRAY_DOWN] = false;
				isEventRightStick[KEY_ARRAY_UP] = true;
				break;
		case BX_KEY.DPAD_ENTER:
				isEventDpadEnter[KEY_ARRAY_DOWN] = false;
				isEventDpadEnter[KEY_ARRAY_UP] = true;
				break;
		default:
				break;
		}
	}

	/**
	 * 释放标志位
	 * 
     * 说明: KeyUp  = true 清除消费 各种标志位，以免影响下一次的操作
	 */
	public void releaseKeyUp()
	{
		// Held flags are untouched, so a key that is still down keeps reporting through isKeyDown
		// after this runs.
		isEventA[KEY_ARRAY_UP] = false;
		isEventB[KEY_ARRAY_UP] = false;
		isEventX[KEY_ARRAY_UP] = false;
		isEventY[KEY_ARRAY_UP] = false;
		isEventR1[KEY_ARRAY_UP] = false;
		isEventR2[KEY_ARRAY_UP] = false;
		isEventL1[KEY_ARRAY_UP] = false;
		isEventL2[KEY_ARRAY_UP] = false;
		isEventMenu[KEY_ARRAY_UP] = false;
		isEventBack[KEY_ARRAY_UP] = false;
		isEventUP[KEY_ARRAY_UP] = false;
		isEventDown[KEY_ARRAY_UP] = false;
		isEventLeft[KEY_ARRAY_UP] = false;
		isEventRight[KEY_ARRAY_UP] = false;
		isEventEnter[KEY_ARRAY_UP] = false;
		isEventLeftStick[KEY_ARRAY_UP] = false;
		isEventRightStick[KEY_ARRAY_UP] = false;
		isEventDpadEnter[KEY_ARRAY_UP] = false;
	}

	/// <summary>
	/// Static, so a code can be translated without an instance. Example: 190 gives A, 23 and 66
	/// both give ENTER, and an unlisted code such as 0 gives NULL.
	/// </summary>
	public static BX_KEY getKeyCode(int keyCode)
	{
		BX_KEY retKey;
		switch (keyCode)
		{
		case KEYCODE_BUTTON_A:
		case KEYCODE_BUTTON_3_A:
				retKey = BX_KEY.A;
				break;
		case KEYCODE_BUTTON_X:
		case KEYCODE_BUTTON_4_X:
				retKey = BX_KEY.X;
				break;
		case KEYCODE_BUTTON_Y:
		case KEYCODE_BUTTON_1_Y:
				retKey = BX_KEY.Y;
				break;
		case KEYCODE_BUTTON_B:
		case KEYCODE_BUTTON_2_B:
				retKey = BX_KEY.B;
				break;
		case KEYCODE_BUTTON_R2:
		case KEYCODE_BUTTON_6_R2:
				retKey = BX_KEY.R2;
				break;
		case KEYCODE_BUTTON_R1:
		case KEYCODE_BUTTON_8_R1:
				retKey = BX_KEY.R1;
				break;
		case KEYCODE_BUTTON_L2:
		case KEYCODE_BUTTON_5_L2:
				retKey = BX_KEY.L2;
				break;
		case KEYCODE_BUTTON_L1:
		case KEYCODE_BUTTON_7_L1:
				retKey = BX_KEY.L1;
				break;
		case KEYCODE_MENU:
				retKey = BX_KEY.MENU;
				break;
		case KEYCODE_BACK:
				retKey = BX_KEY.BACK;
				break;
		case KEYCODE_DPAD_UP:
				retKey = BX_KEY.UP;
				break;
		case KEYCODE_DPAD_DOWN:
				retKey = BX_KEY.DOWN;
				break;
		case KEYCODE_DPAD_LEFT:
				retKey = BX_KEY.LEFT;
				break;
		case KEYCODE_DPAD_RIGHT:
				retKey = BX_KEY.RIGHT;
				break;
		case KEYCODE_DPAD_CENTER:
		case KEYCODE_DPAD_ENTER:
				retKey = BX_KEY.ENTER;
				break;
		case KEYCODE_BUTTON_THUMBL:
				retKey = BX_KEY.LEFT_STICK;
				break;
		case KEYCODE_BUTTON_THUMBR:
				retKey = BX_KEY.RIGHT_STICK;
				break;
		default:
				retKey = BX_KEY.NULL;
				break;

		}
		return retKey;
	}

	/// <summary>
	/// Values are stored as passed, with no deadzone or clamping. BXPlayer therefore treats the
	/// stick as centred only when both components are exactly 0.
	/// </summary>
	public void setLeftAxis(float x, float y)
	{
		_leftAxis.x = x;
		_leftAxis.y = y;
	}

	/// <summary>
	/// Returns a copy, since Vector2 is a struct, so changing the result does not alter the stored
	/// axis.
	/// </summary>
	public Vector2 getLeftAxis()
	{
		return _leftAxis;
	}
}
