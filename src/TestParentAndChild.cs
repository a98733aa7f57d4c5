using UnityEngine;
using System.Collections;

public class TestParentAndChild : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		thisParent = transform.parent;
		
		StartCoroutine(Test());
		
	}
	
	Transform thisParent;
	
	/// <summary>
	/// Detaches after one second and restores the saved parent five seconds later.
	/// </summary>
	IEnumerator Test()
	{
		yield return new WaitForSeconds(1);
		
		transform.parent = null;
		
		yield return new WaitForSeconds(5);
		
		transform.parent = thisParent;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
