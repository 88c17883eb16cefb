/*
 * Fits this camera's viewport to the screen rectangle spanned by two world markers, as seen
 * through a source camera that defaults to the main camera. Each LateUpdate turns the markers into
 * normalised viewport coordinates and scales the orthographic size by the rectangle's height.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
[ExecuteInEditMode]
public class UIViewport : MonoBehaviour
{
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;
	private Camera mCam;

	private void Start()
	{
		this.mCam = this.camera;
		if (this.sourceCamera == null)
		{
			this.sourceCamera = Camera.main;
		}
	}

	private void LateUpdate()
	{
		if (this.topLeft != null && this.bottomRight != null)
		{
			Vector3 topLeftPoint = this.sourceCamera.WorldToScreenPoint(this.topLeft.position);
			Vector3 bottomRightPoint = this.sourceCamera.WorldToScreenPoint(this.bottomRight.position);
			// Screen y grows upward, so the bottom-right marker gives the rect's bottom edge; on a
			// 1000x500 screen with markers at (100,400) and (300,100), the rect is x 0.1, y 0.2,
			// width 0.2, height 0.6.
			Rect rect = new Rect(topLeftPoint.x / Screen.width, bottomRightPoint.y / Screen.height, (bottomRightPoint.x - topLeftPoint.x) / Screen.width, (topLeftPoint.y - bottomRightPoint.y) / Screen.height);
			// With fullSize 1 and height 0.6, size is 0.6.
			float size = this.fullSize * rect.height;
			if (rect != this.mCam.rect)
			{
				this.mCam.rect = rect;
			}
			if (this.mCam.orthographicSize != size)
			{
				this.mCam.orthographicSize = size;
			}
		}
	}
}
