/*
 * Plays a named animation on this object's skeleton, then destroys the object 0.5 s later whether
 * or not a skeleton was found. The name is ZhongXin when p.flg is 1, WeiBa when it is 2, and
 * ShenTi otherwise; the last two take the suffix at p.index.
 */
using UnityEngine;

public class BaoZhaTime : MonoBehaviour
{
	public int _playerId = 0;
	string[] _fangXiang = {"", "Xia", "Shang", "You", "Zuo"};

	public void StartBaoZha(Postion p)
	{
		SkeletonAnimation skeletonAnimation = GetComponent<SkeletonAnimation>();
		if(skeletonAnimation != null)
		{
			string name = "ZhongXin";
			if(p.flg == 2)
			{
				name = "WeiBa" + _fangXiang[p.index];
			}
			else if(p.flg != 1)
			{
				name = "ShenTi" + _fangXiang[p.index];
			}
			skeletonAnimation.state.SetAnimation(0, name, false);
		}
		Invoke("DestroyThis", 0.5f);
	}

	void DestroyThis()
	{
		Destroy(gameObject);
	}
}
