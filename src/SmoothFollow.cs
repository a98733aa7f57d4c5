using UnityEngine;

/// <summary>
/// Camera follow: with a target set, the camera stays height above and distance behind it and
/// looks at it. GameGUIManager sets the target when a run starts and clears it for the menu pose.
/// </summary>
public class SmoothFollow : MonoBehaviour
{
    public Transform target;
    public bool isJump;
    public float distance = 8f;
    public float height = 4f;

    void LateUpdate()
    {
        if (target == null)
        {
            return;
        }

        transform.position = target.position + new Vector3(0, height, -distance);
        transform.rotation = Quaternion.LookRotation(target.position - transform.position);
    }
}
