using UnityEngine;

public class DeltaTime : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	
		
	}
	
	/// <summary>
	/// Shows the frame time on screen each GUI pass.
	/// </summary>
	void OnGUI(){
		GUI.Button(new Rect(10, 50, 100, 40), Time.deltaTime+"");
	}
}
