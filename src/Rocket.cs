using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Rocket : MonoBehaviour {

	public Material greenLine;
	public Material blueLine;
	public Material yellowLine;
	public Material pinkLine;
	
	public AudioClip crash;
	public AudioClip hitborder; //Wall hit sound
	
    public GameObject rocketTouchCollider; //Collider that is children of rocket, set to disabled at the start

	LineRenderer line;
	DrawLine drawLine;
	
	AudioSource audiosrc;

	//to stop it from throwing the rocket after the passing comes
	int hasLineCount = 0;
	
	int rocketColliders;
	int borderHitCount = 0;
	
	SpriteRenderer spriteRender;
	
	//the time between the flashing 
	float timeBetweenFlash = 0.3f;

    //Keep track if rocket has been destroyed
    bool rocketWrecked = false;

    //Stops warning flashes once the rocket has been destroyed
    bool stopWarning = false;

    GameManager gameManager;

    BoxCollider2D currentTouchCollider; //Touch collider for when a user taps rocket, to increase speed of rocket

    //Is rocket in warning flash state?
    public bool rocketIsWarning { get; set; }

	// Use this for initialization
	void Start () {

        audiosrc = gameObject.GetComponent<AudioSource>();

        //Sets the collider to a reference variable for use in scrip, enabled when user taps on the rocket
        currentTouchCollider = rocketTouchCollider.GetComponent<BoxCollider2D>();

        //If aduios disabled, disabled the audio component
        if (!UserManager.UserWantsSound())
        {
            audiosrc.enabled = false;
        }
    }

    void Awake()
    {
        rocketColliders = GetComponents<Collider2D>().Length;
        spriteRender = GetComponent<SpriteRenderer>();

        //Cache Objects
        gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
        line = gameObject.GetComponent<LineRenderer>();
        drawLine = gameObject.GetComponent<DrawLine>();
    }

    public float rocketSpeed { get; set; }

    // Update is called once per frame
    void Update()
    {
        Collider2D[] temp = FindObjectsOfType<Collider2D>();

        foreach (Collider2D go in temp)
        {
            Physics2D.IgnoreCollision(go, currentTouchCollider);
        }

        foreach (Collider2D go in temp)
        {
            float checkDistance = 1.75f;
            Rocket r = go.GetComponent<Rocket>();
            if (r != null)
            {
                float distFromTouch = Vector2.Distance(r.transform.position, gameObject.transform.position);
                if (distFromTouch > 0 && distFromTouch < checkDistance && !r.rocketIsWarning && r.enabled)
                {
                    r.StartWarningFlash();
                }
            }

            //get asteroid script        
            Asteroid anotherAsteroid = go.GetComponent<Asteroid>();
            if (anotherAsteroid != null)
            {
                //if nearby, start warning
                float distFromTouch = Vector2.Distance(anotherAsteroid.transform.position, gameObject.transform.position);
                if (distFromTouch > 0 && distFromTouch < checkDistance && !anotherAsteroid.asteroidIsWarning && anotherAsteroid.enabled)
                {
                    StartWarningFlash();
                    anotherAsteroid.StartFlashWarning();
                }
            }
        }

        //Remove line if game over
        if (gameManager.gameOver)
        {
            Destroy(drawLine);
        }

        //Moving code with no line
        if (!rocketWrecked && !gameManager.gameOver && !gameManager.isPaused)
        {
            string tag = gameObject.name.ToLower();

            if (!drawLine.hasLine)
            {
                Vector2 moveDirection = Vector2.up;
                Vector2 lookDirection = Vector2.up;

                if (tag.Contains("top"))
                {
                    lookDirection = Vector2.down;
                }
                else if (tag.Contains("left"))
                {
                    lookDirection = Vector2.right;
                }
                else if (tag.Contains("bottom"))
                {
                    lookDirection = Vector2.up;
                }
                else if (tag.Contains("right"))
                {
                    lookDirection = Vector2.left;
                }

                //script for the rotation
                if (hasLineCount == 0)
                {
                    float a = Mathf.Atan2(lookDirection.y, lookDirection.x) * Mathf.Rad2Deg;

                    transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(a - 90, Vector3.forward), 0.5f);
                }

                //Script for moving
                transform.Translate(moveDirection * Time.deltaTime * rocketSpeed);
            }
            else
            {
                hasLineCount++;
            }
        }
    }

    void OnMouseDown()
    {
        switch (gameObject.tag)
        {
            case "pink":
                line.material = pinkLine;
                break;
            case "yellow":
                line.material = yellowLine;
                break;
            case "blue":
                line.material = blueLine;
                break;
            case "green":
                line.material = greenLine;
                break;
        }

    }
	
	//script to make the taping after the specific line
	void OnTriggerEnter2D(Collider2D coll)
    {
        Debug.Log(coll.name);

        if (coll.gameObject.tag == "warning")
        {
            WarningIndicator indicator = coll.GetComponent<WarningIndicator>();
            if (indicator.parentGameID == gameObject.GetInstanceID())
            {
                Destroy(coll.gameObject);
            }
        }
		
		//hit player, happens after gets through all the level
		if (coll.gameObject.name.Contains("ActiveRocket"))
        {
            if (borderHitCount >= rocketColliders)
            {
                Handheld.Vibrate();

                rocketWrecked = true;
                gameManager.gameOver = true;

                audiosrc.clip = crash;
                audiosrc.Play();

                StartCoroutine(FlashRocket());
                StartCoroutine(gameManager.GameOver());
            }
            else
            {
                WarningIndicator[] indicators = FindObjectsOfType<WarningIndicator>();

                foreach (var indicator in indicators)
                {
                    if (indicator.parentGameID == coll.gameObject.GetInstanceID())
                    {
                        Destroy(indicator.gameObject);
                    }
                }

                Destroy(coll.gameObject);
            }

        }

        //hit border
        if (coll.gameObject.tag == "border" && !rocketWrecked)
        {
            //this stops if it has hit the border once.
            borderHitCount++;

            //flash before game over
            if (borderHitCount > rocketColliders)
            {
                Handheld.Vibrate();

                rocketWrecked = true;
                gameManager.gameOver = true;

                audiosrc.clip = hitborder;
                audiosrc.Play();
				
                //flash that theres been an impact
                StartCoroutine(FlashRocket());
                StartCoroutine(gameManager.GameOver());
            }
        }

        //hit asteroid, happens after gets through all the level
        if (coll.gameObject.name.Contains("ActiveAsteroid"))
        {
            if (borderHitCount >= rocketColliders)
            {
                Handheld.Vibrate();
                rocketWrecked = true;
                gameManager.gameOver = true;

                audiosrc.clip = crash;
                audiosrc.Play();

                Asteroid a = coll.gameObject.GetComponent<Asteroid>();

                if (a != null)
                {
                    a.stopWarning = true;
                    StartCoroutine(a.FlashAsteroid());
                }

                StartCoroutine(FlashRocket());
                StartCoroutine(gameManager.GameOver());
            }
            else
            {
                Destroy(coll.gameObject);
            }

        }
	}

    //Function for when rocket destroyed
    IEnumerator FlashRocket()
    {
        stopWarning = true;

        if (spriteRender != null)
        {
            spriteRender.color = Color.red;
        }

        yield return new WaitForSeconds(timeBetweenFlash);

        if (spriteRender != null)
        {
            spriteRender.color = Color.white;
        }

        yield return new WaitForSeconds(timeBetweenFlash);

        if (spriteRender != null)
        {
            spriteRender.color = Color.red;
        }

        yield return new WaitForSeconds(timeBetweenFlash);

        if (spriteRender != null)
        {
            spriteRender.color = Color.white;
        }

        yield return new WaitForSeconds(timeBetweenFlash);

        if (spriteRender != null)
        {
            spriteRender.color = Color.red;
        }

        yield return new WaitForSeconds(timeBetweenFlash);

        if (spriteRender != null)
        {
            spriteRender.color = Color.white;
        }
    }

    public void StartWarningFlash()
    {
        if (borderHitCount >= rocketColliders)
        {
            StartCoroutine(FlashWarning());
        }
    }

    //Flashs the warning colors for rocket
    IEnumerator FlashWarning()
    {
        if (!stopWarning)
        {
            rocketIsWarning = true;

            if (spriteRender != null)
            {
                spriteRender.color = Color.yellow;
            }

            yield return new WaitForSeconds(timeBetweenFlash);

            if (spriteRender != null)
            {
                spriteRender.color = Color.white;
            }

            yield return new WaitForSeconds(timeBetweenFlash);

            rocketIsWarning = false;
        }
    }
}
