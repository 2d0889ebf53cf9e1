/*
 * Moves and turns this object from the keyboard each frame, and draws a panel that spawns copies
 * of enemy and edits the RadarArrows component on the same object, whose fields are written
 * directly so its next draw uses them.
 */
using UnityEngine;

public class ExampleScene : MonoBehaviour {
	
	public Transform enemy; //create an enemy object we can assign later - temporary

	public void Update () {
		//move off center pos - temporary-------
		transform.Translate(Vector3.up * ((Input.GetKey(KeyCode.W) ? 1 : 0) - (Input.GetKey(KeyCode.S) ? 1 : 0)) / 2);
		// One key of a pair gives 1 or -1, both or neither give 0, and dividing the vector by 2
		// makes half a unit per frame along the local axis.
		transform.Translate(Vector3.right * ((Input.GetKey(KeyCode.D) ? 1 : 0) - (Input.GetKey(KeyCode.A) ? 1 : 0)) / 2);
		transform.Translate(Vector3.forward * ((Input.GetKey(KeyCode.Space) ? 1 : 0) - (Input.GetKey(KeyCode.LeftAlt) ? 1 : 0)) / 2);
		// Turns one degree per frame about the local axis.
		transform.Rotate(Vector3.up * ((Input.GetKey(KeyCode.RightArrow) ? 1 : 0) - (Input.GetKey(KeyCode.LeftArrow) ? 1 : 0)));
		transform.Rotate(Vector3.right * ((Input.GetKey(KeyCode.DownArrow) ? 1 : 0) - (Input.GetKey(KeyCode.UpArrow) ? 1 : 0)));
		//---------------------------------
	}

	public void OnGUI () {
		//GUI Stuff-----------------------------------------------
		RadarArrows rcs = gameObject.GetComponent(typeof(RadarArrows)) as RadarArrows;

		if (GUILayout.Button("Spawn Enemy")) {
			// Integer Range excludes the maximum, so each axis lands from -100 to 99.
			Instantiate(enemy,new Vector3(Random.Range(-100,100),Random.Range(-100,100),Random.Range(-100,100)),Quaternion.identity);
		}

		GUILayout.Label("Blind Spot");
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("-")) rcs.blindSpot -= 0.1f;
		GUILayout.Label(rcs.blindSpot.ToString());
		if (GUILayout.Button("+")) rcs.blindSpot += 0.1f;
		// Rounding to one decimal stops 0.1f steps drifting: 0.30000001 becomes 3 after ×10, then
		// 0.3.
		rcs.blindSpot = Mathf.Round(rcs.blindSpot*10)/10;
		GUILayout.EndHorizontal();

		GUILayout.Label("Distance Above");
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("-")) rcs.distanceAbove -= 0.1f;
		GUILayout.Label(rcs.distanceAbove.ToString());
		if (GUILayout.Button("+")) rcs.distanceAbove += 0.1f;
		rcs.distanceAbove = Mathf.Round(rcs.distanceAbove*10)/10;
		GUILayout.EndHorizontal();

		GUILayout.Label("Size");
		GUILayout.BeginHorizontal();
		if (GUILayout.Button("-")) rcs.size -= 2;
		GUILayout.Label(rcs.size.ToString());
		if (GUILayout.Button("+")) rcs.size += 2;
		GUILayout.EndHorizontal();

		rcs.hoverOnScreen = GUILayout.Toggle(rcs.hoverOnScreen, "Hover on-screen");

		GUILayout.Label("Hover Angle");
		rcs.hoverAngle = GUILayout.HorizontalSlider(rcs.hoverAngle, 0, 360);
		//-------------------------------------------------------
	}
}
