/*
 * On start, waits the baoZhaTime of the player at _playerId, then calls baoZhas with this object
 * if DestroyZhanDanByIndex(index) returns true.
 */
using UnityEngine;

public class ZhaDanTime : MonoBehaviour
{
	public int index = 0;
	public int _playerId = 0;

	void Start()
	{
		Player p = SceneManager.GetInstance()._player[_playerId].GetComponent<Player>();
		Invoke("BaoZha", p.baoZhaTime);
	}

	void BaoZha()
	{
		if(SceneManager.GetInstance().DestroyZhanDanByIndex(index))
		{
			SceneManager.GetInstance().baoZhas(gameObject);
		}
	}
}
