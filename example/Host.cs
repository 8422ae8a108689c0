// Stand-in for Unity's player: it creates a scene's named objects and its scene script (Unity's scene
// files are not here), lets game time pass, and passes the player's taps and drags on to the engine
// stand-in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

public class Host {
	/// <summary>
	/// Every scene's objects, then each scene's own with its script. A name ending in * starts hidden;
	/// name=message is a button that sends message to the scene script, with its number where # follows;
	/// a1..3 stands for a1, a2 and a3.
	/// </summary>
	const string common = "tk2dCamera next=next KYdustD task4 task5 random1..14";
	static Dictionary<string, (Type, string)> scenes = new Dictionary<string, (Type, string)> {
		{ "Scene2", (typeof (SceneController), "object item1 stone crack1..2* stone1..3* hammersound machine=machinebtn Arrow2 rop zigzag rode bowl Arrow3 water waterpar watersound") },
		{ "Scene3", (typeof (NextLevelController), "subpar1..2") },
		{ "Scene4", (typeof (ClayBowlScene), "obj objfront stone col plate=platebtn Arrow1..4 firstani colorbox sixthani") },
		{ "Scene5", (typeof (BeltHammerScene), "maineparent item1..4 belt1..2 g1..14 hammer checkcol hint1* hammersound breaksound garbage") },
		{ "Scene6", (typeof (IntroSequence), "item1 belt2 g1..3 obj drillsound hint1* hintfront* hintclone1*") },
		{ "Scene7", (typeof (PlayScene), "s1..6=items# nextbtn=nextbtn backbtn=backbtn objectsparent wood1 bowllayer bowl bowlfront waterpar1..6 tool col DepthMask1..2 Arrow3 item1 hint1..3* changehint1..3* hintt1* belt1..2 g1..12") },
		{ "Scene8", (typeof (MachineSceneController), "object1 deco1* hint1* machine=machinebtn Arrow1 front1..2 home=home retry=retry rateus=rateus belt1..2 g1..12 DepthMask") },
	};
	static tk2dSpriteCollectionData collection = new tk2dSpriteCollectionData { spriteNames = expand ("color1..6 object1..6 deco1..6 ss").ToArray () };
	List<GameObject> objects = new List<GameObject> ();
	MonoBehaviour script;
	string level;
	/// <summary>
	/// True once Scene1, the home screen that is not in this code, is asked for.
	/// </summary>
	public bool ended;

	public Host () { Engine.onLoadLevel = name => level = name; }

