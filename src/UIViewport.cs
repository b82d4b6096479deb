/*
 * Each frame after updates, fits this camera's viewport to the screen rectangle between two
 * markers as seen by a source camera, with orthographic size scaled by its height.
 */
using UnityEngine;

/// <summary>
/// Camera parent script is used to viewport one camera's RenderTexture onto another camera.
/// The rectangle is defined by the two anchors. Can be used for anything, like sub-screens in games (missile views, etc).
/// </summary>

[ExecuteInEditMode]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[RequireComponent(typeof(Camera))]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	void Start()
	{
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	void LateUpdate()
	{
		if (topLeft != null && bottomRight != null)
		{
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);
			// On a 1000x500 screen, tl at (100,400) and br at (300,150) gives x 0.1, y 0.3, width
			// 0.2, height 0.5; y comes from br because screen y grows upward.
			Rect rect = new Rect(tl.x / Screen.width, br.y / Screen.height, (br.x - tl.x) / Screen.width, (tl.y - br.y) / Screen.height);
			float dist = fullSize * rect.height;

			if (rect != mCam.rect) mCam.rect = rect;
			if (mCam.orthographicSize != dist) mCam.orthographicSize = dist;
		}
	}
}
