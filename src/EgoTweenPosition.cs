/*
 * Moves the local position between two points, advancing a 0–1 step each fixed update by elapsed
 * time divided by duration. When the step reaches 1 the style decides what follows: Once pauses,
 * Loop restarts from startPos, PingPong reverses the leg. fromPos and toPos hold the current leg
 * and are seeded in Awake.
 */
using System;

using UnityEngine;

public class EgoTweenPosition : MonoBehaviour{
	public enum PlayStyle{
		Once,
		Loop,
		PingPong,
	}
	public PlayStyle style;
	public Vector3 startPos,targetPos;
	public bool randomStepAtStart;
	public float duration = 1;
	private float currentStep;
	
	Vector3 fromPos,toPos;
	public bool isPause;
	public float amountPerDelta { 
		get
		{
			if (mDuration != duration) 
			{ mDuration = duration; mAmountPerDelta = Mathf.Abs((duration > 0f) ? 1f / duration : 1000f); }
			return mAmountPerDelta;
		}
	}
	private float mAmountPerDelta = 1000f;
	private float mDuration;
	private int finishTime;
	
	
	void Awake(){
		fromPos = startPos;
		toPos = targetPos;
	}
	
	void Start(){
		
		if(randomStepAtStart){
			// A random phase, shown at once, so several copies do not move in step.
			currentStep = UnityEngine.Random.Range(0,1.0f);
			UpdatePos();
		}
		
		Play();
	}
	void FixedUpdate(){
		if(isPause||!enabled)return;
		
		// Inside FixedUpdate, Time.deltaTime returns the fixed timestep.
		currentStep += amountPerDelta * Time.deltaTime;
		UpdatePos();
		
	}
	void UpdatePos(){
		transform.localPosition = Vector3.Lerp(fromPos,toPos,currentStep);
		// The step may pass 1 slightly; Vector3.Lerp clamps it, so the end point is hit exactly.
		if(currentStep>=1)OnceFinish();
	}
	void OnceFinish(){
		if(style.Equals(PlayStyle.Once)){
			Pause();
		}else if(style.Equals(PlayStyle.Loop)){
			fromPos = startPos;
			toPos = targetPos;
			Reset();
			Play();
		}else if(style.Equals(PlayStyle.PingPong)){
			// Even counts run target→start, odd counts start→target; the first finish (count 0)
			// sends it back from target to start.
			fromPos = finishTime%2==0?targetPos:startPos;
			toPos = finishTime%2==0?startPos:targetPos;
			finishTime ++;
			Reset();
			Play();
		}
	}
	
	void Play(){
		isPause = false;
	}
	void Pause(){
		isPause = true;
	}
	void Reset(){
		currentStep = 0;
	}
}
