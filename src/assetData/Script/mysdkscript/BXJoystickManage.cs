/*
 * Lazily created singleton that owns one BXPlayer per player slot and routes per-player queries to
 * it by index. Init builds the array and caps the count at four. Every per-player getter first
 * bounds-checks the index and returns a neutral value (false, Vector2.zero or null) when the array
 * is missing or the index is out of range, so queries before Init return those values.
 * updateUIAxis and releaseKeyUp fan out to every player: the first turns left-stick tilt into UI
 * direction flags, and the second clears key-up flags and those direction flags.
 */
using UnityEngine;

public class BXJoystickManage
{
    public const int DEVICE_ID_0 = 0;
    public const int DEVICE_ID_1 = 1;
    public const int DEVICE_ID_2 = 2;
    public const int DEVICE_ID_3 = 3;

    private const int PLAYER_MAX = 4;
    /// <summary>
    /// Created on first access to Instance and never replaced. Init can be called again to rebuild
    /// the player array.
    /// </summary>
    private static BXJoystickManage _instance;
    private int _playerMax;
    private BXPlayer[] curJoyPlayers;

    private BXJoystickManage()
    {

    }


    public static BXJoystickManage Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new BXJoystickManage();
            }
            return _instance;
        }
    }

    public void Init(int playerNum)
    {
        // Example: Init(6) builds 4 players with ids 0–3, and Init(0) builds an empty array so
        // every id is rejected. A negative count makes the array allocation throw.
        if (playerNum > PLAYER_MAX)
        {
            playerNum = PLAYER_MAX;
        }
        _playerMax = playerNum;
        // Re-running Init discards the old players and all their pressed-key state.
        curJoyPlayers = null;
        curJoyPlayers = new BXPlayer[playerNum];
        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            curJoyPlayers[i] = new BXPlayer();
        }
    }

    public BXPlayer GetPlayer(int playerId)
    {
        if (curJoyPlayers == null)
        {
            return null;
        }
        // Turns a bad id into null, which each caller maps to false or Vector2.zero.
        if (playerId < 0 || playerId >= curJoyPlayers.Length)
        {
            return null;
        }
        BXPlayer player = curJoyPlayers[playerId];
        return player;
    }

    /**
	 * 按住按键
	 * "BXjoystickKey.BX_KEY" 查看按键取值
	 * "playerId" 控制用户
	 **/
    public bool GetButton(BXjoystickKey.BX_KEY key, int playerId)
    {
        // Inside BXPlayer, GetButton reads the same held flag as GetButtonDown, so the two return
        // the same value.
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButton(key);
    }

    public bool GetButtonDown(BXjoystickKey.BX_KEY key, int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonDown(key);
    }

    public bool GetButtonUp(BXjoystickKey.BX_KEY key, int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.GetButtonUp(key);
    }

    public Vector2 GetLeftStickAxis(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetLeftStickAxis();
    }

    public Vector2 GetRightStickAxis(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return Vector2.zero;
        }
        return player.GetRightStickAxis();
    }

    /**
	 * 获取UI操控键UP是否按下
	 * "playerId" 控制用户
	 */
    public bool GetLeftAxisUiUp(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiUp();
    }
    /**
	 * 获取UI操控键DOWN是否按下
	 * "playerId" 控制用户
	 */
    public bool GetLeftAxisUiDown(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiDown();
    }
    /**
	 * 获取UI操控键Left是否按下
	 * "playerId" 控制用户
	 */
    public bool GetLeftAxisUiLeft(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiLeft();
    }
    /**
	 * 获取UI操控键Right是否按下
	 * "playerId" 控制用户
	 */
    public bool GetLeftAxisUiRight(int playerId)
    {
        BXPlayer player = GetPlayer(playerId);
        if (player == null)
        {
            return false;
        }
        return player.isLeftAxisUiRight();
    }

    /// <summary>
    /// Each call subtracts Time.deltaTime from each player's UI delay, so calling it more than once
    /// a frame shortens the 0.3 s interval between repeated directions.
    /// </summary>
    public void updateUIAxis()
    {
        if (curJoyPlayers == null)
        {
            return;
        }
        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            BXPlayer player = curJoyPlayers[i];
            if (player == null)
            {
                continue;
            }
            player.updateUIAxis();
        }
    }


    /// <summary>
    /// Same checks and result as GetPlayer.
    /// </summary>
    public BXPlayer getPlayerById(int playerId)
    {
        if (curJoyPlayers == null)
        {
            return null;
        }
        if (playerId < 0 || playerId >= curJoyPlayers.Length)
        {
            return null;
        }
        return curJoyPlayers[playerId];
    }

    /**
	 * 释放按键抬起产生的bool
	 * 说明: 按键事件过来是touch，还是xboxbutton不知道，所以需要Unity判断一下，
	 * 用bool值表示一个按键抬起事件，但Unity不会自动释放bool值，需要手动释放
	 * isGetKeyUp == true，isKeyDown = false，没有对isGetKeyUp == true 进行释放
	 * 就会变成 GetKeyUp == true && GetKeyDown == true
	 */
    public void releaseKeyUp()
    {
        // Clears the key-up flags and UI direction flags of every player. Held (down) flags
        // survive, so GetButton keeps reporting a key until its KeyUp arrives.
        if (curJoyPlayers == null)
        {
            return;
        }
        for (int i = 0; i < curJoyPlayers.Length; i++)
        {
            if (curJoyPlayers[i] == null)
            {
                continue;
            }
            curJoyPlayers[i].releaseKeyUp();
        }
    }


}
