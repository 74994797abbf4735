/*
 * Tweens a float between from and to into curValue for subclasses.
 */
using UnityEngine;

public class TweenValue : UITweener
{
	public float from;
	public float to;

	protected float curValue;
	
	protected override void OnUpdate (float factor, bool isFinished) {
		curValue = from*(1-factor) + to*factor;
	}
}
