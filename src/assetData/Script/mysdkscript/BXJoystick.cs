/*
 * Static facade that forwards every query to the single BXJoystickManage instance, taking a player
 * index and returning the manager's answer unchanged. initSdk must run first so that the manager
 * has its player array. Before that, button and UI queries return false, stick axes return zero
 * and getPlayerById returns null.
 */
using UnityEngine;

public class BXJoystick
{
    /// <summary>
    /// Player indices passed as playerId. They index the manager's player array, so PLAYER_2 is
    /// only valid when initSdk was given at least 2.
    /// </summary>
    public const int PLAYER_1 = 0;
    public const int PLAYER_2 = 1;

    public static void initSdk(int playerNum)
    {
        BXJoystickManage.Instance.Init(playerNum);
    }

    #region
    /// <summary>
    /// The four UI direction queries read flags that updateUIAxis sets from left-stick tilt, not
    /// from D-pad presses.
    /// </summary>
    public static bool isUIKeyUp(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiUp(playerId))
        {
            return true;
        }
        return false;
    }
    public static bool isUIKeyDown(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiDown(playerId))
        {
            return true;
        }
        return false;
    }
    public static bool isUIKeyRight(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiRight(playerId))
        {
            return true;
        }
        return false;
    }
    public static bool isUIKeyLeft(int playerId)
    {
        if (BXJoystickManage.Instance.GetLeftAxisUiLeft(playerId))
        {
            return true;
        }
        return false;
    }
    #endregion

    /// <summary>
    /// Queries the manager twice and logs when the first answer is true. Neither query changes
    /// state, so both give the same answer.
    /// </summary>
    public static bool GetButtonDown(BXjoystickKey.BX_KEY key, int playerId)
    {
        if (BXJoystickManage.Instance.GetButtonDown(key, playerId))
        {
            Debug.Log("我一直是TRUE啊 GetButtonDown");
        }
        return BXJoystickManage.Instance.GetButtonDown(key, playerId);
    }

    public static bool GetButtonUp(BXjoystickKey.BX_KEY key, int playerId)
    {
        if (BXJoystickManage.Instance.GetButtonUp(key, playerId))
        {
            Debug.Log("我一直是TRUE啊 GetButtonUp");
        }
        return BXJoystickManage.Instance.GetButtonUp(key, playerId);
    }
    
    public static bool GetButton(BXjoystickKey.BX_KEY key, int playerId)
    {
        return BXJoystickManage.Instance.GetButton(key, playerId);
    }

    public static Vector2 GetLeftStickAxis(int playerId)
    {
        return BXJoystickManage.Instance.GetLeftStickAxis(playerId);
    }
    
    public static Vector2 GetRightStickAxis(int playerId)
    {
        return BXJoystickManage.Instance.GetRightStickAxis(playerId);
    }

    public static BXPlayer getPlayerById(int playerId)
    {
        return BXJoystickManage.Instance.getPlayerById(playerId);
    }

    public static void updateUIAxis()
    {
        BXJoystickManage.Instance.updateUIAxis();
    }
    
    public static void releaseKeyUp()
    {
        BXJoystickManage.Instance.releaseKeyUp();
    }
    
}
