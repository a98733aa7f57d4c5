using UnityEngine;
using System.Collections;

public class Test2 : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
		// Detaches from the parent at start and reattaches after three seconds, to watch how the
		// transform behaves.
		thisParent = transform.parent.gameObject;
		transform.parent = null;
		
		StartCoroutine(Test());
		
	}
	
	GameObject thisParent;
	
	IEnumerator Test()
	{
		yield return new WaitForSeconds(3);
		
		transform.parent = thisParent.transform;
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
