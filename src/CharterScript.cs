using UnityEngine;

/// <summary>
/// Walks its object along a path: an object carrying PathShow, whose children in hierarchy order
/// are the points. It faces the next point and moves there at speed units a second, takes the
/// following point on arrival, and after the last starts again from the first.
/// </summary>
public class CharterScript : MonoBehaviour {
	public PathShow path;
	public float speed = 5f;
	int next;

	void Update () {
		// The first entry is the path object itself, as in PathShow.
		Transform[] points = path.GetComponentsInChildren<Transform>();
		Transform point = points[next + 1];
		transform.LookAt(point);
		transform.position = Vector3.MoveTowards(transform.position, point.position, speed * Time.deltaTime);
		if (transform.position == point.position)
		{
			next = (next + 1) % (points.Length - 1);
		}
	}
}
