/*
 * Steers a CharacterController each frame: it holds its starting heading toward oneTrans until it
 * passes that point, then heads along the segments between consecutive TransCorner points. The
 * heading eases toward each new segment direction, and the Horizontal axis adds sideways motion.
 * All movement and rotation happen only while cornerIndex is below TransCorner.Length-1, so
 * nothing moves once the last segment is reached or with fewer than two corners.
 */
using UnityEngine;



public class DotTest : MonoBehaviour {
	public Transform oneTrans;
	public Transform[] TransCorner;
	private float oldValue;

	private int cornerIndex = 0;
	private bool isEnterCorner = false;
	private CharacterController controller;
	private Vector3 moveDirection = Vector3.zero;
	private Vector3 newMoveDirection = Vector3.zero;
	public float SmoothSpeed = 10f;
	public float MoveSpeed = 1f;
	private Vector3 horizontalDirection = Vector3.zero;
	public float HorizontalSpeed = 1f;
	// Use this for initialization
	void Start () {
		controller = GetComponent<CharacterController>();
		moveDirection = controller.transform.TransformDirection((oneTrans.position - controller.transform.position)).normalized;
		newMoveDirection = moveDirection;
	}
	// Update is called once per frame
	void Update () {
		if (!isEnterCorner) {
			Vector3 tempDic = oneTrans.position - controller.transform.position;
			// A negative dot product means oneTrans now lies behind the current heading, so it has
			// been passed; the flag is never reset.
			if(Vector3.Dot(moveDirection,tempDic) < 0){
				isEnterCorner = true;
			}
		}
		if (cornerIndex < TransCorner.Length-1) {
			if (isEnterCorner) {
				newMoveDirection = (TransCorner[cornerIndex + 1].position - TransCorner[cornerIndex].position).normalized;
				Vector3 newTransDic = TransCorner[cornerIndex + 1].TransformDirection (newMoveDirection);
				Vector3 tempZDic = TransCorner [cornerIndex + 1].position - controller.transform.position;
				// Zero or negative means the next corner is level with or behind along that
				// direction (rotated by that corner's transform), so the following segment is
				// selected.
				if (Vector3.Dot (newTransDic, tempZDic) <= 0) {
					cornerIndex ++;
				}
			}

			//并非是直接设值而是通过插值的方式给实际局部坐标的方向向量值
			if(Mathf.Abs(Vector3.Distance(moveDirection,newMoveDirection)) >= 0.001){
				// With deltaTime 0.02 and SmoothSpeed 10, t is 0.2, closing 20% of the remaining
				// gap each frame.
				moveDirection = Vector3.Lerp(moveDirection,newMoveDirection,Time.deltaTime*SmoothSpeed);
			}

			//该代码块是处理水平方向的移动
			Vector3 newForward = controller.transform.TransformDirection (Vector3.forward);
			newForward.y = 0;
			newForward = newForward.normalized;
			// Forward rotated 90° about Y: forward (0,0,1) gives right (1,0,0).
			Vector3 newRight = new Vector3 (newForward.z, 0, -newForward.x);
			horizontalDirection = Input.GetAxis ("Horizontal") * newRight;
			//最终实际运动方向向量
			Vector3 actMoveDic = moveDirection * MoveSpeed + horizontalDirection * HorizontalSpeed;
			controller.Move(actMoveDic*Time.deltaTime);
				transform.rotation = Quaternion.LookRotation (moveDirection);
		}

	}
}
