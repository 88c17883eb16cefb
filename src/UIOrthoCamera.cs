/*
 * Keeps an orthographic camera's size at half its viewport pixel height times its world y-scale.
 */
using UnityEngine;

[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Orthographic Camera")]
[ExecuteInEditMode]
public class UIOrthoCamera : MonoBehaviour
{
	Camera mCam;
	Transform mTrans;

	void Start()
	{
		mCam = camera;
		mTrans = transform;
		mCam.orthographic = true;
	}

	void Update()
	{
		float y0 = mCam.rect.yMin * Screen.height;
		float y1 = mCam.rect.yMax * Screen.height;
		// E.g. full-height viewport on an 800-pixel screen at scale 1 gives 400.
		float targetOrthoSize = (y1 - y0) * 0.5f * mTrans.lossyScale.y;

		if (!Mathf.Approximately(mCam.orthographicSize, targetOrthoSize))
		{
			mCam.orthographicSize = targetOrthoSize;
		}
	}
}
