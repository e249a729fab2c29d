/*
 * Moves an asteroid in a straight line from where it spawns toward the marker on the opposite side
 * of the screen, and removes it when it arrives. The player can tap or click it to shatter it into
 * fading fragments. Start picks the target and speed, and Update moves the asteroid and sends
 * touches to Touched. Touched clones the asteroid into AsteroidParticle fragments and then hands
 * off to DestroyAfterSound. The AudioSource pauses and resumes to follow GameManager.isPaused, and
 * the warning coroutines only recolour the sprite and set the warning flags.
 */
using UnityEngine;

public class Asteroid : MonoBehaviour {
   private Vector2 moveTowards = new Vector2();
   public bool asteroidIsWarning { get; set; }
   public bool stopWarning { get; set; }

   private float timeBetweenFlash = 0.3f;

   private float asteroidSpeed;

   private int numberOfParticles;
   private GameManager gameManager;

   private AudioSource audiosrc;
   private bool audioIsPaused;
   /// <summary>
   /// Each frame, every collider in the scene is told to ignore this collider, so it never
   /// physically blocks anything.
   /// </summary>
   public CircleCollider2D currentTouchCollider;

   /// <summary>
   /// Counts taps so that only the first one shatters the asteroid; later taps do nothing.
   /// </summary>
   private int clickCount;

   void Start() {
      audiosrc = gameObject.GetComponent<AudioSource>();
      gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();

      if (!UserManager.UserWantsSound())
         audiosrc.enabled = false;

      // The spawn name decides the target: each corner aims at the diagonally opposite marker and
      // each side at the other side. A name that matches none of these leaves the target at the
      // origin.
      if (gameObject.name.Contains("topLeft"))
         moveTowards = GameObject.Find("AsteroidBottomRight").transform.position;
      else if (gameObject.name.Contains("topRight"))
         moveTowards = GameObject.Find("AsteroidBottomLeft").transform.position;
      else if (gameObject.name.Contains("bottomLeft"))
         moveTowards = GameObject.Find("AsteroidTopRight").transform.position;
      else if (gameObject.name.Contains("bottomRight"))
         moveTowards = GameObject.Find("AsteroidTopLeft").transform.position;
      else if (gameObject.name.Contains("sideRight"))
         moveTowards = GameObject.Find("AsteroidSideLeft").transform.position;
      else if (gameObject.name.Contains("sideLeft"))
         moveTowards = GameObject.Find("AsteroidSideRight").transform.position;

      // Speed is in world units per second, because Update multiplies it by Time.deltaTime.
      asteroidSpeed = Random.Range(0.5f, 0.75f);
   }

   void Update() {
      var colls = FindObjectsOfType<Collider2D>();
      foreach (Collider2D col in colls) {
         Physics2D.IgnoreCollision(col, currentTouchCollider); // ignore current touch collider
      }

      if (!gameManager.gameOver && !gameManager.isPaused) {
         // move it
         transform.position = Vector2.MoveTowards(transform.position, moveTowards, asteroidSpeed * Time.deltaTime);

         // remove it
         if (Vector2.Distance(transform.position, moveTowards) < 0.5f) {
            // destroy asteroid
            Destroy(gameObject);
         }

         // touch interactions
         foreach (Touch touch in Input.touches) {
            if (touch.phase == TouchPhase.Began) {
               var t = checkTouch(touch.position);
               if (t) Touched();
            }
         }
      }

      // The flag means only a source this script paused gets resumed, so a sound that finished on
      // its own is not restarted.
      if (!gameManager.isPaused) {
         if (audioIsPaused) {
            audiosrc.UnPause();
            audioIsPaused = false;
         }
      } else {
         if (audiosrc.isPlaying && !audioIsPaused) {
            audioIsPaused = true;
            audiosrc.Pause();
         }
      }
   }

   void OnMouseDown() {
      Touched();
   }

