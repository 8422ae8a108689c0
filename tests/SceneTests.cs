using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// The engine stand-in and the game keep their state in statics, as Unity does: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public class SceneTests {
	/// <summary>
	/// Loads the scene in the host and plays the steps, one command a line, as the start does; gives
	/// back what was printed.
	/// </summary>
	static string play (string scene, string steps) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			Host host = new Host ();
			host.load (scene);
			foreach (string line in steps.Split ('\n')) {
				if (!host.ended) host.run (line);
			}
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	const string scoopAndDeliver = "drag obj stone\nwait 2\ndrag obj col\nwait 6\n";

	[Fact]
	public void scene2PoursTheWaterAndAsksForScene4 () {
		string output = play ("Scene2", "wait 2\ndrag object stone\nwait 2\ndrag object stone\nwait 2\ndrag object stone\nwait 4\ndrag item1 stone\nwait 8\n"
			+ "tap machine\nwait 5\ntap machine\nwait 12\ndrag bowl stone2\nwait 10\nshow stone3\ntap next");
		Assert.Matches (@"stone3 position \S+ \S+ scale \S+ \S+ rotation \S+ alpha [1-9]", output);
		Assert.Matches (@"particles KYdustD[\s\S]*level Scene4", output);
	}

	[Fact]
	public void scene3BringsNextInWithItsParticles () {
		string output = play ("Scene3", "call endscene\nwait 1\nshow next");
		Assert.Contains ("particles subpar1\nparticles subpar2", output);
		Assert.Contains ("next position 8.91 -1.14", output);
	}

	[Fact]
	public void scene4ShrinksTheStoneThreeTimesAndAsksForScene5 () {
		string output = play ("Scene4", "wait 1.5\n" + scoopAndDeliver + scoopAndDeliver + scoopAndDeliver
			+ "show stone\ntap plate\nwait 1\ndrag colorbox firstani\nwait 1\ntap plate\nwait 2\ntap next");
		Assert.Matches (@"stone position \S+ \S+ scale 0.70 0.70 ", output);
		Assert.Matches (@"particles KYdustD[\s\S]*level Scene5", output);
	}

	[Fact]
	public void scene5BreaksTheThirdItemAndAsksForScene6 () {
		string check = "wait 3\ndrag hammer checkcol\nwait 15\n";
		string output = play ("Scene5", "wait 3\ndrag item4 garbage\nwait 4\ndrag item1 hint1\n" + check + "drag item2 hint2\n" + check
			+ "drag item3 hint3\nwait 3\ndrag hammer checkcol\nwait 6\nshow hint3\ndrag hint3 garbage\nwait 3\ntap next");
		Assert.Matches (@"hint3 position .* sprite ss ", output);
		Assert.Matches (@"ad ShowUnityAd[\s\S]*level Scene6", output);
	}

	[Fact]
	public void scene6PlaysThreeRoundsAndAsksForScene7 () {
		string round = "drag item1 hint1\nwait 1.5\ndrag obj hint1\nwait 6.5\ndrag hint1 hintclone1\n";
		string output = play ("Scene6", "wait 2\n" + round + "wait 9\n" + round + "wait 9\n" + round + "wait 5\ntap next");
		Assert.Equal (3, Regex.Matches (output, "sound drillsound").Count);
		Assert.Matches (@"particles KYdustD[\s\S]*level Scene7", output);
	}

	[Fact]
	public void scene7PaintsWithTheChosenColourAndAsksForScene8 () {
		string items = "tap nextbtn\nwait 0.5\ntap s4\nwait 5\nshow bowllayer\ndrag bowl col\nwait 8\ndrag tool col\nwait 6\n"
			+ "drag item1 hint1\nwait 2.5\ndrag item2 hint2\nwait 2.5\ndrag item3 hint3\nwait 10\n";
		// One object comes back as item2 and item3: it ends with one Draggable and one jellyeffect.
		play ("Scene7", items);
		Assert.Single (UnityEngine.GameObject.Find ("item3").GetComponents<Draggable> ());
		Assert.Single (UnityEngine.GameObject.Find ("item3").GetComponents<jellyeffect> ());
		string output = play ("Scene7", items + "show changehint2\n"
			+ "drag changehint1 hintt1\nwait 4\ndrag changehint2 hintt2\nwait 4\ndrag changehint3 hintt3\nwait 4\ntap next");
		Assert.Equal (4, PlayScene.parnum);
		Assert.Matches (@"bowllayer position .* sprite color4 ", output);
		Assert.Matches (@"changehint2 position .* sprite object4 ", output);
		Assert.Matches (@"particles KYdustD[\s\S]*level Scene8", output);
	}

	[Fact]
	public void scene8TurnsThreeObjectsIntoDecorationsAndEndsWithItsButtons () {
		// Scene7 leaves the chosen colour in PlayScene.parnum for this scene.
		PlayScene.parnum = 4;
		string round = "tap machine\nwait 1.5\ndrag object1 deco1\ntap machine\nwait 3.5\nshow deco1\nshow object1\ntap machine\nwait 3.5\ndrag deco1 hint1\n";
		string output = play ("Scene8", "wait 3.5\n" + round + "wait 7.5\n" + round + "wait 7.5\n" + round + "wait 5\ntap rateus\ntap home\nwait 1");
		Assert.Equal (3, Regex.Matches (output, @"deco1 position .* sprite deco4 ").Count);
		Assert.Equal (3, Regex.Matches (output, @"object1 position .* sprite object4 ").Count);
		Assert.Matches (@"ready:.* home retry rateus\nad RateUs\nlevel Scene1\n$", output);
	}

	[Fact]
	public void dropsAreTakenOnlyOnTheirEnabledTargetOnceAndShowAHiddenTarget () {
		string output = play ("Scene4", "wait 1.5\nshow obj\ndrag obj objfront\nshow obj\ndrag obj col\nshow obj\ndrag obj stone\nwait 2\n"
			+ "show obj\ndrag obj stone\nshow obj\ndrag obj col\nwait 6\nshow firstani");
		// Onto the wrong object, onto col while it is off for the scoop, and a second scoop before the
		// delivery: each time obj is back where it was picked up, where a taken drop would leave it.
		Assert.Equal (5, Regex.Matches (output, @"obj position 0.54 0.71 ").Count);
		// The delivery grows firstani once.
		Assert.Matches (@"firstani position \S+ \S+ scale 0.33 0.33 ", output);
		output = play ("Scene6", "wait 2\ndrag item1 hint1\nshow item1\nshow hint1");
		Assert.Matches (@"item1 position .* alpha 0.00 .*\nhint1 position .* alpha 1.00 ", output);
	}

	[Fact]
	public void disabledButtonsSendNothingAndTheStripLocksAtItsEnds () {
		string output = play ("Scene7", "tap s4\nwait 0.5\n" + string.Concat (Enumerable.Repeat ("tap nextbtn\nwait 0.3\n", 6))
			+ "show objectsparent\nshow nextbtn\n" + string.Concat (Enumerable.Repeat ("tap backbtn\nwait 0.3\n", 6)) + "show objectsparent\nshow backbtn");
		Assert.Equal (0, PlayScene.parnum);
		Assert.Matches (@"objectsparent position 10.00 .*\nnextbtn position .* button no ", output);
		Assert.Matches (@"objectsparent position 0.00 .*\nbackbtn position .* button no ", output);
	}
}
