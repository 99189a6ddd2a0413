// Stand-in for the Spine runtime's AnimationState, TrackEntry and Event: tracks advance in time and raise an animation's end events (each loop when looping).
using System;
using System.Collections.Generic;

namespace Spine
{
	public class TrackEntry
	{
		public string AnimationName;
		public bool Loop;
		public float Time;
		internal float duration;
		internal string[] events = new string[0];
	}

	public class Event
	{
		public string String;
	}

	public class EventTriggeredArgs : EventArgs
	{
		public Event Event { get; private set; }
		public EventTriggeredArgs(Event e) { Event = e; }
	}

	public class AnimationState
	{
		internal static readonly Dictionary<string, TrackEntry> data = new Dictionary<string, TrackEntry>();
		readonly Dictionary<int, TrackEntry> tracks = new Dictionary<int, TrackEntry>();

		public event EventHandler<EventTriggeredArgs> Event;

		public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
		{
			TrackEntry entry = new TrackEntry { AnimationName = animationName, Loop = loop };
			TrackEntry known;
			// An unknown name gives a track of zero length with no events here, unlike
			// spine-csharp, which throws ArgumentException for an animation it cannot find.
			if (data.TryGetValue(animationName, out known))
			{
				entry.duration = known.duration;
				entry.events = known.events;
			}
			tracks[trackIndex] = entry;
			return entry;
		}

		public TrackEntry GetCurrent(int trackIndex)
		{
			TrackEntry entry;
			return tracks.TryGetValue(trackIndex, out entry) ? entry : null;
		}

		public void Update(float delta)
		{
			List<string> fired = new List<string>();
			foreach (TrackEntry entry in new List<TrackEntry>(tracks.Values))
			{
				float last = entry.Time, length = entry.duration;
				entry.Time += delta;
				int ends = entry.Loop && length > 0 ? (int)(entry.Time / length) - (int)(last / length) : last <= length && entry.Time > length ? 1 : 0;
				for (int i = 0; i < ends; i++) fired.AddRange(entry.events);
			}
			foreach (string name in fired)
				if (Event != null) Event(this, new EventTriggeredArgs(new Spine.Event { String = name }));
		}
	}
}
