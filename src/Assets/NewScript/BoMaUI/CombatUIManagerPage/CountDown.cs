/*
 * Counts a label down each frame by the frame time, showing the seconds left rounded up, or as
 * m:ss (90.2 left shows 1:31); startCountDown starts it, timeStop freezes it, and reaching zero
 * ends it.
 */
using UnityEngine;

public class CountDown : MonoBehaviour {

	//倒计时显示
	public UILabel timeLabel;

	private float _timeLeft;

	private bool _isRun = false;

	//true: 分:秒 显示
	private bool _isMinute = false;

	void Update () {
		if(!_isRun){
			return;
		}
		_timeLeft -= Time.deltaTime;
		if(_timeLeft <= 0){
			_timeLeft = 0;
			_isRun = false;
		}
		showTime();
	}

	public void startCountDown(int _seconds, bool _minute = false){
		_timeLeft = _seconds;
		_isMinute = _minute;
		_isRun = true;
		showTime();
	}

	public void timeStop(){
		_isRun = false;
	}

	private void showTime(){
		int _num = Mathf.CeilToInt(_timeLeft);
		if(_isMinute){
			timeLabel.text = (_num / 60) + ":" + (_num % 60).ToString("00");
		}else{
			timeLabel.text = _num.ToString();
		}
	}
}
