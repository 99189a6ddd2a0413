/*
 * Bridges input between a native host and BXJoystick players. Start hands the player count from
 * getPlayerNum to BXJoystick.initSdk, Update calls BXJoystick.updateUIAxis each frame, and
 * LateUpdate calls BXJoystick.releaseKeyUp, which Unity runs after every Update of that frame.
 * Each Receive method takes a semicolon-separated string, parses it into numbers, looks the player
 * up by id and hands it the axis or key event. GoExit asks the current Android activity to run
 * showExit.
 */
using UnityEngine;

public class BXJoystickBinding : MonoBehaviour
{
    private bool player1Axis = false;

    // 按键信息
    private string strUpPcode = string.Empty;
    private string strUpPid = string.Empty;
    private string strUpTid = string.Empty;

    private string strDownPcode = string.Empty;
    private string strDownPid = string.Empty;
    private string strDownTid = string.Empty;

    private string strGenericMotionX = string.Empty;
    private string strGenericMotionY = string.Empty;
    private string strGenericMotionId = string.Empty;
    private string playerNumStr = string.Empty;

    /// <summary>
    /// Separator used by all three Receive methods; messages are split on ';' only.
    /// </summary>
    private static char[] _SPLIT_NAME = new char[] { ';' };
    void Start()
    {
        BXJoystick.initSdk(getPlayerNum());
    }

    void Update()
    {
        BXJoystick.updateUIAxis();
    }

    void LateUpdate()
    {
        BXJoystick.releaseKeyUp();
    }

    private int getPlayerNum()
    {
        // The editor returns this 2 without touching any Java class.
        int playerNum = 2;

        if (Application.isEditor)
        {
            return playerNum;
        }

        // On a device the count comes from the static Java method playerNum on the current
        // activity's class, called with an empty string.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        playerNum = jo.CallStatic<int>("playerNum", string.Empty);

        return playerNum;
    }

    // 移动摇杆值传递
    // 只执行设置数值，均不可触发按键
    private void ReceiveAnyAxis(string msg)
    {
        // Expects x;y;playerId, so "0.5;-1;1" gives x 0.5, y -1 and player 1. Fewer than three
        // fields throws IndexOutOfRangeException, and float.Parse reads the current culture's
        // decimal separator.
        string[] arrSplit = msg.Split(_SPLIT_NAME);
        strGenericMotionX = arrSplit[0];
        strGenericMotionY = arrSplit[1];
        strGenericMotionId = arrSplit[2];

        int playerId = int.Parse(strGenericMotionId);
        var x = float.Parse(strGenericMotionX);
        var y = float.Parse(strGenericMotionY);

        arrSplit = null;

        BXPlayer player = BXJoystick.getPlayerById(playerId);
        // Events for an unknown player id are dropped with no error.
        if (player == null)
        {
            return;
        }
        //执行设置数值
        player.onGenericMotionEvent(x, y);
    }

    // 按键抬起
    private void ReceiveAnyUpKey(string msg)
    {
        // Fields are keyCode;playerId;deviceId, so "96;1;3" is key 96 released by player 1 from
        // device 3.
        string[] arrSplit = msg.Split(_SPLIT_NAME);

        strUpPcode = arrSplit[0];
        strUpPid = arrSplit[1];
        strUpTid = arrSplit[2];
        bool isGamePad = false;
        int deviceId = int.Parse(strUpTid);
        // Only a device id equal to BXJoystickManage.DEVICE_ID_0 marks a gamepad; any other id
        // clears the flag.
        if (deviceId == BXJoystickManage.DEVICE_ID_0)
        {
            isGamePad = true;
        }
        int playerId = int.Parse(strUpPid);
        int keyCode = int.Parse(strUpPcode);
        arrSplit = null;

        BXPlayer player = BXJoystick.getPlayerById(playerId);
        if (player == null)
        {
            return;
        }
        // Set before onKeyUp so the handler sees the device type of this event.
        player.IsGamePad = isGamePad;
        //执行设置按键抬起
        player.onKeyUp(keyCode);
    }

    // 按键按下
    private void ReceiveAnyDownKey(string msg)
    {
        // Same layout and parsing as ReceiveAnyUpKey, ending in onKeyDown instead.
        string[] arrSplit = msg.Split(_SPLIT_NAME);
        strDownPcode = arrSplit[0];
        strDownPid = arrSplit[1];
        strDownTid = arrSplit[2];
        bool isGamePad = false;
        int deviceId = int.Parse(strDownTid);
        if (deviceId == BXJoystickManage.DEVICE_ID_0)
        {
            isGamePad = true;
        }

        int playerId = int.Parse(strDownPid);
        int keyCode = int.Parse(strDownPcode);
        arrSplit = null;

        BXPlayer player = BXJoystick.getPlayerById(playerId);
        if (player == null)
        {
            return;
        }
        player.IsGamePad = isGamePad;
        //执行设置按键按下
        player.onKeyDown(keyCode);
    }

    public static void GoExit(string msg)
    {
        // msg is ignored; the static Java method showExit is called on the activity's class with
        // an empty string.
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"); ;
        jo.CallStatic("showExit", string.Empty);
    }
}
