using UnityEngine;

/// <summary>
/// Touch input holder on the camera; GameManager only keeps a reference to it, so it has no
/// behaviour of its own.
/// </summary>
public class TestFingerEvent : MonoBehaviour
{
}
