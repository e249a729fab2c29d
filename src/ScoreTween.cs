/*
 * Each frame moves this object toward the scene object named Score at 7 units per second, and
 * destroys it once it is closer than half a unit.
 */
using UnityEngine;

public class ScoreTween : MonoBehaviour {

	GameObject moveToObj;

	float speed = 7f;

	// Use this for initialization
	void Start () {
        moveToObj = GameObject.Find("Score");
	}
	
	// Update is called once per frame
	void Update () {
		// If no Score object was found at start, this object never moves and is never destroyed.
		if (moveToObj != null) {
			transform.position = Vector2.MoveTowards (gameObject.transform.position, moveToObj.transform.position, Time.deltaTime * speed);

			if (Vector2.Distance (gameObject.transform.position, moveToObj.transform.position) < 0.5f) {
				Destroy (gameObject);
			}
		}
	}
}
