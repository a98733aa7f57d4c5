using UnityEngine;

/// <summary>
/// Empty behaviour; it holds no state.
/// </summary>
public class AllObject : MonoBehaviour {
  
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
