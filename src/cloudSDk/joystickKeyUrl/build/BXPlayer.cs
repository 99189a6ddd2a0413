/*
 * Holds one player's input: a BXjoystickKey for button flags and left-stick values, plus four UI
 * direction flags derived from the stick. Platform events enter through onKeyDown, onKeyUp and
 * onGenericMotionEvent. Per-frame updateUIAxis turns stick tilt into at most one direction flag
 * and keeps it for 0.3 seconds. releaseKeyUp clears the key-up flags and the direction flags.
 */
using UnityEngine;

public class BXPlayer {

	/*是否触摸过*/
	private bool _isGamePad;
	
	private BXjoystickKey _joystick;
	
	/// <summary>
	/// Seconds a UI direction flag stays set, and so the repeat interval while the stick is held.
	/// </summary>
	private const float UI_AXIS_DELAYTIME = 0.3f;
	
	private bool _isBeganLeftAxisDelay;
	
	private float _uiLeftAxisDelayTime;
	
	private bool _isLeftAxisUiUP;
	private bool _isLeftAxisUiDown;
	private bool _isLeftAxisUiLeft;
	private bool _isLeftAxisUiRight;
	
	public BXPlayer()
	{
		_joystick = new BXjoystickKey();
		_isBeganLeftAxisDelay = false;
	}

	public bool IsGamePad {
		get {
			return _isGamePad;
		}
		set {
			_isGamePad = value;
		}
	}

	/**
	 * key按下
	 * key类型 "BXjoystickKey.BX_KEY"
	 */
	public bool GetButtonDown(BXjoystickKey.BX_KEY key)
	{
		return _joystick.isKeyDown(key);
	}
	
	/**
	 * key抬起
	 * key类型 "BXjoystickKey.BX_KEY"
	 */
	public bool GetButtonUp(BXjoystickKey.BX_KEY key)
	{
		return _joystick.isKeyUp(key);
	}
	
	/**
	 * 按住
	 * key类型 "BXjoystickKey.BX_KEY"
	 */
	public bool GetButton(BXjoystickKey.BX_KEY key)
	{
		// Held state is the down flag, which stays true from keyDown until the matching KeyUp.
		return GetButtonDown(key);
	}
	
	/**
	 * 获取左侧摇杆xy轴
	 */
	public Vector2 GetLeftStickAxis()
	{
		return _joystick.getLeftAxis();
	}
	
	/**
	 * 获取右侧摇杆xy轴		暂时没处理，全返回(0,0),表示不动
	 */
	public Vector2 GetRightStickAxis()
	{
		return Vector2.zero;
	}
	
	//点击按钮
	public void onKeyDown(int keyCode)
	{
		_joystick.keyDown(keyCode);
	}
	
	/**
	 * 按键抬起
	 * 说明： 各种按键抬起均在这里处理，点击按钮抬起，与摇杆归0，也通知到这里
	 */
	public void onKeyUp(int keyCode)
	{
		_joystick.KeyUp(keyCode);
	}
	
	//摇杆事件
	public void onGenericMotionEvent(float leftAxisX, float leftAxisY)
	{
		_joystick.setLeftAxis(leftAxisX, leftAxisY);
	}
	
	/**
	 * 释放按键抬起
	 */
	public void releaseKeyUp()
	{
		_joystick.releaseKeyUp();
		resetAxisUIKey();
	}

	/*
	 *做延迟调用, 供切换UI界面使用
	 * 注: 与"手柄移动事件onGenericMotionEvent"共用
	 */
	public void updateUIAxis()
	{
		updateLeftUIAxis();
	}

	private void updateLeftUIAxis()
	{
		Vector2 axis = GetLeftStickAxis();
		// While a delay runs, flags are left alone. The delay ends early as soon as the stick is
		// at exactly (0,0), which resets the flags, and the next call with tilt starts a fresh 0.3
		// s pulse.
		if (_isBeganLeftAxisDelay)
		{
			_uiLeftAxisDelayTime -= Time.deltaTime;
			if (_uiLeftAxisDelayTime <= 0 || (axis.x == 0 && axis.y == 0))
			{
				_isBeganLeftAxisDelay = false;
				_uiLeftAxisDelayTime = 0;
				resetAxisUIKey();
			}
			return;
		}
		else
		{
			if (axis == Vector2.zero)
			{
				_isBeganLeftAxisDelay = false;
				return;
			}
			else
			{
				_uiLeftAxisDelayTime = UI_AXIS_DELAYTIME;
				_isBeganLeftAxisDelay = true;

				// The dominant axis picks the direction, and ties go horizontal. Example:
				// (0.2,-0.8) sets Up, (0.5,0.5) sets Right, (-0.7,0.1) sets Left and (0,0.4) sets
				// Down.
				float tmpLeftAxisX = Mathf.Abs(axis.x);
				float tmpLeftAxisY = Mathf.Abs(axis.y);
				if (axis.y < 0)
				{
					//axis.y < 0表示向上操控
					if (tmpLeftAxisX < tmpLeftAxisY)
					{
						_isLeftAxisUiUP = true;
						return;
					}
				}
				else
				{
					//axis.y > 0表示向下操控
					if (tmpLeftAxisX < tmpLeftAxisY)
					{
						_isLeftAxisUiDown = true;
						return;
					}
				}

				if (axis.x > 0)
				{
					//axis.x > 0 表示右 操控
					_isLeftAxisUiRight = true;
				}
				else
				{
					//axis.x < 0 表示左 操控
					_isLeftAxisUiLeft = true;
				}
			}
		}
	}
	
	/**
	 * 获取UI操控键UP是否按下
	 */
	public bool isLeftAxisUiUp()
	{
		return _isLeftAxisUiUP;
	}
	
	public bool isLeftAxisUiDown()
	{
		return _isLeftAxisUiDown;
	}
	
	public bool isLeftAxisUiLeft()
	{
		return _isLeftAxisUiLeft;
	}
	
	public bool isLeftAxisUiRight()
	{
		return _isLeftAxisUiRight;
	}
	
	public void resetAxisUIKey()
	{
		_isLeftAxisUiUP = false;
		_isLeftAxisUiDown = false;
		_isLeftAxisUiLeft = false;
		_isLeftAxisUiRight = false;
	}
}
