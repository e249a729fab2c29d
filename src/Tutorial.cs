using UnityEngine;

/// <summary>
/// Loops a finger toward the planet: it flashes at its start, moves, waits at the planet, then
/// jumps back.
/// </summary>
public class Tutorial : MonoBehaviour {

	private Vector2 fingerStartPos;
	public GameObject finger;
	public GameObject planet;
	
	private float fingerCoutner;
	private float fingerCoutner2;
	private float fingerSpeed = 5;
	private float timeToRestartFinger = 2.0f;

	// Use this for initialization
	void Start () {
		fingerStartPos = (Vector2)finger.transform.position;
	}
	
	// Update is called once per frame
	void Update () {
		
		// on reaching the target reset finger start poition
		
		if(Vector2.Distance(finger.transform.position,planet.transform.position) < 0.3f){
			
			fingerCoutner += Time.deltaTime;
			// The finger must stay within 0.3 units of the planet for 2 s before it returns to its
			// start.
			if(fingerCoutner >= timeToRestartFinger){
				fingerCoutner = 0.0f;
				finger.transform.position = fingerStartPos;
			}
		}
		
		// at start position pause and flash finger
		// repeat
		if(fingerStartPos == new Vector2(finger.transform.position.x,finger.transform.position.y)){
			finger.GetComponent<FingerFlash>().isActive = true;
			fingerCoutner2 += Time.deltaTime;
			if(fingerCoutner2 >= timeToRestartFinger){
				fingerCoutner2 = 0.0f;
				finger.GetComponent<FingerFlash>().isActive = false;
				// This first step moves the finger off the start, so the equality check fails from
				// the next frame and the else branch keeps it moving.
				finger.transform.position = Vector2.MoveTowards(finger.transform.position, planet.transform.position, Time.deltaTime * fingerSpeed);
			}
		}else{
			finger.transform.position = Vector2.MoveTowards(finger.transform.position, planet.transform.position, Time.deltaTime * fingerSpeed);
		}
	}
}
