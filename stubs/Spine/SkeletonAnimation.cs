// Stand-in for spine-unity's SkeletonAnimation: plays named animations whose data (length, events at the end) the start program gives, the art being missing.
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
	public bool loop;
	public Spine.AnimationState state = new Spine.AnimationState();

	public string AnimationName
	{
		get { Spine.TrackEntry entry = state.GetCurrent(0); return entry == null ? null : entry.AnimationName; }
	}

	public static void SetAnimationData(string animation, float length, params string[] eventsAtEnd)
	{
		Spine.AnimationState.data[animation] = new Spine.TrackEntry { AnimationName = animation, duration = length, events = eventsAtEnd };
	}

	void Update()
	{
		state.Update(Time.deltaTime);
	}
}
