using UnityEngine;

/// <summary>
/// Drives every UITweener on this GameObject as a group, replaying, toggling or disabling them. The
/// list is fetched on first access to Tweens and cached, so tweeners added later are left out.
/// </summary>
public class PlayUITweens : MonoBehaviour {

	UITweener[] tweens;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayTweens () {
		// Defaults to playing forward from the beginning.
		PlayTweens(true);
	}

	public void PlayTweens (bool forward) {
		PlayTweens(forward,true);
	}

	public void PlayTweens (bool forward,bool reset) {
		foreach (var tween in Tweens) {
			EgoTool.ReplayUITweener(tween,forward,reset);
		}
	}

	public void ToggleTweens (bool reset) {
		foreach (var tween in Tweens) {
			if(reset)tween.ResetToBeginning();
			tween.Toggle();
		}
	}

	public void CloseTweens () {
		foreach (var tween in Tweens) {
			tween.enabled = false;
		}
	}

	public UITweener[] Tweens{
		get {
			if(tweens == null){
				tweens = GetComponents<UITweener>();
			}
			return tweens;
		}
	}
}
