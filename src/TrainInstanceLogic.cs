using UnityEngine;

public class TrainInstanceLogic : MonoBehaviour 
{
	/// <summary>
	/// Speed is never assigned, so every instance stays at zero and does not move.
	/// </summary>
	float speed;
	Vector3 speedV;
	int length = 5;
	
	public bool isStatic()
	{
		return speed == 0;
	}

	// Use this for initialization
	void Start () 
	{
		speedV = new Vector3(0,0,-speed);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves by a fixed step each frame, so the speed depends on frame rate.
		transform.position += speedV;
	}
}
