using UnityEngine;

public class TutorialBGSound : MonoBehaviour {

	// Use this for initialization
	private void Start () {
		AudioSource aSrc = gameObject.GetComponent<AudioSource>();
		// Mutes the tutorial background audio when the stored sound preference is off.
		if(UserManager.UserWantsSound() == false){
			aSrc.enabled = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
