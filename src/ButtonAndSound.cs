/*
 * Plays this object's sound on request and reports when it is done through finished. Every frame
 * it turns the AudioSource on or off from the user's sound setting. When a GameManager exists, it
 * also pauses and resumes the sound with the game.
 */
using UnityEngine;

public class ButtonAndSound : MonoBehaviour {
	private GameManager gameManager;

   public bool finished { get; set; }

   AudioSource audiosrc;
   private bool audioIsPaused;

	void Start () {
      finished = false;
		audiosrc = gameObject.GetComponent<AudioSource>();
      // The GameManager is not present in every scene
		try {
			// Find returns null in scenes without a GameManager, and the resulting exception is
			// swallowed. gameManager then stays null, so Update skips the pause handling.
			gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		}
		catch {}
	}

	void Update () {
      if (!UserManager.UserWantsSound()) audiosrc.enabled = false;
      else audiosrc.enabled = true;

      if (gameManager != null) {
         // pause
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
	} 

   /// <summary>
   /// Run this as a coroutine. Callers can poll finished, which is set even when sound is disabled
   /// and nothing plays.
   /// </summary>
   public System.Collections.IEnumerator PlaySound() {
      finished = false;
      if (audiosrc.enabled) {
         audiosrc.Play(); 
         while (audiosrc.isPlaying) {
            yield return null;
         }
      }
      finished = true;
   }
}
