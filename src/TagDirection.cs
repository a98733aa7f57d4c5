/*
 * Sets this object's local rotation from MovingObject's local position: FromRotation at FromPos,
 * ToRotation at ToPos, otherwise a default Quaternion.
 */
using UnityEngine;
using System.Xml.Serialization;

public class TagDirection : MonoBehaviour {
	public Transform MovingObject;

	public Vector3 FromPos = Vector3.zero;
	public Vector3 ToPos = Vector3.zero;

	public Vector3 FromRotation = Vector3.zero;
	public Vector3 ToRotation = Vector3.zero;
	// Use this for initialization
	void Start () {
		
	}

	private void ChangeDirection(){
		Quaternion newquaternion = new Quaternion();
		// Squared distance 0.001 is about 0.032 units; FromPos is checked first and wins when both
		// match.
		if ((MovingObject.localPosition - FromPos).sqrMagnitude <= 0.001f) {
						newquaternion.eulerAngles = FromRotation;
				} else if ((MovingObject.localPosition - ToPos).sqrMagnitude <= 0.001f) {
						newquaternion.eulerAngles = ToRotation;
				}
		transform.localRotation = newquaternion;
	}

}
