/*
 * Scrolls the camera during map checking by cursorNo at five units per second; any other cursorNo
 * leaves it still.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour {

	//マップ確認中かどうか
	public bool isMapCheck;
	//カーソル方向 0=停止 1=上 2=下 3=右 4=左
	public int cursorNo;

	private float moveSpeed = 5.0f;

	void Update () {
		if (!isMapCheck) {
			return;
		}
		Vector3 pos = transform.position;
		// At 30 frames a second, 5 × 1/30 ≈ 0.17 units per frame.
		float move = moveSpeed * Time.deltaTime;
		if (cursorNo == 1) {
			pos.y += move;
		} else if (cursorNo == 2) {
			pos.y -= move;
		} else if (cursorNo == 3) {
			pos.x += move;
		} else if (cursorNo == 4) {
			pos.x -= move;
		}
		transform.position = pos;
	}
}