	/// <summary>
	/// Unloads the scene that is playing and loads the one named, with its script on the first object.
	/// Objects stand 2 apart in a row, so that no two boxes overlap; objectsparent stands at 0. The scene's
	/// first frame runs here, with its script's Start, before the player can touch anything.
	/// </summary>
	public bool load (string scene) {
		if (!scenes.TryGetValue (scene, out (Type type, string names) found)) {
			Console.WriteLine ("no " + scene);
			return false;
		}
		Engine.clear ();
		objects.Clear ();
		foreach (string token in expand (found.type.Name + " " + common + " " + found.names)) {
			string[] parts = token.Split ('=');
			GameObject g = new GameObject (parts[0].TrimEnd ('*'));
			g.transform.position = g.name == "objectsparent" ? new Vector3 () : new Vector3 (2 * objects.Count + 2, 10, 0);
			g.AddComponent<BoxCollider> ();
			g.AddComponent<tk2dSprite> ().Collection = collection;
			g.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, parts[0].EndsWith ("*") ? 0 : 1);
			g.AddComponent<tk2dSpriteAnimator> ();
			g.AddComponent<AudioSource> ();
			g.AddComponent<ParticleSystem> ();
			if (parts.Length > 1) {
				tk2dButton button = g.AddComponent<tk2dButton> ();
				button.targetObject = objects[0];
				button.messageName = parts[1].TrimEnd ('#');
				if (parts[1].EndsWith ("#")) button.messageValue = int.Parse (g.name.TrimStart ("abcdefghijklmnopqrstuvwxyz".ToCharArray ()));
			}
			objects.Add (g);
		}
		GameObject.Find ("tk2dCamera").AddComponent<Camera> ();
		script = (MonoBehaviour)objects[0].AddComponent (found.type);
		Engine.step (Engine.frame);
		return true;
	}

	/// <summary>
	/// Plays one of the player's commands: wait, tap, drag, call or show.
	/// </summary>
	public void run (string line) {
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0]) {
		case "wait":
			Engine.step (float.Parse (words[1], CultureInfo.InvariantCulture));
			Console.WriteLine ("ready:" + string.Concat (objects.Where (usable).Select (o => " " + o.name)));
			break;
		case "tap":
			if (find (words[1]) is GameObject tapped) {
				Engine.press (tapped);
				Engine.release ();
			}
			break;
		case "drag":
			if (find (words[1]) is GameObject dragged && find (words[2]) is GameObject onto) {
				Engine.press (dragged);
				Engine.drag (onto.transform.position);
				Engine.release ();
			}
			break;
		case "call":
			MethodInfo method = script.GetType ().GetMethod (words[1]);
			if (method == null) Console.WriteLine ("no " + words[1]);
			else method.Invoke (script, null);
			break;
		case "show":
			if (find (words[1]) is GameObject shown) Console.WriteLine (describe (shown));
			break;
		default:
			Console.WriteLine ("no " + words[0]);
			break;
		}
		if (level == null) return;
		string next = level;
		level = null;
		ended = next == "Scene1" || !load (next);
	}

	GameObject find (string name) {
		GameObject g = GameObject.Find (name);
		if (!g) Console.WriteLine ("no " + name);
		return g;
	}

	/// <summary>
	/// What the player can use now: an object holding a Draggable, or an enabled button on an enabled box.
	/// </summary>
	static bool usable (GameObject g) {
		tk2dButton button = g.GetComponent<tk2dButton> ();
		BoxCollider box = g.GetComponent<BoxCollider> ();
		return g && (g.GetComponent<Draggable> () != null || button != null && button.enabled && box != null && box.enabled);
	}

	static string describe (GameObject g) {
		Transform t = g.transform;
		tk2dSprite sprite = g.GetComponent<tk2dSprite> ();
		tk2dButton button = g.GetComponent<tk2dButton> ();
		BoxCollider box = g.GetComponent<BoxCollider> ();
		return string.Format (CultureInfo.InvariantCulture, "{0} position {1:0.00} {2:0.00} scale {3:0.00} {4:0.00} rotation {5:0.00} alpha {6:0.00} sprite {7} button {8} collider {9} draggable {10}",
			g.name, t.position.x, t.position.y, t.localScale.x, t.localScale.y, t.localRotation.eulerAngles.z, sprite.color.a,
			sprite.Collection.spriteNames[sprite.spriteId], yes (button != null && button.enabled), yes (box != null && box.enabled), yes (g.GetComponent<Draggable> () != null));
	}

	static string yes (bool value) { return value ? "yes" : "no"; }

	/// <summary>
	/// Spells out each a1..3 of the words: a1 a2 a3, with what follows the number kept on each.
	/// </summary>
	static IEnumerable<string> expand (string words) {
		foreach (string word in words.Split (' ')) {
			int dots = word.IndexOf ("..");
			if (dots < 0) {
				yield return word;
				continue;
			}
			int start = dots;
			while (char.IsDigit (word[start - 1])) start--;
			int end = dots + 2;
			while (end < word.Length && char.IsDigit (word[end])) end++;
			for (int n = int.Parse (word.Substring (start, dots - start)); n <= int.Parse (word.Substring (dots + 2, end - dots - 2)); n++) {
				yield return word.Substring (0, start) + n + word.Substring (end);
			}
		}
	}
}
