/*
 * Each late update, fits this camera's viewport to the screen area between two world markers seen
 * by a source camera, and scales its orthographic size to the same height fraction; it runs in
 * edit mode too.
 */
using UnityEngine;

[ExecuteInEditMode]
[RequireComponent(typeof(Camera))]
[AddComponentMenu("NGUI/UI/Viewport Camera")]
public class UIViewport : MonoBehaviour {
	public Camera sourceCamera;
	public Transform topLeft;
	public Transform bottomRight;
	public float fullSize = 1f;

	Camera mCam;

	//************************************************************
	// Method :- Start
	// Purpose :- Called when script is started
	// Parameters :-
	//              null
	// Returns :-   null
	//************************************************************
	void Start () {
		mCam = GetComponent<Camera>();
		if (sourceCamera == null) sourceCamera = Camera.main;
	}

	//************************************************************
	// Method :- LateUpdate
	// Purpose :- Called after every update loop ticks
	// Parameters :-
	//              null
	// Returns :-   null
	//************************************************************
	void LateUpdate () {
		if (topLeft != null && bottomRight != null) {
			Vector3 tl = sourceCamera.WorldToScreenPoint(topLeft.position);
			Vector3 br = sourceCamera.WorldToScreenPoint(bottomRight.position);

			// Screen points are pixels from the bottom-left, so dividing by screen size gives a
			// normalized rect: on 1000x500, tl (100,400) and br (600,100) give (0.1, 0.2, 0.5,
			// 0.6).
			Rect scr = new Rect(tl.x / Screen.width,
				br.y / Screen.height,
				(br.x - tl.x) / Screen.width,
				(tl.y - br.y) / Screen.height);

			float size = (fullSize * scr.height);

			// The camera is written only when a value changed.
			if (scr != mCam.rect) mCam.rect = scr;
			if (mCam.orthographicSize != size) mCam.orthographicSize = size;
		}
	}
}
