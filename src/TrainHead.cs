using UnityEngine;

public class TrainHead : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
	
	
	
	/// <summary>
	/// Left empty; visibility handling lives in MyTrainController.
	/// </summary>
	private void OnBecameVisible() 
	{
		
	}
	
}
