/*
 * Finds "Cube" at start, then a coroutine activates it at 10 seconds, deactivates it at 13 and
 * activates it at 16. Update prints every frame while the Test1 on it is enabled.
 */
using UnityEngine;
using System.Collections;

public class Test3 : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		// GameObject.Find returns only active objects, so Cube must be active at start or go stays
		// null and Update throws.
		go = GameObject.Find("Cube");
		
		StartCoroutine(Test());
		
	}
	
	GameObject go;
	
	IEnumerator Test()
	{
		yield return new WaitForSeconds(10);
		go.SetActiveRecursively(true);
		
		yield return new WaitForSeconds(3);
		go.SetActiveRecursively(false);
		
		yield return new WaitForSeconds(3);
		go.SetActiveRecursively(true);
	}
	
	// Update is called once per frame
	void Update () {
		
		// The enabled flag is the component's own setting and stays true while its object is
		// inactive.
		if(go.GetComponent<Test1>().enabled)
		{
			print("enable");
		}
		
	}
}
