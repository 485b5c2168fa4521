using UnityEngine;

public class InitScene : MonoBehaviour {

	void Start () {
		// This scene only moves straight on to MainScene on its first frame.
		Application.LoadLevel("MainScene");
	}
	
	// Update is called once per frame
	void Update () {
	}
}
