using UnityEngine;

/// <summary>
/// This is an empty MonoBehaviour with no state, and it adds nothing when attached.
/// </summary>
public class template : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
