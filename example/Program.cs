//plays Unity's part: builds the scene from the arguments (x,y,z an enemy) and runs one frame for each line read
using System;
using System.Linq;
using UnityEngine;

// Builds a camera that carries RadarArrows and ExampleScene, and puts one enemy copy into the stub
// scene for each argument. Each input line is then one frame, in this order: set the time, run the
// Invoke calls that are due, record the held keys and update the scene, replay the clicks, then
// repaint both GUIs.
var camera = new GameObject();
camera.AddComponent<Camera>();
var radar = camera.AddComponent<RadarArrows>();
radar.arrow = new Texture();
var scene = camera.AddComponent<ExampleScene>();
scene.enemy = new GameObject { tag = "Enemy" }.transform; //the prefab, not in the scene
foreach (var a in args) {
	var p = a.Split(',').Select(float.Parse).ToArray();
	UnityEngine.Object.Instantiate(scene.enemy, new Vector3(p[0], p[1], p[2]), Quaternion.identity);
}
radar.Start();
string line;
for (int frame = 1; (line = Console.ReadLine()) != null; frame++) {
	// Frame k is at k/10 s, so frame 5 is at 0.5 s.
	Time.time = frame / 10f;
	MonoBehaviour.RunInvokes();
	var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	Input.held.Clear();
	foreach (var w in words) if (Enum.TryParse(w, out KeyCode key)) Input.held.Add(key);
	scene.Update();
	foreach (var w in words.Where(w => w[0] == '#')) { //#N clicks control N, #N=V drags slider N to V
		var c = w.Substring(1).Split('=');
		// A fresh Event restarts the control count, so the ids first number ExampleScene's
		// controls and then carry on through RadarArrows' controls.
		Event.current = new Event { type = EventType.MouseUp, control = int.Parse(c[0]), value = c.Length > 1 ? float.Parse(c[1]) : 0 };
		scene.OnGUI();
		radar.OnGUI();
	}
	Console.WriteLine("-- " + Time.time + " s, camera at " + camera.transform.position + " facing " + camera.transform.forward);
	// Repainting last means the values changed by the clicks are printed after this frame's
	// header.
	Event.current = new Event { type = EventType.Repaint };
	scene.OnGUI();
	radar.OnGUI();
}
