/*
 * A tutorial version of the tappable asteroid that stays where it is placed. The first tap or
 * click hides the pointing finger, plays a sound and shatters the asteroid into AsteroidParticle
 * clones. LoadMenu then records the tutorial as completed, shows a success message and opens a
 * native dialog. OnDialogClose handles the answer and loads either the Game or the Menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AsteroidTutorial : MonoBehaviour {
   public GameObject asteroidFinger;
   public Text instructions;

   private int clickCount;
   AudioSource audiosrc;
   public AudioClip success;

   void Start() {
      audiosrc = gameObject.GetComponent<AudioSource>();

      if (!UserManager.UserWantsSound())
         audiosrc.enabled = false;
   }

   void Update() {
      // touch interactions
      foreach (Touch touch in Input.touches) {
         if (touch.phase == TouchPhase.Began) {
            var t = checkTouch(touch.position);
            if (t) Touched();
         }
      }
   }

   void OnMouseDown() {
      Touched();
   }

   private void Touched() {
      // Only the first tap acts, so the fragments, the completion flag and the dialog each happen
      // once.
      clickCount++;

      if (clickCount == 1) {
         // The enabled check keeps the sound silent for a player who turned sound off, since Start
         // disables the source in that case.
         if (audiosrc.enabled) audiosrc.Play();
         // destroy asteroid
         asteroidFinger.SetActive(false);
         int numberOfParticles = Random.Range(5, 15);
         for (int i = 0; i < numberOfParticles; i++) {
            // instantiate it
            GameObject newAsteroid = Instantiate(gameObject, transform.position, Quaternion.identity) as GameObject;
            float randomScale = Random.Range(15f, 25f);
            newAsteroid.transform.localScale = new Vector3(randomScale, randomScale, 1f);
            newAsteroid.transform.SetParent(GameObject.Find("Canvas").transform, false);
            newAsteroid.transform.localPosition = transform.localPosition;
            newAsteroid.transform.localRotation = transform.rotation;

            newAsteroid.gameObject.name = "asteroid-particle";

            // Each clone loses its tutorial script, so fragments do not react to taps or start
            // another LoadMenu.
            Destroy(newAsteroid.GetComponent<AsteroidTutorial>());
            newAsteroid.AddComponent<AsteroidParticle>();
            // adjust position
            newAsteroid.transform.position = transform.position;
         }
            // The sprite is hidden only after the loop, so the clones copy a visible sprite.
            GetComponent<SpriteRenderer>().enabled = false;
         StartCoroutine(LoadMenu());
      }
   }

   private bool checkTouch(Vector2 pos) {
      var worldPoint = Camera.main.ScreenToWorldPoint(pos);
      var touchPos = new Vector2(worldPoint.x, worldPoint.y);
      Collider2D hit = Physics2D.OverlapPoint(touchPos);

      // Check for instance id to make sure we get the right one if there are multiple planets
      if (hit && hit.transform.gameObject.GetInstanceID() == gameObject.GetInstanceID()) {
         return true;
      }
      return false;
   }

   System.Collections.IEnumerator LoadMenu() {
      // Waits three seconds for the explosion, then three more for the success message before the
      // dialog, about six seconds in total.
      yield return new WaitForSeconds(3.0f);
      audiosrc.clip = success;
      // The success clip plays only if the earlier sound has already stopped.
      if (!audiosrc.isPlaying && audiosrc.enabled) audiosrc.Play();
      UserManager.SetUserCompletedTutorial(true);
      instructions.text = "Tutorial completed successfully!";
      yield return new WaitForSeconds(3.0f);

      MobileNativeDialog dialog = new MobileNativeDialog("Tutorial Completed", "You have successfully completed the tutorial. Are you ready to play?", "Yes", "No, Go to Menu");
      // The scene changes only when the dialog reports a result.
      dialog.OnComplete += OnDialogClose;
   }

   void OnDialogClose(MNDialogResult result) {
      //parsing result
      switch (result) {
         // Any result other than YES or NO leaves the current scene unchanged.
         case MNDialogResult.YES:
            SceneManager.LoadScene("Game");
            Debug.Log("Yes button pressed");
            break;
         case MNDialogResult.NO:
            SceneManager.LoadScene("Menu");
            Debug.Log("No button pressed");
            break;
      }
   }
}
