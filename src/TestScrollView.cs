/*
 * Prints a message when clicked; its Start and OnGUI do nothing.
 */
using UnityEngine;

public class TestScrollView : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		
	}
	
	void OnGUI()
	{
		
	
		
	}
	
	public void OnClick()
	{
		
		print("scroll view item be clicked");
		
	}
	
}
