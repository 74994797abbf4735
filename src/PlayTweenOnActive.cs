using UnityEngine;

/// <summary>
/// Replays every UITweener on this object, forward and from the start, each time it is enabled.
/// </summary>
public class PlayTweenOnActive : PlayUITweens {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnEnable () {
		PlayTweens();
	}
}
