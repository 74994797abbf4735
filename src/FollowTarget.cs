using UnityEngine;

/// <summary>
/// Eases this object toward a target after Follow is called, then sends FollowFinish to its own
/// components. It stays disabled until Follow. ResetState puts it back at its start position and
/// disables it.
/// </summary>
public class FollowTarget : MonoBehaviour {
	[HideInInspector]
	public GameObject target;
	public float tweenSpeed = 0.05f;
	private float tweenTime;
	private bool followEnable ;
	private Vector3 originalPos;

	// Use this for initialization
	void Start () {
		originalPos = transform.position;
		enabled = false;
	}
	
	public void ResetState(){
		transform.position = originalPos;
		followEnable = false;
		target = null;
		enabled = false;
	}
	// Update is called once per frame
	void Update () {
		
	}
	void FixedUpdate(){
		if(target&&followEnable&&enabled){
			Vector2 posTarget = target.transform.position;
			// The blend factor grows by tweenSpeed every fixed step while lerping from the current
			// position, so motion speeds up; at 0.05 it reaches 1 within 20 steps and lands on the
			// target.
			tweenTime+=tweenSpeed;
			tweenTime = Mathf.Clamp01(tweenTime);
			// Works in x and y only; assigning a Vector2 to position sets z to 0.
			Vector2 newPos = Vector2.Lerp(gameObject.transform.position,posTarget,tweenTime);
			transform.position = newPos;
			if(Vector3.Distance(newPos,posTarget) <= 0.1f){
				Finish();
			}
		}
	}
	public void Follow(GameObject target){
		this.target = target;
		tweenTime = 0;
		followEnable = true;
		enabled = true;
	}
	
	void Finish(){
		followEnable = false;
		SendMessage("FollowFinish",target,SendMessageOptions.DontRequireReceiver);
	}
}
