using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RocketTutorial : MonoBehaviour {


	//game objects to use for tutorials
	public GameObject finger;
	//text to explain
	public Text insturctions;

	//game object for the asteroid
	public GameObject asteroid1;

	//game objet to show tap
	public GameObject fingerasteroid1;

	//text anner for then a new tutorial starts
	public Text header;

	//Success audio
	public AudioClip success;

	//Error audio
	public AudioClip error;

	AudioSource audiosrc;

	bool hitLanding = false;

    public GameObject rocketTouchCollider; //Collider that is children of rocket, set to disabled at the start

    BoxCollider2D currentTouchCollider; //Touch collider for when a user taps rocket, to increase speed of rocket

    // Use this for initialization
    void Start () {
		audiosrc = gameObject.GetComponent<AudioSource> ();

        //If audio not enabled, disable
		if (!UserManager.UserWantsSound()) {
			audiosrc.enabled = false;
		}

        //Sets the collider to a reference variable for use in scrip, enabled when user taps on the rocket
        currentTouchCollider = rocketTouchCollider.GetComponent<BoxCollider2D>();
    }
	
	// Update is called once per frame
	void Update () {

        Collider2D[] temp = FindObjectsOfType<Collider2D>();

        foreach (Collider2D go in temp)
        {
            Physics2D.IgnoreCollision(go, currentTouchCollider);
        }

        //check all the fingers
        foreach (Touch touchtile in Input.touches) {
			
			//check if the tile has been touched
			if (touchtile.phase == TouchPhase.Began) {
				//see if it collides in on the correct space
				bool touched = checkTouch(touchtile.position);
				//remove to trigger next part
				if (touched) {
					removeFinger ();
				}
			}
		}
	}



	void removeFinger(){
		//remove the finger
		finger.SetActive (false);
	}



	//function to see what is under the mouse click
	void OnMouseDown() {
		removeFinger ();
	}

	bool checkTouch(Vector2 pos){
		//makes it know where to look
		Vector3 worldPos = Camera.main.ScreenToWorldPoint(pos);
		Vector2 currentPos = new Vector2 (worldPos.x, worldPos.y);

		//stores the gameobject in the world space
		Collider2D collider = Physics2D.OverlapPoint (currentPos);

		//see if it hit the current object
		if (collider && collider.transform.gameObject.GetInstanceID () == gameObject.GetInstanceID ()) {
			return true;
		} else {
			return false;
		}
	}



	//script to make the taping after the specific line
	void OnTriggerEnter2D(Collider2D coll)
	{
		//log for diagnostic reasons
		Debug.Log(coll.name);

		//stop continual sound
		if (coll.gameObject.name.Contains ("Green")) {
			if (!hitLanding) {
				//play real sound
				audiosrc.clip = success;
				if (!audiosrc.isPlaying && audiosrc.enabled) {
					audiosrc.Play ();
				}
					
				//destroy if correct landing
				DrawLine dl = gameObject.GetComponent<DrawLine> ();
				if (dl != null) {
					Destroy (dl);
				}
				hitLanding = true;

				StartCoroutine (Step2 ());
			}
			//stops the sound overload issue.
		} else if (coll.gameObject.name.Contains ("Pink")) {
			audiosrc.clip = error;
			if (!audiosrc.isPlaying && audiosrc.enabled) {
				audiosrc.Play ();
			}
		}
	}


	IEnumerator Step2(){
		header.text = "Tutorial Mode: Lesson 2/4";
		insturctions.text = "Points are gained by successfully routing rockets to the corresponding planet. Points will be deducted if a rocket is routed to the incorrect planet.";

		yield return new WaitForSeconds(8f);

		//Do another correct sound
		audiosrc.clip = success;
		if (!audiosrc.isPlaying && audiosrc.enabled) {
			audiosrc.Play ();
		}
		//start the asteroid step

		header.text = "Tutorial Mode: Lesson 3/4";
		insturctions.text = "Colliding with other rockets, boundaries, or asteroids will cause the game to end.";

		yield return new WaitForSeconds(8f);
	
		//Do another correct sound
		audiosrc.clip = success;
		if (!audiosrc.isPlaying && audiosrc.enabled) {
			audiosrc.Play ();
		}
		asteroid1.SetActive (true);
		fingerasteroid1.SetActive (true);
		//remove sprite, they have destoyed object
		gameObject.GetComponent<SpriteRenderer> ().enabled = false;
		gameObject.GetComponent<LineRenderer> ().enabled = false;
        GameObject fire = GameObject.Find("Fire");
        if(fire != null)
        {
            fire.SetActive(false);
        }
		header.text = "Tutorial Mode: Lesson 4/4";
		insturctions.text = "To avoid hitting asteroids, tap to destroy them.";
	}
}
