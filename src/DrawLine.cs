/*
 * Lets the player draw a path that starts on this object, then moves the object along that path.
 * Touched starts a new path, and TouchDrag adds sampled points plus smooth Catmull-Rom vertices
 * for the LineRenderer. Update steers toward the second point and drops the first point and its
 * vertices each time one is reached. Touch input and mouse callbacks both lead to the same Touched
 * and TouchDrag methods.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(LineRenderer))]
public class DrawLine : MonoBehaviour {
   LineRenderer lineRenderer;

   List<Vector2> points = new List<Vector2>();
   List<Vector3> vertices = new List<Vector3>();
   bool lineStarted;

   // Rocket stuffs
   public float minDistance = 0.1f;
   public float speed = 3;
   public float rotation = 5;
   public bool rotate = true;
   public bool hasLine = false;

   // for finger
   private float zIndex = 2f;

   private float rocketSpeed;

   void Start() {
      try {
         // If there is no Rocket component, GetComponent returns null, and the caught exception
         // sets a default speed of 1.
         rocketSpeed = gameObject.GetComponent<Rocket>().rocketSpeed;
      }
      catch {
         rocketSpeed = 1.0f;
      }
      lineRenderer = GetComponent<LineRenderer>();
      lineRenderer.SetWidth(0.07f, 0.07f);
      // A negative sorting order draws the line behind sprites that use order 0.
      lineRenderer.sortingOrder = -1;
   }

   void Update() {
      // Touch
      foreach (Touch touch in Input.touches) {
         if (touch.phase == TouchPhase.Began) {
            var t = checkTouch(touch.position);
            if (t) Touched();
         }
         // Dragging is followed only after a touch that began on this object, and only while the
         // path has a start point.
         if (touch.phase == TouchPhase.Moved && lineStarted && points.Count > 0) {
            TouchDrag();
         }
         if (touch.phase == TouchPhase.Ended) {
            lineStarted = false;
         }
      }
      // rocket
      if (points.Count > 2) {
         hasLine = true;
         Vector3 dir = (points[1] - (Vector2)transform.position).normalized;

         transform.Translate(dir * rocketSpeed * Time.deltaTime, Space.World);
         float angle = Mathf.Atan2(dir.y, dir.x) * Mathf.Rad2Deg;
         // Subtracting 90 degrees turns the sprite so its up axis, not its right axis, faces the
         // direction of travel.
         transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(angle - 90, Vector3.forward), Time.deltaTime * rotation);

         if (Vector2.Distance(points[1], (Vector2)transform.position) < 0.47f) {
            points.RemoveAt(0);
            // Each curve segment added ten vertices, so ten are removed for each reached point to
            // keep the drawn line in step with the path.
            vertices.RemoveRange(0, 10);
            SetLines();
         }
      } else {
         hasLine = false;
      }
   }

   void OnMouseDown() {
      Touched();
   }

   private void Touched() {
      lineStarted = true;
      points.Clear();
      vertices.Clear();
      GetComponent<LineRenderer>().SetVertexCount(0);
      Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      mousePos.z = zIndex;
      points.Add(mousePos);
   }

   void OnMouseDrag() {
      TouchDrag();
   }

   private void TouchDrag() {
      Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
      mousePos.z = transform.position.z;
      if (Vector3.Distance(mousePos, points[points.Count - 1]) >= minDistance) {
         mousePos.z = zIndex;
         points.Add(mousePos);
         if (points.Count > 2) {
            // Removes the raw endpoint added on the previous call, because the new curve segment
            // replaces it.
            if (vertices.Count > 0) vertices.RemoveAt(vertices.Count - 1);
            // Indices are clamped at 0, so with three points both v0 and v1 are the first point.
            Vector2 v0 = points[Mathf.Max(points.Count - 4, 0)];
            Vector2 v1 = points[Mathf.Max(points.Count - 3, 0)];
            Vector2 v2 = points[Mathf.Max(points.Count - 2, 0)];
            Vector2 v3 = points[Mathf.Max(points.Count - 1, 0)];
            // Samples the segment at u = 0, 0.1 … 0.9; the exact endpoint is the mouse position
            // added after the loop.
            for (float k = 0; k < 1; k += 0.1f) {
               Vector2 point = Interpolate(v0, v1, v2, v3, k);
               vertices.Add(new Vector3(point.x, point.y, zIndex));
            }
            vertices.Add(new Vector3(mousePos.x, mousePos.y, zIndex));
         }
         SetLines();
      }
   }

   private void SetLines() {
      lineRenderer.SetVertexCount(vertices.Count);
      for (int i = 0; i < vertices.Count; i++) {
         lineRenderer.SetPosition(i, vertices[i]);
      }
   }

   /// <summary>
   /// Catmull-Rom weights: u = 0 gives v1 and u = 1 gives v2. Each segment therefore runs between
   /// the middle two points, while v0 and v3 only shape its direction.
   /// </summary>
   private Vector2 Interpolate(Vector2 v0, Vector2 v1, Vector2 v2, Vector2 v3, float u) {
      float u2 = u * u; float u3 = u2 * u; float f0 = -0.5f * u3 + u2 - 0.5f * u;
      float f1 = 1.5f * u3 - 2.5f * u2 + 1; float f2 = -1.5f * u3 + 2 * u2 + 0.5f * u;
      float f3 = 0.5f * u3 - 0.5f * u2;
      return new Vector2(v0.x * f0 + v1.x * f1 + v2.x * f2 + v3.x * f3,
         v0.y * f0 + v1.y * f1 + v2.y * f2 + v3.y * f3);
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
}
