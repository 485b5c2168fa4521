/*
 * Restarts the Animator on this object from its first state.
 */
using UnityEngine;

public class BlackSmithScript : MonoBehaviour {

	//鍛冶屋のアニメーションを最初からやり直す
	public void reset () {
		GetComponent<Animator>().Rebind();
	}
}
