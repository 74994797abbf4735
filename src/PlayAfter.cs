/*
 * Calls PlayHandle time seconds after each enable; disabling cancels the pending call.
 */
using UnityEngine;

public abstract class PlayAfter : BaseObject {
	
	public float time = 1.0f;

	protected override void OnEnable () {
		base.OnEnable();
		Invoke("PlayHandle",time);
	}
	
	protected override void OnDisable ()
	{
		base.OnDisable ();
		CancelInvoke("PlayHandle");
	}
	protected abstract void PlayHandle ();
}
