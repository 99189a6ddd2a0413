/*
 * Plays a named, non-looping skeleton animation, then destroys its GameObject 0.8 seconds later,
 * whatever the clip's length.
 */
using UnityEngine;

public class MapKuaiZhaHui : MonoBehaviour
{
	private SkeletonAnimation skeletonAnimation;

	private void Start()
	{
	}

	public void des()
	{
		Object.Destroy(base.gameObject);
	}

	public void play(string name)
	{
		skeletonAnimation = GetComponent<SkeletonAnimation>();
		skeletonAnimation.state.SetAnimation(0, name, false);
		Invoke("des", 0.8f);
	}
}
