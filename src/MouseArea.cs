/*
 * On tap down, plays an optional click sound and sends OnAreaClick with this object to it and
 * every ancestor.
 */
using UnityEngine;

public class MouseArea : EgoInput {
	public AudioClip clickAudio;
	protected override void OnTapDown (Vector2 fingerPos){
		base.OnTapDown (fingerPos);
		if(clickAudio!=null){
			EgoTool.PlayAudio(clickAudio);
		}
		SendMessageUpwards("OnAreaClick",gameObject,SendMessageOptions.DontRequireReceiver);
	}
}
