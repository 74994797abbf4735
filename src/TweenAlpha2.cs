/*
 * Tweens the alpha from from to to on every SpriteRenderer and SkeletonAnimation on this object,
 * and on its children when includeChildren is set. The lists are gathered once in Awake, so
 * renderers added later are not affected.
 */
using UnityEngine;

public class TweenAlpha2 : UITweener {

	public float from;
	public float to = 1;

	public bool includeChildren = true;
	SpriteRenderer[] spRenders;//SpriteRenderer列表

	SkeletonAnimation[] skAnims;//SkeletonAnimation列表

	void Awake(){
		spRenders = includeChildren ? GetComponentsInChildren<SpriteRenderer>() : GetComponents<SpriteRenderer>();
		skAnims = includeChildren ? GetComponentsInChildren<SkeletonAnimation>() : GetComponents<SkeletonAnimation>();
	}

	protected override void OnUpdate(float factor,bool isFinished){
		// Linear blend: from 0 to 1 at factor 0.25 gives 0.25.
		float newAlpha = from * (1 - factor) + to * factor;
		ChangeAlpha(newAlpha);
	}

	void ChangeAlpha(float alpha){
		if(spRenders == null)return;
		foreach (var renderer in spRenders) {
			if(renderer == null) continue;
			Color color = renderer.color;
			color.a = alpha;
			renderer.color = color;
		}
		
		foreach (var anim in skAnims) {
			if(anim == null) continue;
			// Skeletons not built yet are skipped.
			if(anim.skeleton != null)anim.skeleton.A = alpha;
		}
	}
}
