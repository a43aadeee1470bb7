/*
 * Keeps this camera's viewport rect and orthographic size matched, each LateUpdate, to the screen
 * area between two world markers as seen by a source camera. It turns the camera off while the
 * top-left marker is inactive. Start must run first to cache the camera.
 */
using UnityEngine;

/// <summary>
/// Attaching this script to a camera will make it always be in sync with the specified target.
/// </summary>

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour
{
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
			if (topLeft.gameObject.activeInHierarchy)
			{
				Vector3 v0 = sourceCamera.WorldToScreenPoint(topLeft.position);
				Vector3 v1 = sourceCamera.WorldToScreenPoint(bottomRight.position);

				// Screen pixels divided by screen size give 0–1 viewport units; y starts at
				// bottomRight because screen y grows upward.
				var rect = new Rect((v0.x / Screen.width), (v1.y / Screen.height),
					(v1.x - v0.x) / Screen.width, (v0.y - v1.y) / Screen.height);

				var newSize = fullSize * rect.height;

				if (rect != mCam.rect) mCam.rect = rect;
				if (mCam.orthographicSize != newSize) mCam.orthographicSize = newSize;
				mCam.enabled = true;
			}
			else
			{
				mCam.enabled = false;
				return;
			}
		}
	}
}
