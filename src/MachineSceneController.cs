/*
 * Runs a three-round conveyor-and-machine sequence by chaining iTween callbacks. Each tween's
 * oncomplete names the next method on this object, so the flow goes Start, itemmove, cameramove1,
 * machinebtntrue, then to machinebtn presses that open and close the front panels. Between
 * presses, decomove and changedeco swap the decoration. The int and bool fields carry state across
 * these callbacks. hintmove leads to resetscene, which either restarts from itemmove or, after the
 * third round, reveals and enables the home, retry and rateus buttons.
 */
using UnityEngine;

public class MachineSceneController : MonoBehaviour {
	/// <summary>
	/// Counts machine presses within one cycle. A value of 1 opens the front panels, and 2 closes
	/// them and resets the count to 0.
	/// </summary>
	int machinecounter;
	/// <summary>
	/// Set by changedeco once the decoration sprite has been swapped inside the machine, and
	/// cleared by decoDg. While it is true, the next opening skips making object1 draggable and
	/// sends the camera to the decoration instead.
	/// </summary>
	bool decochanged;
	/// <summary>
	/// Number of completed resetscene passes. Rounds restart while it is at most 2, so the third
	/// completion ends the scene.
	/// </summary>
	int endcounter;
	// Use this for initialization
	void Start () {
		endcounter = 0;
		decochanged = false;
		machinecounter = 0;
		// Belt2 and its g7..g12 tweens stay paused until hintmove starts them.
		beltstop2 ();
		// The end buttons lose their colliders and have their tk2dButton disabled here. They
		// cannot be pressed until stopbtn re-adds the colliders and re-enables the buttons.
		Destroy (GameObject.Find ("home").GetComponent<BoxCollider> ());
		Destroy (GameObject.Find ("retry").GetComponent<BoxCollider> ());
		Destroy (GameObject.Find ("rateus").GetComponent<BoxCollider> ());
		GameObject.Find ("home").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("retry").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("rateus").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("machine").GetComponent<tk2dButton> ().enabled = false;
		// object1 and deco1 both start with the "object" sprite while hint1 shows "deco";
		// changedeco later switches deco1 to "deco".
		GameObject.Find ("object1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("object1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + PlayScene.parnum));
		GameObject.Find ("hint1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("hint1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("deco" + PlayScene.parnum));
		GameObject.Find ("deco1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("deco1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + PlayScene.parnum));
		itemmove ();
	}
	void itemmove(){
		// Every link in the chain is started this way: the tween's oncomplete names a method on
		// this GameObject, so renaming a callback method breaks the sequence.
		iTween.MoveTo (GameObject.Find ("object1"), iTween.Hash ("x", -7.150857f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "cameramove1", "oncompletetarget", this.gameObject));
		beltstart1 ();
	}
	void cameramove1(){
		iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", -3.14f, "time", 1f, "easetype", iTween.EaseType.linear, "oncomplete", "machinebtntrue", "oncompletetarget", this.gameObject));
		beltstop1 ();
		// Random.Range with int arguments excludes the upper bound, so this picks one of random1
		// through random14. The same pattern recurs throughout.
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
	}
	void objDg(){
		// On the second opening, front2's 1s tween fires objDg before the 2s camera tween fires
		// decoDg. So decochanged is still true here and object1 is left alone.
		if(!decochanged){
			// object1 is reused each round and keeps both, so later rounds resume its paused wobble.
			if(!GameObject.Find("object1").GetComponent<Draggable>()){
				GameObject.Find("object1").AddComponent<Draggable>();
				GameObject.Find("object1").AddComponent<jellyeffect>();
			}else{
				iTween.Resume(GameObject.Find("object1"));
			}
		}
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
	}
	void machinebtn(){
		machinecounter++;
		// Worked trace: the first press sets the counter to 1 and opens the panels. The second
		// press closes them, triggers decomove and resets the counter to 0. The third press then
		// opens them again, this time with decochanged true.
		if(machinecounter==1){
			iTween.MoveTo (GameObject.Find ("front1"), iTween.Hash ("x", -3.44f, "time", 1f, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find ("front2"), iTween.Hash ("x", 1.45f, "time", 1f, "easetype", iTween.EaseType.spring,"oncomplete","objDg","oncompletetarget",this.gameObject));
			if(decochanged){
				iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 3.68f, "time", 2f, "easetype", iTween.EaseType.linear,"oncomplete","decoDg","oncompletetarget",this.gameObject));
			}
		}
		if(machinecounter==2){
			iTween.MoveTo (GameObject.Find ("front1"), iTween.Hash ("x", -1.877221f, "time", 1f, "easetype", iTween.EaseType.spring));
			iTween.MoveTo (GameObject.Find ("front2"), iTween.Hash ("x", -0.03941619f, "time", 1f, "easetype", iTween.EaseType.spring,"oncomplete","decomove","oncompletetarget",this.gameObject));
			machinecounter = 0;
		}
		// Every press disables the machine button, hides the arrow and turns off the collider.
		// machinebtntrue undoes all three when the next tween ends.
		GameObject.Find ("machine").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 0f);
		GameObject.Find ("machine").GetComponent<BoxCollider> ().enabled = false;
	}
	void decomove(){
		iTween.MoveTo (GameObject.Find ("deco1"), iTween.Hash ("x", -0.05f, "time", 2f, "easetype", iTween.EaseType.linear, "oncomplete", "machinebtntrue", "oncompletetarget", this.gameObject));
		// changedeco runs 0.8s into deco1's 2s move, so the sprite swap happens mid-travel, before
		// machinebtntrue re-enables the button.
		Invoke("changedeco",0.8f);
	}
	void decoDg(){
		if (!GameObject.Find ("deco1").GetComponent<Draggable> ()) {
			GameObject.Find ("deco1").AddComponent<Draggable> ();
			GameObject.Find ("deco1").AddComponent<jellyeffect> ();
		} else {
			iTween.Resume (GameObject.Find ("deco1"));
		}
		decochanged= false;
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
	}
	void changedeco(){
		//機械内演出
		GameObject.Find ("deco1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("deco1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("deco" + PlayScene.parnum));
		decochanged = true;
		// object1 is returned to its start position at full alpha, ready for the next round's
		// itemmove.
		GameObject.Find ("object1").transform.localScale = new Vector2 (0.9f,0.9f);
		GameObject.Find ("object1").transform.localPosition = new Vector2 (-10.2f,-1.095841f);
		GameObject.Find ("object1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("deco1").transform.localScale = new Vector2 (1f,1f);
	}
	public void machinebtntrue(){
		GameObject.Find ("machine").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("Arrow1").GetComponent<tk2dSprite> ().color = new Color (1f, 1f, 1f, 1f);
		GameObject.Find ("machine").GetComponent<BoxCollider> ().enabled = true;
		beltstop1 ();
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
	}
	void beltstart1(){
		GameObject.Find ("belt1").GetComponent<tk2dSpriteAnimator> ().Play ();
		// Belt1 is paired with g1..g6 and belt2 with g7..g12. Pausing and resuming those tweens
		// keeps them in step with the belt animation.
		for (int i = 1; i <= 6; i++) {
			iTween.Resume (GameObject.Find ("g" + i));
		}
	}
	void beltstop1(){
		GameObject.Find ("belt1").GetComponent<tk2dSpriteAnimator> ().Stop ();
		for (int i = 1; i <= 6; i++) {
			iTween.Pause (GameObject.Find ("g" + i));
		}
	}
	void beltstart2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Play ();
		for (int i = 7; i <= 12; i++) {
			iTween.Resume (GameObject.Find ("g" + i));
		}
	}
	void beltstop2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Stop ();
		for (int i = 7; i <= 12; i++) {
			iTween.Pause (GameObject.Find ("g" + i));
		}
	}
	public void hintmove(){
		// Moves hint1 along belt2 for 2.5s, then resetscene runs.
		iTween.MoveTo (GameObject.Find ("hint1"), iTween.Hash ("x", 11.03f, "time", 2.5f, "easetype", iTween.EaseType.linear, "oncomplete", "resetscene", "oncompletetarget", this.gameObject));
		beltstart2 ();
	}
	/// <summary>
	/// Restores hint1, deco1 and object1 to their starting layout and sprites, and closes the
	/// panels after a 0.2s delay. It also clears machinecounter so the next press opens the panels.
	/// </summary>
	void resetscene(){
		GameObject.Find ("hint1").transform.localScale = new Vector2 (1f,1f);
		GameObject.Find ("hint1").transform.localPosition = new Vector2 (4.450421f, -0.96f);
		GameObject.Find ("hint1").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,0f);
		GameObject.Find("hint1").GetComponent<tk2dSprite>().SortingOrder = 20;
		beltstop2 ();

		GameObject.Find ("deco1").transform.localScale = new Vector2 (0.9f,0.9f);
		GameObject.Find ("deco1").transform.localPosition = new Vector2 (-1.87f,-1.452095f);
		GameObject.Find ("deco1").GetComponent<tk2dSprite> ().color = new Color (1f,1f,1f,0f);
		GameObject.Find("deco1").GetComponent<tk2dSprite>().SortingOrder = 2;

		GameObject.Find("object1").GetComponent<tk2dSprite>().SortingOrder = 20;
		GameObject.Find ("object1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("object1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + PlayScene.parnum));
		GameObject.Find ("hint1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("hint1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("deco" + PlayScene.parnum));
		GameObject.Find ("deco1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("deco1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + PlayScene.parnum));

		iTween.MoveTo (GameObject.Find ("front1"), iTween.Hash ("x", -1.877221f, "time", 1f, "delay", 0.2f, "easetype", iTween.EaseType.spring));
		iTween.MoveTo (GameObject.Find ("front2"), iTween.Hash ("x", -0.03941619f, "time", 1f, "delay", 0.2f, "easetype", iTween.EaseType.spring));
		machinecounter = 0;
		endcounter++;
		// Trace: endcounter goes 1, 2, 3 over successive calls. Values 1 and 2 send the camera
		// back and restart itemmove. Value 3 runs finalbuttons, moves the camera to the end view
		// and removes DepthMask.
		if(endcounter<=2){
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", -4.62f, "time", 2f, "easetype", iTween.EaseType.linear,"oncomplete","itemmove","oncompletetarget",this.gameObject));
			GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
		}else{
			finalbuttons();
			iTween.MoveTo (GameObject.Find ("tk2dCamera"), iTween.Hash ("x", 4.76f, "time", 1f, "easetype", iTween.EaseType.linear));
			GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
			Destroy(GameObject.Find("DepthMask"));
		}
	}
	void finalbuttons(){
		// Three tweens run on each button at once: a move to its local slot, a spin, and a scale
		// to 1. Only rateus's scale names stopbtn as its oncomplete, so all three buttons are
		// finished from that one 1s callback.
		iTween.MoveTo (GameObject.Find ("home"), iTween.Hash ("x", 4.331527f,"y",-0.47f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("retry"), iTween.Hash ("x", 6.33f,"y",-0.33f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("rateus"), iTween.Hash ("x", 8.46f,"y",-0.3f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear));
		// The spin is a looping rotation that never completes on its own, so stopbtn has to stop
		// it explicitly.
		iTween.RotateTo (GameObject.Find ("home"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed",1000f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("retry"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed",1000f, "easeType", iTween.EaseType.linear));
		iTween.RotateTo (GameObject.Find ("rateus"), iTween.Hash ("z", -1080f, "loopType", iTween.LoopType.loop, "speed",1000f, "easeType", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("home"), iTween.Hash ("x", 1f,"y",1f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("retry"), iTween.Hash ("x", 1f,"y",1f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear));
		iTween.ScaleTo (GameObject.Find ("rateus"), iTween.Hash ("x", 1f,"y",1f, "time", 1f, "islocal",true, "easetype", iTween.EaseType.linear,"oncomplete","stopbtn","oncompletetarget",this.gameObject));
	}
	void stopbtn(){
		// iTween.Stop removes every tween on each button, including the looping spin. Rotation is
		// then zeroed, because the stopped spin would otherwise leave the button at whatever angle
		// it had reached.
		iTween.Stop (GameObject.Find ("home"));
		iTween.Stop (GameObject.Find ("retry"));
		iTween.Stop (GameObject.Find ("rateus"));
		GameObject.Find ("home").transform.localRotation = Quaternion.Euler(0,0,0);
		GameObject.Find ("retry").transform.localRotation = Quaternion.Euler(0,0,0);
		GameObject.Find ("rateus").transform.localRotation = Quaternion.Euler(0,0,0);
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("home").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("retry").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("rateus").GetComponent<tk2dButton> ().enabled = true;
		// These restore the colliders that Start destroyed, alongside re-enabling the tk2dButton
		// components above.
		GameObject.Find ("home").AddComponent<BoxCollider>();
		GameObject.Find ("retry").AddComponent<BoxCollider>();
		GameObject.Find ("rateus").AddComponent<BoxCollider>();
		GameObject.Find ("home").AddComponent<LeftArrowEffect> ();
		GameObject.Find ("retry").AddComponent<ButtonEffect> ();
		GameObject.Find ("rateus").AddComponent<rightarrow> ();
		endscene ();
		TsAdsManager.ShowChartboost ();
	}
	public void endscene(){
		GameObject.Find ("KYdustD").GetComponent<ParticleSystem> ().Play();
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play();
	}
	void home(){
		 Application.LoadLevel ("Scene1");
	}
	void retry(){
		Application.LoadLevel ("Scene2");

	}
	void rateus(){
		TsAdsManager.RateUs ();

	}
	// Update is called once per frame
	void Update () {
	
	}
}
