/*
 * Base for drags confined to a 2D box. RefreshRestric copies the BoxCollider2D's world bounds into
 * restricRect. That rect is then used to turn positions into 0–1 ratios or clamp them inside the
 * box. It needs the collider fetched in OnStart first, and must run again whenever the collider
 * moves or resizes.
 */
using UnityEngine;

/**
 * 拖拽影响区域
 */

[RequireComponent(typeof(BoxCollider2D))]
public class EgoDragArea : EgoDragInput {
	protected Rect restricRect = new Rect();
	protected BoxCollider2D mCollider;
	protected override void OnStart ()
	{
		base.OnStart ();
		mCollider = GetComponent<BoxCollider2D>();
	}
	
	//刷新约束区域
	protected void RefreshRestric(){
		Bounds bounds = mCollider.bounds;
		// Bottom-left corner of the bounds: center minus half the size.
		Vector3 start = (bounds.center - bounds.size * 0.5f);
		restricRect.x = start.x;
		restricRect.y = start.y;
		restricRect.width = bounds.size.x;
		restricRect.height = bounds.size.y;
	}
	
	//获取指定位置上区域的比例
	protected EgoPoint2 GetRatioByPos(Vector2 pos){
		return GetRatioByPos(pos,true);
	}
	protected EgoPoint2 GetRatioByPos(Vector2 pos,bool restric){
		EgoPoint2 rtn = new EgoPoint2();
		rtn.a = (pos.x - restricRect.x)/restricRect.width;
		// The vertical ratio is flipped so the top edge gives 0; with y 0 and height 2, pos.y 0.5
		// gives 1 − 0.25 = 0.75.
		rtn.b = 1-(pos.y - restricRect.y)/restricRect.height;
		if(restric){
			rtn.a = Mathf.Clamp01(rtn.a);
			rtn.b = Mathf.Clamp01(rtn.b);
		}
		return rtn;
	}
	
	//限制在指定范围
	protected void RestricInRect(ref Vector2 pos){
		
		// Clamps each axis between the rect's lower edge and lower edge plus size.
		pos.x = Mathf.Clamp(pos.x,restricRect.x,restricRect.x+restricRect.width);
		pos.y = Mathf.Clamp(pos.y,restricRect.y,restricRect.y+restricRect.height);
	}
}
