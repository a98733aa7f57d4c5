using UnityEngine;

public class LDebug : MonoBehaviour {
	public static LDebug instance; 
	public bool printLog = false;
	private float i = 10000.253f;
	// Use this for initialization
	void Start () {
		// instance stays null until Start runs, and print checks for that.
		instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	}

	public static void print<T>(ref T conent){
		if (instance != null) {
			if (instance.printLog) {
			}
		}
	}
}
