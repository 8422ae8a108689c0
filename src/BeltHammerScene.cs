/*
 * Runs a conveyor-and-hammer sequence as a chain of iTween animations. Public methods start a
 * step, and each later step is reached through an iTween oncomplete or an Invoke that names a
 * method on this object by string, so renaming a private method here silently breaks the chain.
 * Scene objects are looked up by name with GameObject.Find on each use. An item passes through
 * checkobject's hammer swings and endcheck, then a camera-and-belt ride carries a hint object
 * along belt2 before the camera returns for the next item. itemcounter selects the hint by name
 * and whether the third check breaks hint3 instead of riding it.
 */
using UnityEngine;
using System.Xml.Serialization;
public class BeltHammerScene : MonoBehaviour {
	// Use this for initialization
	int itemcounter;
	/// <summary>
	/// Counts hammersoundplay1 calls; its parity decides play or stop, and nothing here resets it
	/// between checks.
	/// </summary>
	int hammersoundcounter;
	void Start () {
		hammersoundcounter=0;
		itemcounter=0;
		// Pauses belt2's g7 to g14 tweens before the intro; belt1 is paused in garbageDg, once the
		// intro move has finished.
		beltstop2();
		// Slides maineparent to the origin over 2.5 s; garbageDg fires only on arrival, so item4
		// is not draggable during the intro.
		iTween.MoveTo(GameObject.Find("maineparent"),iTween.Hash("x",0.0f,"y",0.0f,"time",2.5f,"easetype",iTween.EaseType.linear,"oncomplete","garbageDg","oncompletetarget",gameObject));
	}
	void garbageDg(){
		GameObject.Find("item4").AddComponent<Draggable>();
		GameObject.Find("item4").AddComponent<jellyeffect>();
		beltstop1();
		// Random.Range with int arguments excludes the upper bound, so this plays one of random1
		// to random14; a roll of 7 gives random7.
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void beltstart1(){
		GameObject.Find("belt1").GetComponent<tk2dSpriteAnimator>().Play();
		for(int i=1;i<=6;i++){
			// Resume continues g1 to g6 from where beltstop1 paused them rather than restarting
			// them.
			iTween.Resume(GameObject.Find("g"+i));
		}
	}
	void beltstop1(){
		GameObject.Find("belt1").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=1;i<=6;i++){
			iTween.Pause(GameObject.Find("g"+i));
		}
	}
	void beltstart2(){
		GameObject.Find("belt2").GetComponent<tk2dSpriteAnimator>().Play();
		// belt2 owns g7 to g14, the same range beltstop2 pauses.
		for(int i=7;i<=14;i++){
			iTween.Resume(GameObject.Find("g"+i));
		}
	}
	void beltstop2(){
		GameObject.Find("belt2").GetComponent<tk2dSpriteAnimator>().Stop();
		for(int i=7;i<=14;i++){
			iTween.Pause(GameObject.Find("g"+i));
		}
	}
	public void backscene(){
		iTween.ScaleTo(GameObject.Find("hammer"),iTween.Hash("x",1.0f,"y",1.0f,"time",1f,"delay",1f,"easetype",iTween.EaseType.spring));
		// Both tweens wait 1 s, then spring the hammer back to full scale and its rest spot;
		// stophammer runs from the move's completion, so the hammer is re-armed only after it
		// settles.
		iTween.MoveTo(GameObject.Find("hammer"),iTween.Hash("x",-1.504838f,"y",-1.196086f,"time",1f,"delay",1f,"easetype",iTween.EaseType.spring,"oncomplete","stophammer","oncompletetarget",gameObject));
	}
	void stophammer(){
		iTween.Stop(GameObject.Find("hammer"));
		// stophammer runs after each item; the hammer keeps the Draggable it was given the first time.
		if(!GameObject.Find("hammer").GetComponent<Draggable>()){
			GameObject.Find("hammer").AddComponent<Draggable>();
		}
		GameObject.Find("hammer").GetComponent<BoxCollider>().enabled=true;
		GameObject.Find("checkcol").GetComponent<BoxCollider>().enabled=true;
		// A new ArrowEffect is added on every call, unlike the guarded Draggable above.
		GameObject.Find("hammer").AddComponent<ArrowEffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	/// <summary>
	/// Every name gets the sound, LoopRotate and a shrink to 0.3, but only item4 and hint3 are
	/// moved to a set spot with a follow-up callback.
	/// </summary>
	public void garbageout(string name){ 
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find(name).AddComponent<LoopRotate>();
		iTween.ScaleTo(GameObject.Find(name),iTween.Hash("x",0.3f,"y",0.3f,"time",1f,"easetype",iTween.EaseType.linear));
		if(name=="item4"){
			iTween.MoveTo(GameObject.Find("item4"),iTween.Hash("x",-3.665468f,"y",1.238429f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","stopgarbage","oncompletetarget",gameObject));
		}
		if(name=="hint3"){
			iTween.MoveTo(GameObject.Find("hint3"),iTween.Hash("x",-3.186952f,"y",1.233054f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","stopgarbage2","oncompletetarget",gameObject));
		}
	}
	void stopgarbage(){
		iTween.Stop(GameObject.Find("item4"));
		// Rotation and scale are set explicitly after stopping, so item4 ends upright at 0.3 even
		// if stopped mid-spin.
		GameObject.Find("item4").transform.localRotation=Quaternion.Euler(0,0,0);
		GameObject.Find("item4").transform.localScale=new Vector2(0.3f,0.3f);
		// The camera pans back to x -1.31 before itemD1 makes item1 draggable.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-1.31f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","itemD1","oncompletetarget",gameObject));
	}
	void stopgarbage2(){
		iTween.Stop(GameObject.Find("hint3"));
		endscene();
	}
	void itemD1(){
		GameObject.Find("item1").AddComponent<Draggable>();
		GameObject.Find("item1").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void checkobject(){
		// First hammer phase: swing to -159.5 degrees in 0.5 s, then firstcheck begins the
		// repeated strike.
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",-159.5f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","firstcheck","oncompletetarget",gameObject));
	}
	void firstcheck(){
		// A ping-pong loop never ends by itself, so Invoke ends it through secondmove after 2 s.
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",-139.3f,"time",0.2f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong,"oncomplete","hammersoundplay1","oncompletetarget",gameObject));
		Invoke("secondmove",2f);
	}
	void hammersoundplay1(){
		hammersoundcounter++;
		// Odd counts play and even counts stop: 1 plays, 2 stops, 3 plays. Since the count carries
		// over, a later check's first call may stop instead.
		if(hammersoundcounter%2==0){
			GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
		}
		if(hammersoundcounter%2!=0){
			GameObject.Find("hammersound").GetComponent<AudioSource>().Play();
		}
	}
	void secondmove(){
		// Ends firstcheck's ping-pong and swings to -53.6 degrees; the hammer sound is cut here
		// whatever its toggle state.
		iTween.Stop(GameObject.Find("hammer"));
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",-53.6f,"time",0.5f,"easetype",iTween.EaseType.linear,"oncomplete","secondcheck","oncompletetarget",gameObject));
		GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void secondcheck(){
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",-67.73f,"time",0.2f,"easetype",iTween.EaseType.linear,"loopType",iTween.LoopType.pingPong,"oncomplete","hammersoundplay1","oncompletetarget",gameObject));
		// itemcounter is 2 only on the third check, since firstitemsuccess1 raises it once after
		// each of the first two checks.
		if(itemcounter==2){
			// breakitem fires at 1 s, before endcheck at 2 s, so hint3 shows its broken sprite
			// while the hammer is still swinging.
			Invoke("breakitem",1f);
		}
		Invoke("endcheck",2f);
	}
	void breakitem(){
		// Swaps hint3 to the sprite named ss in hint3's own sprite collection.
		GameObject.Find("hint3").GetComponent<tk2dSprite>().SetSprite(GameObject.Find("hint3").GetComponent<tk2dSprite>().Collection.GetSpriteIdByName("ss"));
		GameObject.Find("breaksound").GetComponent<AudioSource>().Play();
	}
	void endcheck(){
		GameObject.Find("hammersound").GetComponent<AudioSource>().Stop();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		// Stops the ping-pong loop before rotating to 39.28 degrees, shrinking to 0.4 and parking
		// the hammer.
		iTween.Stop(GameObject.Find("hammer"));
		iTween.RotateTo(GameObject.Find("hammer"),iTween.Hash("z",39.28f,"time",1f,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(GameObject.Find("hammer"),iTween.Hash("x",0.4f,"y",0.4f,"time",1f,"easetype",iTween.EaseType.linear));
		// At 2 the ride is skipped: hint3 becomes draggable 1 s later and nothing chains from the
		// move, so the flow continues only through garbageout with hint3.
		if(itemcounter==2){
			Invoke("breakitemDg",1f);
			iTween.MoveTo(GameObject.Find("hammer"),iTween.Hash("x",0.2349216f,"y",1.037038f,"time",1f,"easetype",iTween.EaseType.linear));
		}
		else{
			// Otherwise the park move's completion starts the camera and belt ride for the current
			// hint.
			iTween.MoveTo(GameObject.Find("hammer"),iTween.Hash("x",0.2349216f,"y",1.037038f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","cameramoveahead1","oncompletetarget",gameObject));
		}
	}
	void cameramoveahead1(){
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",4.25f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","firstitemsuccess1","oncompletetarget",gameObject));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void firstitemsuccess1(){
		// Raised before the lookup: after the first check 0 becomes 1 and hint1 rides; after the
		// second it becomes 2 and hint2 rides.
		itemcounter++;
		iTween.MoveTo(GameObject.Find("hint"+itemcounter),iTween.Hash("x",4.41f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","firstitemsuccess2","oncompletetarget",gameObject));
		// belt2 runs while the hint rides; cameramoveback1 pauses it again.
		beltstart2();
	}
	void firstitemsuccess2(){
		// Second of three legs: x 4.41, then here x 7.58 with a 31.5 degree tilt, then x 10.73
		// levelled.
		iTween.MoveTo(GameObject.Find("hint"+itemcounter),iTween.Hash("x",7.581483f,"y",0.4051641f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","firstitemsuccess3","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("hint"+itemcounter),iTween.Hash("z",31.5f,"time",1f,"easetype",iTween.EaseType.linear));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void firstitemsuccess3(){
		iTween.MoveTo(GameObject.Find("hint"+itemcounter),iTween.Hash("x",10.73f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","cameramoveback1","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("hint"+itemcounter),iTween.Hash("z",0f,"time",0.5f,"easetype",iTween.EaseType.linear));
	}
	void cameramoveback1(){
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		if(itemcounter==1){
			// The ridden hint is renamed, made transparent and put back at the start spot, so on
			// the next pass Find("hint2") reaches this object; the branch below turns it into
			// hint3 the same way.
			GameObject.Find("hint"+itemcounter).transform.name="hint2";
			GameObject.Find("hint2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			GameObject.Find("hint2").transform.localPosition=new Vector2(1.555449f,-0.9452739f);
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-1.31f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","itemD2","oncompletetarget",gameObject));
		}
		if(itemcounter==2){
			GameObject.Find("hint"+itemcounter).transform.name="hint3";
			GameObject.Find("hint3").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			GameObject.Find("hint3").transform.localPosition=new Vector2(1.555449f,-0.9452739f);
			// On the second return the camera starts item3 along belt1 instead of making another
			// item draggable.
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-1.31f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","item3moveforward","oncompletetarget",gameObject));
		}
		// Runs for both counts, pausing belt2 as the camera returns.
		beltstop2();
	}
	void itemD2(){
		GameObject.Find("item2").AddComponent<Draggable>();
		GameObject.Find("item2").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void breakitemDg(){
		GameObject.Find("hint3").AddComponent<Draggable>();
		GameObject.Find("hint3").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void item3moveforward(){
		beltstart1();
		// belt1 and its g1 to g6 tweens run during item3's 2 s move; itemD3 pauses them on
		// arrival.
		iTween.MoveTo(GameObject.Find("item3"),iTween.Hash("x",-4.12f,"time",2f,"easetype",iTween.EaseType.linear,"oncomplete","itemD3","oncompletetarget",gameObject));
	}
	void itemD3(){
		beltstop1();
		GameObject.Find("item3").AddComponent<Draggable>();
		GameObject.Find("item3").AddComponent<jellyeffect>();
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void endscene(){
		// Reached here from stopgarbage2; the next button bounces in and gets its LeftArrowEffect
		// only after landing.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",-1.38f,"y",-0.27f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",gameObject));
		GameObject.Find("KYdustD").GetComponent<ParticleSystem>().Play();
		TsAdsManager.ShowUnityAd();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	void next(){
		// Loads the scene named Scene6, replacing this one.
		Application.LoadLevel("Scene6");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
