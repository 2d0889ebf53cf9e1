/*
 * Runs the built example as a separate dotnet process, giving it input lines and enemy arguments,
 * and splits the output at the frame headers. The tests then check the camera pose, the GUI rows
 * and the arrow lines. The last test instead drives the stub classes inside the test process and
 * reads the console output they write.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class ExampleTests {
	//runs the example as its users do; item k of the result is frame k's header and screen, and what frame k+1 writes before its header
	static string[] Frames (string input, params string[] args) {
		var start = new ProcessStartInfo("dotnet") { RedirectStandardInput = true, RedirectStandardOutput = true };
		start.ArgumentList.Add(Path.Combine(AppContext.BaseDirectory, "Example.dll"));
		foreach (var a in args) start.ArgumentList.Add(a);
		var p = Process.Start(start);
		p.StandardInput.Write(input);
		p.StandardInput.Close();
		var output = p.StandardOutput.ReadToEnd();
		p.WaitForExit();
		// Item 0 holds the instantiate lines and whatever frame 1 prints before its header.
		return output.Split("-- ");
	}

	static string Lines (string line, int count) { return string.Concat(Enumerable.Repeat(line + "\n", count)); }

	[Fact]
	public void KeysMoveAndTurnTheCamera () {
		// Frame 1 holds only W and frames 2 to 91 hold RightArrow, so f[91] shows the camera after
		// 90 such frames.
		var f = Frames("W\n" + Lines("RightArrow", 90));
		Assert.Contains("camera at (0.0, 0.5, 0.0) facing (0.0, 0.0, 1.0)", f[1]);
		Assert.Contains("facing (1.0, 0.0, 0.0)", f[91]);
	}

	[Fact]
	public void ButtonsToggleAndSliderTuneTheRadar () {
		// In frame 1 the clicks hit controls 3, 5, 7 and 8 and drag slider 9 to 90; frame 2 clicks
		// control 6.
		var f = Frames("#3 #5 #7 #8 #9=90\n#6\n");
		foreach (var s in new[] { "2[-] 0.6 3[+]", "4[-] 20.1 5[+]", "6[-] 32 7[+]", "8[ ] Hover on-screen", "9<90>" }) Assert.Contains(s, f[1]);
		Assert.Contains("6[-] 30 7[+]", f[2]);
	}

	[Fact]
	public void SpawnEnemyInstantiatesOne () {
		Assert.Single(Frames("#1\n")[0].Split('\n'), l => l.StartsWith("instantiate Enemy at ("));
		//enemies spawned after the first was found get arrows too; blind spot 0 shows those behind
		var f = Frames("#1\n" + Lines("", 5) + "#2 #2 #2 #2 #2 #1 #1\n" + Lines("", 4));
		// Splitting on the phrase gives more than two pieces only when frame 10 draws at least two
		// arrows.
		Assert.True(f[10].Split("arrow at").Length > 2, f[10]);
	}

	[Fact]
	public void OffScreenEnemyGetsAnEdgeArrowFromHalfASecond () {
		// Each frame adds 0.1 s, so f[4] is at 0.4 s and f[5] is the first frame at 0.5 s.
		var f = Frames(Lines("", 6), "150,0,50");
		Assert.DoesNotContain("arrow", f[4]);
		Assert.Contains("arrow at (770, 234) size 30 turned -7.6", f[5]);
		Assert.Contains("arrow at (770, 234) size 30 turned -7.6", f[6]);
	}

	[Fact]
	public void BehindArrowsKeepTheirSideOutsideTheBlindSpot () {
		var f = Frames(Lines("", 5), "30,0,-50", "0,-20,-50", "0,-100,-50")[5];
		// The piece count minus one is the number of arrows, so only two of the three enemies get
		// one.
		Assert.Equal(2, f.Split("arrow at").Length - 1);
		Assert.Contains("arrow at (770, 28) size 30 turned -33.7", f);
		Assert.Contains("arrow at (385, 570) size 30 turned 90", f);
	}

	[Fact]
	public void OnScreenArrowHoversUnlessToggledOff () {
		// Frames 1 to 5 are empty, frame 6 drags slider 9 to 180 and frame 7 clicks toggle 8.
		var f = Frames(Lines("", 5) + "#9=180\n#8\n", "0,0,50");
		Assert.Contains("arrow at (385, 77) size 30 turned 90", f[5]);
		Assert.Contains("turned 180", f[6]);
		Assert.DoesNotContain("arrow", f[7]);
	}

	[Fact]
	public void SetupCheckStopsTheArrows () {
		var output = new StringWriter();
		// The stubs write to Console directly, so the redirected writer captures the setup
		// messages.
		Console.SetOut(output);
		// Only Instantiate adds objects to the shared stub scene, which gives the radars an enemy
		// they could aim at.
		UnityEngine.Object.Instantiate(new GameObject { tag = "Enemy" }.transform, new Vector3(150, 0, 50), Quaternion.identity);
		var noArrow = new GameObject();
		noArrow.AddComponent<Camera>();
		var noCamera = new GameObject().AddComponent<RadarArrows>();
		noCamera.arrow = new Texture();
		var radars = new[] { noArrow.AddComponent<RadarArrows>(), noCamera };
		foreach (var r in radars) r.Start();
		// Moving the time forward by one second makes any Invoke that Start scheduled within that
		// second due.
		Time.time += 1;
		MonoBehaviour.RunInvokes();
		Event.current = new Event { type = EventType.Repaint };
		foreach (var r in radars) r.OnGUI();
		Assert.Contains("Please attach an arrow texture to the RadarArrow script.", output.ToString());
		Assert.Contains("RadarArrows must be attach to a camera.", output.ToString());
		Assert.DoesNotContain("arrow at", output.ToString());
	}
}
