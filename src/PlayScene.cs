/*
 * Runs a multi-step scene as chains of iTween tweens, where each "oncomplete" names the next
 * method and iTween calls it by name on this GameObject. Choosing a colour through items(num)
 * stores num in parnum, which later picks the "color", "waterpar" and "object" sprite and particle
 * names. The bowl chain then leads to the tool. toolout starts three rounds with one reused item
 * object, and backscene advances them. The third round starts changeobject, and three changehint
 * rounds run through changehintmove and outhintt before endscene. nextbtn and backbtn scroll the
 * selection strip by 2 units and enable or disable themselves at its ends.
 */
using UnityEngine;
using System.Collections;

public class PlayScene : MonoBehaviour {
	/// <summary>
	/// Set by items and used to build the names "waterpar"+parnum and "object"+parnum. Because it
	/// is public static, every PlayScene instance shares one value.
	/// </summary>
	public static int parnum;
	public static int toolcounter;
	/// <summary>
	/// Counts items that have arrived in stopitem1. backscene uses it to pick the item name and to
	/// decide whether to send another item or finish.
	/// </summary>
	int itemcounter;
	/// <summary>
	/// Counts changehintmove calls, as 1 to 3 for each hint round and 4 to end.
	/// </summary>
	int changehintcounter;
	// Use this for initialization
	void Start () {
		changehintcounter = 0;
		itemcounter = 0;
		toolcounter = 0;
		parnum = 0;
		// The s1 to s6 selection buttons stay disabled and half transparent until nextbtn enables
		// them.
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("s" + i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("s" + i).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.5f);
		}
		beltstop1 ();
		beltstop2 ();
	}
	/// <summary>
	/// Belt1 covers the tweens on g1 to g6 and belt2 covers g7 to g12. Each start/stop pair resumes
	/// or pauses the tweens of its own range.
	/// </summary>
	void beltstart1(){
		GameObject.Find ("belt1").GetComponent<tk2dSpriteAnimator> ().Play();
		for(int i=1;i<=6;i++){
			iTween.Resume(GameObject.Find("g"+i));
		}
	}
	void beltstop1(){
		GameObject.Find ("belt1").GetComponent<tk2dSpriteAnimator> ().Stop();
				for(int i=1;i<=6;i++){
			iTween.Pause(GameObject.Find("g"+i));
				}
	}
	void beltstart2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Play();
		for(int i=7;i<=12;i++){
			iTween.Resume(GameObject.Find("g"+i));
				}
	}
	void beltstop2(){
		GameObject.Find ("belt2").GetComponent<tk2dSpriteAnimator> ().Stop();
				for(int i=7;i<=12;i++){
			iTween.Pause(GameObject.Find("g"+i));
				}
	}
	/// <summary>
	/// Handles a colour choice. It disables and dims every selection and scroll button so nothing
	/// else can be chosen, then starts the chain wood1 → cameramove1 → bowlmove → bowlD.
	/// </summary>
	void items(int num){
		parnum = num;
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("s" + i).GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("s" + i).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.42745098f);
		}
		GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("nextbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.42745098f);
		GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = false;
		GameObject.Find ("backbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.42745098f);
		// Shows the chosen colour in the bowl, for example num 3 selects the sprite "color3". That
		// sprite must exist in the collection.
		GameObject.Find ("bowllayer").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("bowllayer").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("color" + num));
		// Parenting the selection strip to wood1 makes the strip rise with wood1 in the tween
		// below.
		GameObject.Find ("objectsparent").transform.parent = GameObject.Find ("wood1").transform;
		iTween.MoveTo(GameObject.Find("wood1"),iTween.Hash("y",6.03f,"time",1.0f,"delay",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","cameramove1","oncompletetarget",this.gameObject));
	}
	void cameramove1(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-0.74f,"time",2.0f,"easetype",iTween.EaseType.linear,"oncomplete","bowlmove","oncompletetarget",this.gameObject));	
	}
	void bowlmove(){
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",2.828532f,"y",-1.610293f,"time",1.0f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","bowlD","oncompletetarget",this.gameObject));
	}
	void bowlD(){
		GameObject.Find ("bowl").AddComponent<Draggable> ();
		GameObject.Find ("bowl").AddComponent<jellyeffect> ();
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Tips the bowl to 58.8°. bowlparstart then pours, bowlstoppar tips the bowl back, outbowl
	/// removes it and toolmove brings in the tool.
	/// </summary>
	public void bowlrot(){
		iTween.RotateTo(GameObject.Find("bowl"),iTween.Hash("z",58.8f,"time",1.0f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","bowlparstart","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// The sorting orders place bowllayer between bowl and bowlfront while pouring. Shrinking
	/// bowllayer to zero over 3 s times the pour, and the particles stop when the shrink completes.
	/// </summary>
	void bowlparstart(){
		GameObject.Find ("bowl").GetComponent<tk2dSprite> ().SortingOrder = 7;
		GameObject.Find ("bowlfront").GetComponent<tk2dSprite> ().SortingOrder = 10;
		GameObject.Find ("bowllayer").GetComponent<tk2dSprite> ().SortingOrder = 8;
		GameObject.Find ("waterpar" + parnum).GetComponent<ParticleSystem> ().Play ();
		iTween.ScaleTo (GameObject.Find ("bowllayer"), iTween.Hash ("x", 0.0f, "y", 0.0f, "time", 3.0f, "easetype", iTween.EaseType.linear,"oncomplete","bowlstoppar","oncompletetarget",this.gameObject));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Stops the same "waterpar"+parnum system that bowlparstart started, which relies on parnum
	/// staying unchanged during the pour.
	/// </summary>
	void bowlstoppar(){
		GameObject.Find ("waterpar" + parnum).GetComponent<ParticleSystem> ().Stop ();
		iTween.RotateTo (GameObject.Find ("bowl"), iTween.Hash ("z", 0.0f, "time", 1.0f, "easetype", iTween.EaseType.easeInOutElastic,"oncomplete","outbowl","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Raises all three bowl sprites to 50–52 so the bowl draws above the scene while it leaves.
	/// </summary>
	void outbowl(){
		iTween.MoveTo(GameObject.Find("bowl"),iTween.Hash("x",11.48f,"y",0.22f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","toolmove","oncompletetarget",this.gameObject));
		GameObject.Find ("bowl").GetComponent<tk2dSprite> ().SortingOrder = 50;
		GameObject.Find ("bowlfront").GetComponent<tk2dSprite> ().SortingOrder = 52;
		GameObject.Find ("bowllayer").GetComponent<tk2dSprite> ().SortingOrder = 51;
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	void toolmove(){
		iTween.MoveTo(GameObject.Find("tool"),iTween.Hash("x",-1.334049f,"y",-1.18012f,"time",1.0f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","toolD","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Makes the tool draggable and destroys both DepthMask objects once the tool arrives.
	/// </summary>
	void toolD(){
		GameObject.Find ("tool").AddComponent<Draggable> ();
		GameObject.Find ("tool").AddComponent<jellyeffect> ();
		Destroy (GameObject.Find ("DepthMask1"));
		Destroy (GameObject.Find ("DepthMask2"));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	}
	/// <summary>
	/// Scrolls the selection strip 2 units right, hides Arrow3 and enables the six buttons. nextbtn
	/// stays disabled until the 0.2 s move completes, which prevents repeated presses during the
	/// scroll.
	/// </summary>
	void nextbtn(){
		GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo(GameObject.Find("objectsparent"),iTween.Hash("x",GameObject.Find("objectsparent").transform.position.x+2.0f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","nextBtnfalse","oncompletetarget",this.gameObject));
		GameObject.Find ("Arrow3").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		for (int i = 1; i <= 6; i++) {
			GameObject.Find ("s" + i).GetComponent<tk2dButton> ().enabled = true;
			GameObject.Find ("s" + i).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		}
	}
	/// <summary>
	/// Re-enables scrolling after a move. Example: a press that leaves the strip at x 9.0 or more
	/// dims and disables next and leaves back enabled, marking the right end.
	/// </summary>
	void nextBtnfalse(){
		GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("backbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = true;
		if (GameObject.Find ("objectsparent").transform.position.x >= 9.0f) {
			GameObject.Find ("nextbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.42745098f);
			GameObject.Find ("backbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
			GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = false;
			GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = true;
		}
	}
	/// <summary>
	/// Disables back while the strip moves 2 units left. backBtnfalse turns it back on.
	/// </summary>
	void backbtn(){
		GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("backbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = false;
		iTween.MoveTo(GameObject.Find("objectsparent"),iTween.Hash("x",GameObject.Find("objectsparent").transform.position.x-2.0f,"time",0.2f,"easetype",iTween.EaseType.linear,"oncomplete","backBtnfalse","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// If the strip lands within ±0.81 of x 0, back is dimmed and disabled as the left end, and
	/// next stays enabled.
	/// </summary>
	void backBtnfalse(){
	
		GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = true;
		GameObject.Find ("nextbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
		GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = true;
		if (GameObject.Find ("objectsparent").transform.position.x >= -0.81f) {
			if (GameObject.Find ("objectsparent").transform.position.x <= 0.81f) {
				GameObject.Find ("backbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.42745098f);
				GameObject.Find ("nextbtn").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 1.0f);
				GameObject.Find ("backbtn").GetComponent<tk2dButton> ().enabled = false;
				GameObject.Find ("nextbtn").GetComponent<tk2dButton> ().enabled = true;
			}
		}
	}
	/// <summary>
	/// Removes the tool's Draggable and BoxCollider so it can no longer be grabbed. The tool then
	/// rises and the camera moves to the item belt.
	/// </summary>
	public void toolout(){
		Destroy (GameObject.Find ("tool").GetComponent<Draggable> ());
		Destroy (GameObject.Find ("tool").GetComponent<BoxCollider> ());
		iTween.MoveTo(GameObject.Find("tool"),iTween.Hash("y",4.41f,"time",1.0f,"easetype",iTween.EaseType.linear,"oncomplete","cameramove2","oncompletetarget",this.gameObject));
	}
	void cameramove2(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-3.59f,"time",2.0f,"easetype",iTween.EaseType.linear,"oncomplete","objectstartin","oncompletetarget",this.gameObject));
	}
	/// <summary>
	/// Slides item1 in on a running belt1. stopitem1 runs when the item arrives.
	/// </summary>
	void objectstartin(){
	iTween.MoveTo(GameObject.Find("item1"),iTween.Hash("x",-7.297981f,"time",2.0f,"easetype",iTween.EaseType.linear,"oncomplete","stopitem1","oncompletetarget",this.gameObject));
		beltstart1 ();
	}
	/// <summary>
	/// Increments itemcounter first, so the name built below matches the object that just arrived,
	/// for example item1 on the first arrival.
	/// </summary>
	void stopitem1(){
		
		itemcounter++;
		beltstop1 ();
		// The reused object keeps both from the first round, so later rounds resume its paused wobble.
		if(!GameObject.Find("item"+itemcounter).GetComponent<Draggable>()){
			GameObject.Find("item"+itemcounter).AddComponent<Draggable>();
			GameObject.Find("item"+itemcounter).AddComponent<jellyeffect>();
		}else{
			iTween.Resume(GameObject.Find("item"+itemcounter));
		}
	

	}
	/// <summary>
	/// Resets the current item to its start position, scale and colour. For itemcounter 1 or 2, it
	/// renames that same object to the next item name and sends it back in. For 3, it switches
	/// every hint sprite to "object"+parnum and starts changeobject.
	/// </summary>
	public void backscene(){
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
		GameObject.Find ("item"+itemcounter).transform.localPosition = new Vector2 (-10.44f, -0.8941786f);
		GameObject.Find ("item"+itemcounter).transform.localScale = new Vector2 (1.0f, 1.0f);
		GameObject.Find ("item"+itemcounter).GetComponent<tk2dSprite>().color = new Color(1.0f,1.0f,1.0f,1.0f);
		if(itemcounter==1){
            // Renaming the object makes the "item"+itemcounter lookup in stopitem1 find it after
            // the counter increments to 2.
            GameObject.Find("item1").transform.name = "item2";
            iTween.MoveTo(GameObject.Find("item2"), iTween.Hash("x", -7.297981f, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "stopitem1", "oncompletetarget", this.gameObject));
			beltstart1();
		}
		if(itemcounter==2){
            GameObject.Find("item2").transform.name = "item3";
            iTween.MoveTo(GameObject.Find("item3"), iTween.Hash("x", -7.297981f, "time", 2.0f, "easetype", iTween.EaseType.linear, "oncomplete", "stopitem1", "oncompletetarget", this.gameObject));
			beltstart1();
		}
		if(itemcounter==3){
			for (int i = 1; i <= 3; i++) {
				GameObject.Find ("changehint" + i).GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("changehint" + i).GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + parnum));
			}
			GameObject.Find ("hintt1").GetComponent<tk2dSprite> ().SetSprite (GameObject.Find ("hintt1").GetComponent<tk2dSprite> ().Collection.GetSpriteIdByName ("object" + parnum));
			StartCoroutine (changeobject ());
		}

	
	}
	/// <summary>
	/// Fades changehint1 to changehint3 in one after another by 0.01 alpha per wait. Each loop ends
	/// only when alpha goes above 1.0, so a hint starting at 0 takes about 101 steps. The coroutine
	/// then destroys hint1 to hint3 and pans the camera, which leads to changehintmove.
	/// </summary>
	IEnumerator changeobject(){
	
		for (int i = 1; i <= 3; i++) {
			while(GameObject.Find("changehint"+i).GetComponent<tk2dSprite>().color.a<=1.0f){
				GameObject.Find ("changehint" + i).GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, GameObject.Find ("changehint" + i).GetComponent<tk2dSprite> ().color.a + 0.01f);
				yield return new WaitForSeconds (0.01f);
			}
		}
		for (int i = 1; i <= 3; i++) {
			Destroy (GameObject.Find ("hint" + i));
		}
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",1.89f,"time",2.0f,"easetype",iTween.EaseType.linear,"oncomplete","changehintmove","oncompletetarget",this.gameObject));
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	
	}
	/// <summary>
	/// Runs one hint round per call. Calls 1 to 3 raise changehint1 to changehint3 to y 0.34, which
	/// is followed by changehintDg, and call 4 ends the scene.
	/// </summary>
	void changehintmove(){

		changehintcounter++;
		beltstop2 ();
		if (changehintcounter == 1) {
		
		
			iTween.MoveTo (GameObject.Find ("changehint" + changehintcounter), iTween.Hash ("y", 0.34f, "time", 1.0f, "easetype", iTween.EaseType.linear,"oncomplete","changehintDg","oncompletetarget",this.gameObject));
		}
		if (changehintcounter == 2) {
            // The single hintt object is reused. It is renamed to match the counter so that
            // outhintt can find it, put back at its start position and hidden with alpha 0.
            GameObject.Find("hintt1").transform.name = "hintt2";
			GameObject.Find ("hintt2").transform.localPosition = new Vector2 (5.091707f, -1.015862f);
			iTween.MoveTo (GameObject.Find ("changehint" + changehintcounter), iTween.Hash ("y", 0.34f, "time", 1.0f, "easetype", iTween.EaseType.linear,"oncomplete","changehintDg","oncompletetarget",this.gameObject));
			GameObject.Find ("hintt2").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		}
		if (changehintcounter == 3) {
            GameObject.Find("hintt2").transform.name = "hintt3";
			GameObject.Find ("hintt3").transform.localPosition = new Vector2 (5.091707f, -1.015862f);
			iTween.MoveTo (GameObject.Find ("changehint" + changehintcounter), iTween.Hash ("y", 0.34f, "time", 1.0f, "easetype", iTween.EaseType.linear,"oncomplete","changehintDg","oncompletetarget",this.gameObject));
			GameObject.Find ("hintt3").GetComponent<tk2dSprite> ().color = new Color (1.0f, 1.0f, 1.0f, 0.0f);
		}
		if(changehintcounter==4){
			endscene();
		}
	}
	/// <summary>
	/// changehintcounter was already incremented in changehintmove, so this targets the hint that
	/// just moved up.
	/// </summary>
	void changehintDg(){
		GameObject.Find ("changehint" + changehintcounter).AddComponent<Draggable> ();
		GameObject.Find ("changehint" + changehintcounter).AddComponent<jellyeffect> ();
		GameObject.Find ("random" + Random.Range (1, 15)).GetComponent<AudioSource> ().Play ();
	
	}
	/// <summary>
	/// Moves the current hintt off to x 7.99 after 1.1 s. belt2 restarts at 1 s through Invoke,
	/// just before the move, and changehintmove stops belt2 again when the move completes.
	/// </summary>
	public void outhintt(){
		
		iTween.MoveTo (GameObject.Find ("hintt" + changehintcounter), iTween.Hash ("x", 7.99f, "time", 1.5f, "delay", 1.1f, "easetype", iTween.EaseType.linear,"oncomplete","changehintmove","oncompletetarget",this.gameObject));
		Invoke ("beltstart2", 1.0f);

			}
	/// <summary>
	/// Bounces the "next" arrow down to y -0.3, plays the dust particles and two sounds. When the
	/// arrow lands, nexteffect adds LeftArrowEffect.
	/// </summary>
	public void endscene(){

		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("y", -0.3f, "time", 1.0f, "easetype", iTween.EaseType.easeOutBounce, "oncomplete", "nexteffect", "oncompletetarget", this.gameObject));
		GameObject.Find ("KYdustD").GetComponent<ParticleSystem> ().Play ();
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play ();


		}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	/// <summary>
	/// Loads Scene8 with the legacy Application.LoadLevel.
	/// </summary>
	void next(){

		Application.LoadLevel ("Scene8");
	}

	// Update is called once per frame
	void Update () {
	
	}
}
