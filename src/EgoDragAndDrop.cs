/*
 * Turns a drag on this object into a drag-and-drop. On begin it claims a single shared drag slot
 * and picks what follows the finger: either this object or a fresh clone of it. It then turns off
 * that object's collider. Each move repositions it and reports the object under the finger. The
 * end destroys any clone, reports the drop target, re-enables the collider and frees the slot.
 * Subclasses react through DragBegin, DragMove and DragEnd.
 */
using UnityEngine;

/**
 * 拖拽操作
 **/

public class EgoDragAndDrop : EgoDragInput
{
	/// <summary>
	/// Shared by every instance, so only one drag runs at a time; the object that began it is the
	/// only one that handles the later move and end events.
	/// </summary>
	public static GameObject currentDrag = null;
	public bool  cloneOnDrag;
	
	Transform  mTransform;        // Cached transform
	
	protected override void OnEgoDragBegin(Vector2 fingerPos,Vector2 startPos){
		base.OnEgoDragBegin(fingerPos,startPos);
		// A second drag is ignored while one is active, though the base begin hook has already
		// run.
		if (currentDrag!=null) return;
		currentDrag = gameObject;
		if(cloneOnDrag){
			GameObject clone = EgoTool.Instance(gameObject,gameObject.transform.parent);
			mTransform = clone.transform;
			mTransform.position = GetWorldPos(fingerPos);
			EgoDragAndDrop cloneScript = clone.GetComponent<EgoDragAndDrop>();
			// The clone's gesture subscriptions, tap handling and collider are turned off, so it
			// only follows the finger.
			cloneScript.CleanEvents();
			cloneScript.tap = false;
			cloneScript.tapDown = false;
			cloneScript.tapUp = false;
			cloneScript.SetColliderEnable(false);
		}else{
			mTransform = transform;
		}
		// Acts on mTransform, so when cloning it targets the clone and the original's collider
		// keeps its state.
		SetColliderEnable(false);
		DragBegin(mTransform.gameObject);
	}
	
	protected override void OnEgoDragMove(Vector2 fingerPos,Vector2 delta){
		base.OnEgoDragMove(fingerPos,delta);
		if (currentDrag != gameObject) return;
		mTransform.position = GetWorldPos(fingerPos);
		DragMove(mTransform.gameObject,GetPickByFinger(fingerPos));
	}
	
	protected override void OnEgoDragEnd(Vector2 fingerPos){
		base.OnEgoDragEnd(fingerPos);
		if (currentDrag != gameObject) return;
		// Destroy takes effect at the end of the frame, so DragEnd below still gets a live clone.
		if(cloneOnDrag)Destroy(mTransform.gameObject);
		DragEnd(mTransform.gameObject,GetPickByFinger(fingerPos));
		SetColliderEnable(true);
		
		currentDrag = null;
	}
	
	void SetColliderEnable(bool enable){
		if (mTransform == null) mTransform = transform;
		if(is2D){
			if(mTransform.GetComponent<Collider2D>()!=null)mTransform.GetComponent<Collider2D>().enabled = enable;
		}else{
			if(mTransform.GetComponent<Collider>()!=null)mTransform.GetComponent<Collider>().enabled = enable;
		}
	}
	
	//继承事件版
	protected virtual void DragBegin(GameObject from){}
	protected virtual void DragMove(GameObject from,GameObject to){}
	protected virtual void DragEnd(GameObject from,GameObject to){}
	
}
