/*
 * Blinks obj repeatedly: it is shown for 0.8 seconds, then hidden for 0.2 seconds.
 */
using UnityEngine;

public class LogoStrkey : MonoBehaviour
{
	private float timeCount;

	public GameObject obj;

	private bool isActive;

	private void Start()
	{
		isActive = true;
		obj.SetActive(true);
	}

	private void Update()
	{
		timeCount += Time.deltaTime;
		if (isActive)
		{
			if (timeCount >= 0.8)
			{
				// Resetting to zero drops any frame overshoot, so each phase can run slightly
				// long.
				timeCount = 0f;
				isActive = false;
				obj.SetActive(false);
			}
		}
		else if (timeCount >= 0.2)
		{
			timeCount = 0f;
			isActive = true;
			obj.SetActive(true);
		}
	}
}
