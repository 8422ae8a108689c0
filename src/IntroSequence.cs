/*
 * Plays a looping intro on a tk2d scene by chaining iTween animations. Each tween names the next
 * method in "oncomplete", and iTween calls it by name on this GameObject. A round runs itemmove →
 * secondmove → itemDg. The public backscene, drill and clonegone are entry points that each start
 * their own chain. clonegone's chain ends in camerabackmove, which resets the sprites and either
 * replays the round or shows the "next" arrow. All objects are looked up by name on each use, so
 * those names must exist in the scene.
 */
using UnityEngine;

public class IntroSequence : MonoBehaviour {
	/// <summary>
	/// Counts rounds that reached camerabackmove. Values 1 and 2 replay the sequence, and the third
	/// arrival calls endscene, so the item comes in three times.
	/// </summary>
	int endcounter;
	// Use this for initialization
	void Start () {
		endcounter = 0;
		// Starts the first round directly. Later rounds start from resetscene.
		itemmove ();
	}

	/// <summary>
	/// Slides item1 onto the belt while belt2 runs. When the move finishes, iTween calls
	/// secondmove.
	/// </summary>
	void itemmove(){
		iTween.MoveTo(GameObject.Find("item1"),iTween.Hash("x",-8.17247f,"y",0.5940666f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","secondmove","oncompletetarget",this.gameObject));
		beltstart2 ();
	}
	/// <summary>
	/// Moves item1 to x -7.4 and hands off to itemDg. The parallel 0.2 s rotation to z 0 removes
	/// the 18.42° tilt that resetscene applies before every round after the first.
	/// </summary>
	void secondmove(){
		iTween.MoveTo(GameObject.Find("item1"),iTween.Hash("x",-7.4f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","itemDg","oncompletetarget",this.gameObject));
		iTween.RotateTo (GameObject.Find ("item1"), iTween.Hash ("z", 0.0f, "time", 0.2f, "easetype", iTween.EaseType.linear));
	}
	/// <summary>
	/// Makes item1 interactive once it stops, then halts the belt and restores hintclone1 to full
	/// scale after clonegone shrank it.
	/// </summary>
	void itemDg(){
		if (!GameObject.Find ("item1").GetComponent<Draggable> ()) {
			GameObject.Find ("item1").AddComponent<Draggable> ();
		}
		if (!GameObject.Find ("item1").GetComponent<jellyeffect> ()) {
			GameObject.Find ("item1").AddComponent<jellyeffect> ();
		} else {
			iTween.Resume (GameObject.Find ("item1"));
		}
		beltstop2 ();
		GameObject.Find("hintclone1").transform.localScale = new Vector2 (1.0f, 1.0f);
		// With integer arguments, Random.Range excludes the upper bound, so this plays one of
		// random1 to random14.
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Runs the belt2 animation and resumes the tweens on g1 to g3, which beltstop2 pauses. Every
	/// object g1 to g3 must exist.
	/// </summary>
	void beltstart2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Play();
		for(int i=1;i<=3;i++){
			iTween.Resume(GameObject.Find("g"+i));
		}
	}
	void beltstop2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Stop();
		for(int i=1;i<=3;i++){
			iTween.Pause(GameObject.Find("g"+i));
		}
	}
	/// <summary>
	/// Springs obj to its resting spot, then objD makes it draggable.
	/// </summary>
	public void backscene(){
		iTween.MoveTo(GameObject.Find("obj"),iTween.Hash("x",-4.752728f,"y",-1.590975f,"time",1.0f,"easetype",iTween.EaseType.spring,"oncomplete","objD","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Same add-or-resume pattern as itemDg, applied to obj.
	/// </summary>
	void objD(){
		if (!GameObject.Find ("obj").GetComponent<Draggable> ()) {
			GameObject.Find ("obj").AddComponent<Draggable> ();
		}
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		if (!GameObject.Find ("obj").GetComponent<jellyeffect> ()) {
			GameObject.Find ("obj").AddComponent<jellyeffect> ();
		} else {
			iTween.Resume (GameObject.Find ("obj"));
		}
	}
	public void drill(){
		// Shakes very quickly with pingPong looping, which never ends by itself; stopdrill stops it
		// after 3 seconds.
		iTween.ShakeRotation(GameObject.Find("obj"),iTween.Hash("z",-2.0f,"loopType",iTween.LoopType.pingPong,"time",0.01f,"easeType",iTween.EaseType.linear));
		Invoke ("stopdrill", 3.0f);
		GameObject.Find ("drillsound").GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// iTween.Stop ends the endless ping-pong shake on obj. The rotation is then zeroed because the
	/// shake can stop mid-swing.
	/// </summary>
	void stopdrill(){
		iTween.Stop (GameObject.Find ("obj"));
		GameObject.Find ("obj").transform.localRotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
		iTween.MoveTo(GameObject.Find("obj"),iTween.Hash("y",4.57f,"time",1.0f,"easetype",iTween.EaseType.linear));
		// Only the camera pan has a callback. The 1 s rise of obj runs alongside it, and hintD
		// fires when the 2.5 s pan ends.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",1.97f,"time",2.5f,"easetype",iTween.EaseType.linear,"oncomplete","hintD","oncompletetarget",this.gameObject));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("drillsound").GetComponent<AudioSource> ().Stop ();
	}
	/// <summary>
	/// Enables dragging of hint1 after the camera arrives, resuming its wobble if it already has
	/// one.
	/// </summary>
	void hintD(){
		if (!GameObject.Find ("hint1").GetComponent<Draggable> ()) {
			GameObject.Find ("hint1").AddComponent<Draggable> ();
		}
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		if (!GameObject.Find ("hint1").GetComponent<jellyeffect> ()) {
			GameObject.Find ("hint1").AddComponent<jellyeffect> ();
		} else {
			iTween.Resume (GameObject.Find ("hint1"));
		}
	}
	/// <summary>
	/// Pans the camera to x 4.61. After a 0.5 s delay, hintclone1 moves and shrinks to 0.3 at the
	/// same time, and its move triggers changeorder.
	/// </summary>
	public void clonegone(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",4.61f,"time",2.0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(GameObject.Find("hintclone1"),iTween.Hash("x",6.436472f,"y",-0.5672473f,"time",2.0f,"delay",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","changeorder","oncompletetarget",this.gameObject));
		iTween.ScaleTo (GameObject.Find ("hintclone1"), iTween.Hash ("x", 0.3f, "y", 0.3f, "time", 2.0f, "delay", 0.5f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Sorting order 4 drops hintclone1 behind other sprites as it settles. The 2 s shrink outlasts
	/// the 1 s move, so camerabackmove can fire while the scale tween is still running.
	/// </summary>
	void changeorder(){
		iTween.MoveTo(GameObject.Find("hintclone1"),iTween.Hash("x",6.545862f,"y",-0.9318784f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","camerabackmove","oncompletetarget",this.gameObject));
		GameObject.Find ("hintclone1").GetComponent<tk2dSprite> ().SortingOrder = 4;
		iTween.ScaleTo (GameObject.Find ("hintclone1"), iTween.Hash ("x", 0.2f, "y", 0.2f, "time", 2.0f, "easetype", iTween.EaseType.linear));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Puts item1, hint1, hintfront and hintclone1 back to their start positions, rotations,
	/// colours and sorting orders. The three hint sprites get alpha 0 so they start hidden.
	/// </summary>
	void camerabackmove(){
		endcounter++;
		///reset
		GameObject.Find ("item1").transform.localPosition = new Vector2 (-10.71539f, -0.2059516f);
		GameObject.Find ("item1").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("item1").transform.localScale = new Vector2 (1.0f, 1.0f);
		GameObject.Find ("hint1").transform.localPosition = new Vector2 (-1.763218f, -1.540445f);
		GameObject.Find ("item1").transform.localRotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
		GameObject.Find ("hint1").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		GameObject.Find ("hintfront").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		GameObject.Find ("hint1").GetComponent<tk2dSprite> ().SortingOrder = 6;
		GameObject.Find ("hintfront").GetComponent<tk2dSprite> ().SortingOrder = 8;
		GameObject.Find ("hint1").transform.localScale = new Vector2 (1.0f, 1.0f);
		GameObject.Find ("hintclone1").transform.localPosition = new Vector2 (3.755131f, -0.7365915f);
		GameObject.Find ("hintclone1").transform.localRotation = Quaternion.Euler (0.0f, 0.0f, 0.0f);
		GameObject.Find ("hintclone1").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		GameObject.Find ("hintclone1").GetComponent<tk2dSprite> ().SortingOrder = 8;

		// Example: the first pass gives endcounter 1 and the second gives 2, and both pan back and
		// call resetscene. The third gives 3 and goes to endscene.
		if (endcounter <= 2) {
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", -4.75f, "time", 2.5f, "easetype", iTween.EaseType.linear, "oncomplete", "resetscene", "oncompletetarget", this.gameObject));
			GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		} else {
			endscene ();
		}

			}
	/// <summary>
	/// The tilt set here is undone by the RotateTo in secondmove.
	/// </summary>
	void resetscene(){
		GameObject.Find ("item1").transform.localRotation = Quaternion.Euler (0.0f, 0.0f, 18.42f);
		itemmove ();
	}
	/// <summary>
	/// Bounces the "next" arrow in, plays the dust particles and two sounds. When the arrow lands,
	/// nexteffect adds LeftArrowEffect.
	/// </summary>
	public void endscene(){
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 6.566374f, "y", -2.328708f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "nexteffect", "oncompletetarget", this.gameObject));
		GameObject.Find ("KYdustD").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play ();
	}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	/// <summary>
	/// Loads Scene7 with the legacy Application.LoadLevel.
	/// </summary>
	void next(){
		Application.LoadLevel("Scene7");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
