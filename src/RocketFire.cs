using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RocketFire : MonoBehaviour {

    //All sprites for animation
    public Sprite[] sprites;

    //Cache, so we don't have to call getcomponent every time we update
    SpriteRenderer spriteRenderer;

	// Use this for initialization
	void Start () {
        //Get object sprite
        spriteRenderer = gameObject.GetComponent<SpriteRenderer>();

        //Wait random time before burst
        var time = Random.Range(2, 6);

        StartCoroutine(Fire(time));
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    //Take the time to wait before starting burst of fire, then sleep for amount of time depending on sprites in sprite array
    IEnumerator Fire(float waitTime)
    {
        while (true)
        {
            //Fire's not shooting, so we don't display it
            spriteRenderer.enabled = false;

            yield return new WaitForSeconds(waitTime); //Wait time given to function

            //Enable fire after time has been waited
            spriteRenderer.enabled = true;

            //Time to wait for short bursts on fires
            float spriteWaitTime = 0.05f;

            foreach (var sprite in sprites)
            {
                spriteRenderer.sprite = sprite; //Change fire sprite

                yield return new WaitForSeconds(spriteWaitTime); //Wait 1/20 of a second
            }
        }
    }
}
