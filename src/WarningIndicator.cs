/*
 * Drives a warning marker. On start it finds the scene's GameManager and runs a coroutine that
 * pulses the object between two scales. Each frame, Update follows the manager's isPaused flag to
 * pause, resume and time out the AudioSource. The audio timer advances only in unpaused frames, so
 * the two-second cutoff counts unpaused play time only.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WarningIndicator : MonoBehaviour {

	public int parentGameID {get;set;}
	private Vector3 small = new Vector3(2.5f,2.5f,0);
	private Vector3 big = new Vector3(3f,3f,0);
	/// <summary>
	/// Each scale is held for this many seconds before switching.
	/// </summary>
	private float timeBetween = 0.3f;
	
	private GameManager gameManager;
	private AudioSource audiosrc;
	private float timerCounter;
	private float audioStop = 2.0f;
	/// <summary>
	/// This is true only when this script paused the audio, so Update resumes only a pause it
	/// caused itself.
	/// </summary>
	private bool audioIsPaused;

	// Use this for initialization
	void Start () {
		audiosrc = gameObject.GetComponent<AudioSource>();
		audiosrc.enabled = false;
		// This needs a scene object named GameManager carrying that component; if Find returns
		// null, Update throws on its first access.
		gameManager = GameObject.Find("GameManager").GetComponent<GameManager>();
		// start coroutine to increase and decrease small
		StartCoroutine(FlashIndicator());

	}
	
	// Update is called once per frame
	void Update () {
		if(gameManager.isPaused == false){
			if(audioIsPaused){
				audiosrc.UnPause();
				audioIsPaused = false;
			}
			timerCounter += Time.deltaTime;
			// turn off audio
			if(timerCounter > audioStop){
				// Stop runs again on every later unpaused frame, because timerCounter is never
				// reset.
				audiosrc.Stop();
			}
	     }else{
	     	// The isPlaying check skips pausing silent audio, and the flag prevents pausing again
	     	// on every paused frame.
	     	if(audiosrc.isPlaying && !audioIsPaused){
	     		audioIsPaused = true;
	     		audiosrc.Pause();
	     	}
	     }
	}
	/// <summary>
	/// Twenty scale assignments separated by 19 waits of 0.3 s take about 5.7 s of scaled game
	/// time. The pulse ends at the big scale (3, 3, 0).
	/// </summary>
	IEnumerator FlashIndicator(){
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = small;
		yield return new WaitForSeconds(timeBetween);
		this.transform.localScale = big;

	}
}
