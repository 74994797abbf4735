using UnityEngine;

/// <summary>
/// Has no behaviour beyond an empty Start.
/// </summary>
public class FakieScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
}
