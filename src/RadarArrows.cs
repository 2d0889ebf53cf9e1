using UnityEngine;

public class RadarArrows : MonoBehaviour {
	//adjustable variables
	public Texture arrow; //texture to be used for arrow
	public float size = 30; //adjustable size of the arrows
	public string tagToFind = "Enemy"; //set tag to find for arrows attach to object with this tag
	public bool hoverOnScreen = true;
	public float distanceAbove = 20; //distance the point is projected from the object
	public float blindSpot = 0.5f; //makes the arrow disappear within the allowed threshold
	public float hoverAngle = 270; //angle at which the point is projected around the object
	//----------------------

	//calculations done per frame
	private float xCenter;
	private float yCenter;
	private float halfSize;
	private float screenSlope;
	//-------------------------------

	private bool errorless = false; //if false, the arrows will not render
	private Camera cam; //camera attached
	private GameObject[] objects; //objects to point to

	public void Start () {
		Camera thisCamera = gameObject.GetComponent(typeof(Camera)) as Camera;
		if (gameObject.GetComponent(typeof(Camera))) {
			cam = thisCamera;
			if (arrow != null) errorless = true;
			else {
				Debug.Log("Please attach an arrow texture to the RadarArrow script.");
				errorless = false;
			}
		} else {
			Debug.Log("RadarArrows must be attach to a camera.");
			errorless = false;
		}

		// Tagged objects are gathered half a second later, and NoStart gathers them again every
		// half second.
		Invoke("NoStart",0.5f);
	}

	public void NoStart () { //wait for everything to load, then grab objects to point to
		objects = GameObject.FindGameObjectsWithTag(tagToFind);
		// gathering again lets enemies spawned later get an arrow too.
		Invoke("NoStart",0.5f);
	}

	//here we determine the position and angle of the arrows for each object
	public void OnGUI () {
		// Drawing only happens during Repaint; OnGUI also runs for layout and input events, which
		// would otherwise repeat the work. objects stays null until NoStart has run, and ?. skips those frames.
		if (Event.current.type.Equals(EventType.Repaint) && errorless && objects?.Length > 0) { //run if there are no errors
			xCenter = cam.pixelWidth / 2; //basic calculations are applied early in order to minimalize computational expense
			yCenter = cam.pixelHeight / 2;
			screenSlope = (float)cam.pixelHeight / cam.pixelWidth;
			halfSize = size / 2;

			foreach (GameObject obj in objects) { //done for every narget (enemy) in scene
				// hoverAngle 270 gives angle 90, so poz is cam.up and the point sits distanceAbove
				// units above the object.
				float angle = hoverAngle - 180;
				float rads = angle * Mathf.Deg2Rad;
				Vector3 poz = cam.transform.right * Mathf.Cos(rads) + cam.transform.up * Mathf.Sin(rads);

				Vector3 projectedPos = obj.transform.position + poz * distanceAbove;

				var screenPos = cam.WorldToViewportPoint(projectedPos); //convert the world space projected point to a screenpoint

				// Behind the camera the viewport projection comes out mirrored through the centre, so
				// x and y are flipped around 0.5 to keep the arrow on the side the object is really on.
				if (screenPos.z < 0) { //makes sure the point will be in a straight flip (put the point exactly behind the screen)
					screenPos.x = 1 - screenPos.x;
					screenPos.y = 1 - screenPos.y;
				}

				// Behind the camera, an arrow is shown only when the point is outside the
				// blindSpot square on x or on y; blindSpot 0.5 hides 0.25 to 0.75.
				if (screenPos.z > 0 || (screenPos.z < 0 && (screenPos.x > 0.5f + (blindSpot / 2) || screenPos.x < 0.5f - (blindSpot / 2) || screenPos.y < 0.5f - (blindSpot / 2) || screenPos.y > 0.5f + (blindSpot / 2)))) { 
					float pointX = screenPos.x * cam.pixelWidth; //multiply by screenspace to get actually screen position
					// Viewport y grows upward while GUI y grows downward, so it is flipped.
					float pointY = cam.pixelHeight - (screenPos.y * cam.pixelHeight);

					if (screenPos.z < 0 || pointY < 0 || pointY > cam.pixelHeight || pointX < 0 || pointX > cam.pixelWidth) { //line above; if everything is off-screen, take effect
						//calculate angle the arrow must be rotated to point at object, also position the arrow
						float newAngle = CalculateAngle(cam.pixelWidth / 2,cam.pixelHeight / 2,pointX,pointY); //calculate angle arrow should be shown at
						Vector2 pos = ProjectToEdge(pointX,pointY); //project the screenpoint onto the edge of the screen

						GUIUtility.RotateAroundPivot(newAngle,pos); //rotate the arrow to that angle, placed on the edge (projectToEdge does this)
						Graphics.DrawTexture(new Rect(pos.x - halfSize,pos.y - halfSize,size,size),arrow); //draw arrow texture at position

						GUIUtility.RotateAroundPivot(-newAngle,pos); //rotate the arrow back (this might not be necessary)
					} else if (hoverOnScreen) { //on-screen, hover the arrow at the point, pointing back at the object
						Vector2 pos = new Vector2(pointX,pointY);

						GUIUtility.RotateAroundPivot(180 - angle,pos);
						Graphics.DrawTexture(new Rect(pointX - halfSize,pointY - halfSize,size,size),arrow);

						GUIUtility.RotateAroundPivot(angle - 180,pos);
					}
				}
			}
		}
	}

	public float CalculateAngle (float x1, float y1, float x2, float y2) {
		float dx = x2 - x1;
		float dy = y2 - y1;
		// dx of 0 makes dy/dx infinite, and Atan returns ±90°, which is still the right direction.
		float angleRad = Mathf.Atan(dy / dx);
		float angle = angleRad * 180 / Mathf.PI;

		// Atan only covers -90° to 90°, so points left of centre get 180° added.
		if (dx < 0) angle += 180;
		return angle; //return angle of arrow for position on edge of screen
	}

	//because official documentation sucks and doesn't explain well how to place something at the edge of the screen
	public Vector2 ProjectToEdge (float x2,float y2) {
		float x1 = x2 - (cam.pixelWidth / 2);
		float y1 = y2 - (cam.pixelHeight / 2);
		float slope = y1 / x1;
		Vector2 point = new Vector2(0,0);

		// When the slope from the centre is shallower than the screen diagonal, the ray meets a
		// left or right edge, otherwise the top or bottom.
		if (slope <= screenSlope && slope >= -screenSlope) {
			// Scales the offset so the arrow's centre lands halfSize in from the edge; e.g. width
			// 800, size 30: (400-15)/x1.
			float orientation = (xCenter - halfSize)/x1;
			if (x1 < 0) {
				point.x = halfSize;
				orientation *= -1;
			} else point.x = cam.pixelWidth - halfSize;
			point.y = yCenter + y1 * orientation; 
		} else {
			float orientation = (yCenter - halfSize)/y1;
			if (y1 < 0) {
				point.y = halfSize;
				orientation *= -1;
			} else point.y = cam.pixelHeight - halfSize;
			point.x = xCenter + x1 * orientation; 
		}

		return point;
	}
}
