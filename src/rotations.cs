/*
 * Spins four scene objects, found by name at start, around their own up axis every frame.
 */
using UnityEngine;

public class rotations : MonoBehaviour {
	GameObject Player1;
	GameObject Player2;
	GameObject Player3;
	GameObject Player4;
	
	void Start () {
		Player1 = GameObject.Find("Player_1");
		Player2 = GameObject.Find("Player_2");
		Player3 = GameObject.Find("Player_3");
		Player4 = GameObject.Find("Player_4");
	}
	// Update is called once per frame
	void Update () {
		// Scaling by Time.deltaTime gives 20 degrees per second at any frame rate, about 0.33
		// degrees per frame at 60 fps.
		Player1.transform.Rotate(Vector3.up * 20f * Time.deltaTime);
		Player2.transform.Rotate(Vector3.up * 20f * Time.deltaTime);
		Player3.transform.Rotate(Vector3.up * 20f * Time.deltaTime);
		Player4.transform.Rotate(Vector3.up * 20f * Time.deltaTime);
	}
}
