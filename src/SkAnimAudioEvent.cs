/*
 * Plays audio clips on Spine animation events by matching event names. The handler is attached in
 * OnStart and on each later enable, and removed on disable, so each enable leaves exactly one
 * subscription.
 */
using System;
using UnityEngine;

[RequireComponent(typeof(SkeletonAnimation))]
public class SkAnimAudioEvent : BaseObject
{
    public SkEventParam[] events;

    private SkeletonAnimation skAnim;

    protected override void OnAwake()
    {
        base.OnAwake();
        skAnim = GetComponent<SkeletonAnimation>();
    }

    protected override void OnStart()
    {
        base.OnStart();
        AddEvent();
    }

    void AddEvent()
    {
        skAnim.state.Event += HandleEvent;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
        // The first enable happens before OnStart, which subscribes itself; skipping it here
        // avoids a double subscription.
        if (isStarted)
        {
            AddEvent();
        }
    }

    protected override void OnDisable()
    {
        base.OnDisable();
        skAnim.state.Event -= HandleEvent;
    }

    void HandleEvent(Spine.AnimationState state, int trackIndex, Spine.Event e)
    {
        // The loop does not stop at a match, so every entry with the same event name plays its
        // clip.
        foreach (SkEventParam evt in events)
        {
            if (evt.eventName.Equals(e.Data.Name))
            {
                EgoTool.PlayAudio(evt.audio, evt.volume);
            }
        }
    }
}

/// <summary>
/// Pairs one Spine event name with a clip and a volume.
/// </summary>
[Serializable]
public class SkEventParam
{
    /// <summary>
    /// Lets the editor pick the event name from the skeleton in the skAnim field.
    /// </summary>
    [SpineEvent(dataField = "skAnim")]
    public string eventName;
    public AudioClip audio;
    [Range(0, 1)]
    public float volume = 1;
}
