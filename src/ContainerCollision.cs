/*
 * A container that circles the world origin while the game runs and scores whatever enters its
 * trigger. An object with a matching tag earns a point; anything else costs a point and vibrates
 * the device. Each hit destroys the entering object, spawns a plus-one or minus-one marker on the
 * Canvas and plays the matching clip. That clip pauses and resumes with the game.
 */
using UnityEngine;

public class ContainerCollision : MonoBehaviour {
   AudioSource audiosrc;
   public AudioClip success;
   public AudioClip failure;
   private GameManager gameManager;
   private bool audioIsPaused;

   public GameObject plusOne;
   public GameObject minusOne;

   void Start () { 
		audiosrc = gameObject.GetComponent<AudioSource>();
      gameManager = GameObject.Find("GameManager").GetComponent<GameManager>(); 

      if (!UserManager.UserWantsSound())
         audiosrc.enabled = false;
	}

	void Update () {
      // only rotate if game is running
      if (!gameManager.isPaused && !gameManager.gameOver) {
         // Turns the container by planetSpeed degrees each frame around the origin, without
         // scaling by frame time. The z value is then forced to 0 in both world and local space.
         var circle = Rotate(gameObject.transform.position, gameManager.planetSpeed);
         transform.position = new Vector3(circle.x, circle.y, 0);
         transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y, 0);
      }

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

   // Collision 
   void OnTriggerEnter2D(Collider2D coll) { 
      // this gameobject is the container
      if (gameObject.tag == coll.gameObject.tag) {
         Destroy(coll.gameObject);
         CreateScore(plusOne);
         gameManager.AddScore();
         audiosrc.clip = success; audiosrc.Play();
      } else {
         Handheld.Vibrate();
         Destroy(coll.gameObject);
         CreateScore(minusOne);
         gameManager.DeductScore();
         audiosrc.clip = failure; audiosrc.Play();
      }
   }

   // http://answers.unity3d.com/questions/661383/whats-the-most-efficient-way-to-rotate-a-point-aro.html
   public static Vector2 Rotate(Vector2 v, float degrees) {
      // Rotates the point about the z axis through the origin; for example, (1, 0) rotated by 90
      // degrees becomes (0, 1).
      return Quaternion.Euler(0, 0, degrees) * v;
   }
    
   private void CreateScore(GameObject obj) {
      var pos = gameObject.transform.position;
      GameObject newObj = Instantiate(obj, pos, Quaternion.identity) as GameObject; 
      newObj.transform.localScale = new Vector3(1f, 1f, 1f);
      newObj.transform.SetParent(GameObject.Find("Canvas").transform, false);
      // The marker is placed at the container's Canvas-local position and keeps the prefab's own
      // rotation.
      newObj.transform.localPosition = gameObject.transform.localPosition;
      newObj.transform.localRotation = obj.transform.rotation;
   }
}
