using UnityEngine;

public class AsteroidParticle : MonoBehaviour {
   private Vector2 movedirection;
   private float asteroidSpeed = 6f;

   void Start() {
      movedirection = new Vector2(Random.Range(-1f, 1f), Random.Range(-1f, 1f));
      StartCoroutine(FadeAndRemoveSprite(gameObject));
   }

   void Update() {
      transform.Translate(movedirection * Time.deltaTime * asteroidSpeed);
   }

   System.Collections.IEnumerator FadeAndRemoveSprite(GameObject obj) {
      Color normalColor = gameObject.GetComponent<SpriteRenderer>().color;
      // Wait for this much time between each step in lowering the alpha channel
      float timeToSwitch = 0.01f;
      // Begin at normal sprite color
      float colorPos = 1;
      SpriteRenderer sprite = obj.GetComponent<SpriteRenderer>();

      while (colorPos > 0f) {
         // if the gameobject doesn't have a sprite renderer (after intro it gets destroyed)
         if (sprite != null) {
            sprite.color = new Color(normalColor.r, normalColor.g, normalColor.b, normalColor.a);
         }

         colorPos -= 0.01f;
         normalColor.r -= 0.01f;
         normalColor.g -= 0.01f;
         normalColor.b -= 0.01f;
         normalColor.a -= 0.01f;
         yield return new WaitForSeconds(timeToSwitch);
      }
      try {
         Destroy(gameObject);
      } catch {
         // just in case gameObject is already destroyed
      }
   }
}
