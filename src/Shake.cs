using UnityEngine;

/// <summary>
/// Jitters the object around its Start position. It picks a new random point within ±amplitude on
/// each axis at most once per shakeSpeed seconds. While enabled it can also repeat a sound every
/// sndRepeatDelay seconds. Reset moves it back to the origin and stops the sound, but shaking
/// continues while enabled.
/// </summary>
public class Shake : MonoBehaviour {
	public float shakeSpeed = 0.1f;
	public Vector3 amplitude = new Vector3(0.05f,0,0);
	public AudioClip shakeSnd;
	public float sndRepeatDelay = 0.5f;

	private Vector3 orignalPos;
	private Vector3 currentPos;
	private float lastTime;

	void Start () {
		orignalPos = this.transform.position;
	}
	void Update () {
	}

	void OnEnable () {
		if(shakeSnd!=null&&!IsInvoking("PlaySound")){
			// The IsInvoking check stops repeated enables from stacking sound timers.
			InvokeRepeating("PlaySound",0,sndRepeatDelay);
		}
	}

	void OnDisable () {
		StopSound();
	}

	void PlaySound(){
		if(shakeSnd!=null){
			EgoTool.PlayAudio(shakeSnd);
		}
	}

	void StopSound(){
		if(IsInvoking("PlaySound"))CancelInvoke("PlaySound");
	}

	void FixedUpdate()
	{
		// Rate limited by game time; with shakeSpeed 0.1 and a 0.02 s fixed step, a new point is
		// picked about every fifth step.
		if(enabled&&Time.time - lastTime >= shakeSpeed){
			currentPos.x = UnityEngine.Random.Range(orignalPos.x - amplitude.x, orignalPos.x + amplitude.x);
			currentPos.y = UnityEngine.Random.Range(orignalPos.y - amplitude.y, orignalPos.y + amplitude.y);
			currentPos.z = UnityEngine.Random.Range(orignalPos.z - amplitude.z, orignalPos.z + amplitude.z);

			this.transform.position = currentPos;
			lastTime = Time.time;
		}

	}

	public void Reset(){
		transform.position = orignalPos;
		StopSound();
	}
}
