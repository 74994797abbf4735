/*
 * Adapts the shared FingerGestures drag and swipe events to per-object virtual hooks. A drag is
 * claimed only if its start position passes CheckPick. The finger index is then remembered, so
 * move and end events from other fingers are ignored. Ending the drag clears the index. Swipes are
 * filtered by start position the same way but track no finger. InitEvents and CleanEvents must
 * stay paired, or the static events keep calling this component.
 */
using UnityEngine;

/**
 * 拖拽事件封装
 **/



public class EgoDragInput : EgoInput {
	/// <summary>
	/// −1 marks that no finger is being tracked.
	/// </summary>
	int dragFingerIndex = -1;
	protected override void InitEvents(){
		base.InitEvents();
		FingerGestures.OnFingerDragBegin += FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove += FingerGestures_OnFingerDragMove; 
		FingerGestures.OnFingerDragEnd += FingerGestures_OnFingerDragEnd;
		FingerGestures.OnFingerSwipe += FingerGestures_OnFingerSwipe;
	}
	
	protected override void CleanEvents(){
		base.CleanEvents();
		FingerGestures.OnFingerDragBegin -= FingerGestures_OnFingerDragBegin;
		FingerGestures.OnFingerDragMove -= FingerGestures_OnFingerDragMove; 
		FingerGestures.OnFingerDragEnd -= FingerGestures_OnFingerDragEnd;
		FingerGestures.OnFingerSwipe -= FingerGestures_OnFingerSwipe;
	}
	
	private void FingerGestures_OnFingerDragBegin (int fingerIndex, Vector2 fingerPos, Vector2 startPos){
		// Tested at startPos, where the finger first touched, not the current position.
		if (CheckPick(startPos)){
			dragFingerIndex =  fingerIndex;
			OnEgoDragBegin(fingerPos,startPos);
		}
	}
	
	void FingerGestures_OnFingerDragMove (int fingerIndex, Vector2 fingerPos, Vector2 delta){
		if(fingerIndex == dragFingerIndex){
			OnEgoDragMove(fingerPos,delta);
		}
	}
	
	void FingerGestures_OnFingerDragEnd (int fingerIndex, Vector2 fingerPos){
		if(fingerIndex == dragFingerIndex){
			// Cleared before the hook runs, so later events from that finger are ignored even if
			// the hook starts a new action.
			dragFingerIndex = -1;
			OnEgoDragEnd(fingerPos);
		}
	}
	private void FingerGestures_OnFingerSwipe(int fingerIndex, Vector2 startPos,FingerGestures.SwipeDirection direction, float velocity){
		if (CheckPick(startPos)){
			OnEgoSwipe(startPos,direction, velocity);
		}
	}
	
	protected virtual void OnEgoDragBegin(Vector2 fingerPos,Vector2 startPos){}
	
	protected virtual void OnEgoDragMove(Vector2 fingerPos,Vector2 delta){}
	
	protected virtual void OnEgoDragEnd(Vector2 fingerPos){}
	
	protected virtual void OnEgoSwipe(Vector2 fingerPos,FingerGestures.SwipeDirection direction, float velocity){}
}
