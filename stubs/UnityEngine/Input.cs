// Stand-in for the Unity engine's input and camera: the touches, mouse position and keys that the
// console start feeds for a frame, and a camera showing 1080 x 1920 pixels at 100 pixels a world
// unit, world origin at the centre of the screen.
namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode { None = 0, Escape = 27 }

	public static class Input
	{
		internal static KeyCode? keyDown;

		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static Vector3 mousePosition { get; internal set; }

		public static bool GetKeyDown(KeyCode key) => keyDown == key;
	}

	public class Camera : Behaviour
	{
		const float pixelsPerUnit = 100, width = 1080, height = 1920;

		public static Camera main { get; } = new Camera();

		public Vector3 ScreenToWorldPoint(Vector3 position) =>
			new Vector3((position.x - width / 2) / pixelsPerUnit, (position.y - height / 2) / pixelsPerUnit, 0);

		public Vector3 WorldToScreenPoint(Vector3 position) =>
			new Vector3(position.x * pixelsPerUnit + width / 2, position.y * pixelsPerUnit + height / 2, 0);
	}
}
