/*
 * Lets the player drag a path from this object with the mouse, draws it as a smoothed curve and
 * moves the object along it. A mouse press restarts the path, dragging adds spaced points and
 * rebuilds the curve, and Update steers toward the next point, trimming points and vertices as
 * they are reached.
 */
using UnityEngine;
using System.Collections.Generic;

[RequireComponent(typeof(Collider2D))]
[RequireComponent(typeof(LineRenderer))]
public class SmoothPath : MonoBehaviour 
{
	private LineRenderer lineRenderer;
	
	public float minDistance = 0.5f; //необходимая дистанция
	public float speed = 3;          //скорость
	public float rotation = 5;       //скорость поворота
	public bool rotate = true;
	
	/// <summary>
	/// Raw dragged points; points[1] is the current movement target.
	/// </summary>
	private List<Vector2> points = new List<Vector2 >();
	/// <summary>
	/// Curve vertices: ten samples per segment, plus one trailing copy of the latest point that the
	/// next drag step replaces.
	/// </summary>
	private List<Vector3> vertices = new List<Vector3 >();
	
	void Start ()
	{
		lineRenderer = GetComponent<LineRenderer>();
	}
	
	void Update () 
	{
		if (points.Count > 2)
		{
			//двигаем объект
			Vector3 direction = (points[1] - (Vector2)transform.position).normalized;
			transform.Translate(direction * speed * Time.deltaTime, Space.World);

			//поворачиваем объект 
			float angle = Mathf.Atan2(direction.y, direction.x) * Mathf.Rad2Deg;
			// Subtracting 90 degrees points the local up axis, not the right axis, along the
			// direction.
			transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.AngleAxis(angle - 90, Vector3.forward), Time.deltaTime*rotation);		
			
			//если объект приблизился к следующей точке на необходимое расстояние, то удаляем все ненужное
			if (Vector2.Distance(points[1],transform.position) < 0.5f) 
			{
				points.RemoveAt(0);
				// Drops the ten samples of the segment that began at the point just removed.
				vertices.RemoveRange(0,10);
				SetLines();
			}
		}
	}
	
	void OnMouseDown()
	{
		points.Clear();
		vertices.Clear();	
		GetComponent<LineRenderer>().SetVertexCount(0);
		Vector3 point = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		points.Add(point);
	}
	
	void OnMouseDrag()
	{
		Vector3 nextPoint = Camera.main.ScreenToWorldPoint(Input.mousePosition);
		nextPoint.z = transform.position.z;
		//если расстояние до следующей точки больше необходимого
		if (Vector3.Distance(nextPoint, points[points.Count - 1]) >= minDistance)
		{
			points.Add(nextPoint);
			if (points.Count > 2)
			{
				// Removes the trailing latest-point vertex from the previous step, so the new
				// segment continues from there.
				if (vertices.Count > 0) vertices.RemoveAt(vertices.Count-1);
				//интерполируем между четырьмя последними точками
				Vector2 p0 = points[Mathf.Max(points.Count-4, 0)];                    
				// With three points the indices clamp, so p0 and p1 are both the first point and
				// the curve starts there.
				Vector2 p1 = points[Mathf.Max(points.Count-3, 0)];                    
				Vector2 p2 = points[Mathf.Max(points.Count-2, 0)];                    
				Vector2 p3 = points[Mathf.Max(points.Count-1, 0)];
				for (float j = 0; j < 1; j += 0.1f)
				{
					Vector2 point = Interpolate(p0, p1, p2, p3, j);
					vertices.Add(new Vector3(point.x, point.y, 1));
				}
				//добавляем саму точку
				vertices.Add(new Vector3(nextPoint.x, nextPoint.y, 1f));
			}
			SetLines();
		}	
	}

	void SetLines()
	{
		lineRenderer.SetVertexCount(vertices.Count);
		for (int i = 0; i < vertices.Count; i++)
		{
			lineRenderer.SetPosition(i, vertices[i]);                           
		}
	}


	Vector2 Interpolate(Vector2 v0, Vector2 v1, Vector2 v2, Vector2 v3, float u)
	{
		//интерполяционные коэффициенты
		float uu = u*u;                                                 
		float uuu = uu*u;
		
		// Catmull-Rom weights: at u = 0 only w1 is 1, and at u = 1 only w2 is 1, so each segment
		// runs from v1 to v2.
		float w0 = -0.5f * uuu + uu - 0.5f * u;
		float w1 = 1.5f * uuu - 2.5f * uu + 1f;
		float w2 = -1.5f * uuu + 2f * uu +0.5f * u;
		float w3 = 0.5f * uuu - 0.5f * uu;
		
		//интерполированная точка
		Vector2 p = new Vector2(v0.x*w0 + v1.x*w1 + v2.x*w2 + v3.x*w3,
		                        v0.y*w0 + v1.y*w1 + v2.y*w2 + v3.y*w3); 
		return p;
	}

}
