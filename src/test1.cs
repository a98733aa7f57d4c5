using UnityEngine;
using System.Collections;

public class Test1 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		StartCoroutine(Test());
		
	}
	
	/// <summary>
	/// Deactivates this object after one second and reactivates it fifteen seconds later.
	/// </summary>
	IEnumerator Test()
	{
		yield return new WaitForSeconds(1);
		
		// Once this object is inactive the coroutine stops running, so the reactivation line is
		// not reached.
		gameObject.SetActiveRecursively(false);
		yield return new WaitForSeconds(15);
		gameObject.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
