/*
 * Declares only a private static offset of 0.4415024 on y, with no behaviour.
 */
using UnityEngine;

public class TrainTail : MonoBehaviour 
{

	static Vector3 positionY = new Vector3(0,0.4415024f,0);
	
}