   private void Touched() {
      if (gameManager.gameOver || gameManager.isPaused) return;
      clickCount++;
      if (clickCount == 1) {
         // Colliders are switched off before cloning, so further taps miss the asteroid and the
         // clones start with disabled colliders too.
         Collider2D[] colliders = gameObject.GetComponents<Collider2D>();
         foreach (var comp in colliders) {
            comp.enabled = false;
         }
         // The integer overload excludes the upper bound, so this gives 5 to 14 fragments.
         numberOfParticles = Random.Range(5, 15);
         // destroy asteroid
         audiosrc.Play();

         for (int i = 0; i < numberOfParticles; i++) {
            // instantiate it
            GameObject newAsteroid = Instantiate(gameObject, transform.position, Quaternion.identity) as GameObject;
            float randomScale = Random.Range(15f, 25f);
            newAsteroid.transform.localScale = new Vector3(randomScale, randomScale, 1f);
            newAsteroid.transform.SetParent(GameObject.Find("Canvas").transform, false);
            newAsteroid.transform.localPosition = transform.localPosition;
            newAsteroid.transform.localRotation = transform.rotation;

            newAsteroid.gameObject.name = "asteroid-particle";

            // Each clone loses its Asteroid behaviour and gains AsteroidParticle, so it drifts and
            // fades instead of heading for a target.
            Destroy(newAsteroid.GetComponent<Asteroid>());
            newAsteroid.AddComponent<AsteroidParticle>();
            // adjust position
            newAsteroid.transform.position = transform.position;
         }
         // The coroutine runs up to its first yield straight away, so the sprite is hidden only
         // after every clone was copied from the still-visible original.
         StartCoroutine(DestroyAfterSound());
      }
   }

   System.Collections.IEnumerator DestroyAfterSound() {
        GetComponent<SpriteRenderer>().enabled = false;
      // A paused AudioSource reports that it is not playing, so the pause check keeps the object
      // alive until the sound can finish after the game resumes.
      while (audiosrc.isPlaying || gameManager.isPaused) {
         yield return null;
      }
      Destroy(gameObject);
   }

   private bool checkTouch(Vector2 pos) {
      var worldPoint = Camera.main.ScreenToWorldPoint(pos);
      var touchPos = new Vector2(worldPoint.x, worldPoint.y);
      // OverlapPoint returns a single collider at the point, and the instance check accepts the
      // tap only when that collider belongs to this asteroid.
      Collider2D hit = Physics2D.OverlapPoint(touchPos);

      // Check for instance id to make sure we get the right one if there are multiple planets
      if (hit && hit.transform.gameObject.GetInstanceID() == gameObject.GetInstanceID()) {
         return true;
      }
      return false;
   }


   public void StartFlashWarning() {
      StartCoroutine(FlashWarning());
   }

   System.Collections.IEnumerator FlashWarning() {
      SpriteRenderer spriteRender = gameObject.GetComponent<SpriteRenderer>();
      // Once FlashAsteroid has set stopWarning, later warnings are skipped. Otherwise
      // asteroidIsWarning stays true for about 0.6 seconds: 0.3 s yellow, then 0.3 s white.
      if (!stopWarning) {
         asteroidIsWarning = true;
         if (spriteRender != null) spriteRender.color = Color.yellow;
         yield return new WaitForSeconds(timeBetweenFlash);
         if (spriteRender != null) spriteRender.color = Color.white;
         yield return new WaitForSeconds(timeBetweenFlash);
         asteroidIsWarning = false;
      }
   }

   /// <summary>
   /// Callers must run this through StartCoroutine. It blocks any later warnings, then switches
   /// between red and white with five 0.3 s waits, about 1.5 seconds in all, and ends on white.
   /// </summary>
   public System.Collections.IEnumerator FlashAsteroid() {
      SpriteRenderer spriteRender = gameObject.GetComponent<SpriteRenderer>();
      stopWarning = true;
      if (spriteRender != null) spriteRender.color = Color.red;
      yield return new WaitForSeconds(timeBetweenFlash);
      if (spriteRender != null) spriteRender.color = Color.white;
      yield return new WaitForSeconds(timeBetweenFlash);
      if (spriteRender != null) spriteRender.color = Color.red;
      yield return new WaitForSeconds(timeBetweenFlash);
      if (spriteRender != null) spriteRender.color = Color.white;
      yield return new WaitForSeconds(timeBetweenFlash);
      if (spriteRender != null) spriteRender.color = Color.red;
      yield return new WaitForSeconds(timeBetweenFlash);
      if (spriteRender != null) spriteRender.color = Color.white;
   }
}
