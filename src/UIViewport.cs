using UnityEngine;

/// <summary>
/// Add this script to a camera that has been set up to draw into a texture.
/// Once done, add it to a UI panel as a texture. This will ensure that the
/// texture is always resized to match the edges of the viewport, even if
/// you change its properties later on.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
	/// <summary>
	/// Falls back to Camera.main in Start when left unset.
	/// </summary>
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start ()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate ()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Builds a normalized viewport rect from the two markers. Screen y grows upward, so
			// the bottom-right marker gives the rect's y. On a 1000x800 screen, tl (100,600) and
			// br (300,200) give (0.1, 0.25, 0.2, 0.5).
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height,
				(br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);

			float size = fullSize * rect.height;
			// Assigns only when the value changed.
			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
