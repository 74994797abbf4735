/*
 * Sets the orthographic size so the design width devWidth fills the screen width at any aspect
 * ratio; setting refreshRightNow recomputes it once.
 */
using UnityEngine;

public class FixCamera : MonoBehaviour {

	public float devWidth = 1920;
	public float devHeight = 1080;
	public bool refreshRightNow;

	Camera thisCamera;
	void Start(){
		thisCamera = GetComponent<Camera>();
		RefreshPos();
	}

	void RefreshPos(){
		float cHeight = Screen.height;
		float fixAspect = Screen.width*1.0f/cHeight;
		
		// Half the visible height in pixels for the design width; at 16:9, 1920 / (2 × 1.78) =
		// 540, scaled by 0.01 to 5.4 units.
		float orthographicSize = devWidth / (2.0f * fixAspect);
		
		thisCamera.orthographicSize = orthographicSize * 0.01f;
		
	}

	void Update(){
		if(refreshRightNow){
			refreshRightNow = false;
			RefreshPos();
		}
	}
}
