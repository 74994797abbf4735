// Stand-in for the Spine runtime: a skeleton's alpha and the animation events, which the host raises
// since nothing animates here.
using System;
using UnityEngine;

public class SkeletonAnimation : MonoBehaviour
{
    public Spine.AnimationState state = new Spine.AnimationState();
    public Spine.Skeleton skeleton = new Spine.Skeleton();
}

public class SpineEventAttribute : Attribute { public string dataField; }

namespace Spine
{
    public class AnimationState { public Action<AnimationState, int, Event> Event; }
    public class Skeleton { public float A = 1; }
    public class EventData { public string Name; public EventData(string name) { Name = name; } }
    public class Event { public EventData Data; public Event(EventData data) { Data = data; } }
}
