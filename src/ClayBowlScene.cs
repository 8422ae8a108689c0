/*
 * Runs a clay-bowl scene where the bowl obj alternates between a dragging pass and a pour, and
 * after three pours leaves so a plate step can finish. movebowl and objectmove are the public
 * entry points for each pass, and each later step is reached through an iTween oncomplete naming a
 * method on this object. counter's parity switches the arrows and the col collider between the two
 * kinds of pass, pourcounter decides when pouring stops, and the firstani and stone scales change
 * step by step. platebtn then runs the plate in two calls and ends the scene.
 */
using UnityEngine;
using System.Xml.Serialization;
public class ClayBowlScene : MonoBehaviour {
	/// <summary>
	/// Counts objD runs; odd or even picks which arrow is sized up and whether col is on.
	/// </summary>
	int counter;
	/// <summary>
	/// firstani grows by 0.33 per pour; stone shrinks by 0.1 per movebowl.
	/// </summary>
	float firstaniscalex,firstaniscaley,stonescalex,stonescaley;
	/// <summary>
	/// Counts platebtn calls: 1 starts the plate animations, 2 ends the scene.
	/// </summary>
	int platecounter;
	/// <summary>
	/// Counts completed pours; the third sends obj away.
	/// </summary>
	int pourcounter;
	// Use this for initialization
	void Start () {
		platecounter=0;
		firstaniscalex=0;
		firstaniscaley=0;
		stonescalex=1;
		stonescaley=1;
		pourcounter=0;
		// a1 on the shared GameManager starts false and is cleared again on each odd objD pass.
		GameManager.Instance.a1 = false;
		counter=0;
		// col and the plate button stay off until an even objD pass and platebtntrue turn them on.
		GameObject.Find("col").GetComponent<BoxCollider>().enabled=false;
		GameObject.Find("plate").GetComponent<tk2dButton>().enabled=false;
		backobject();
		// Arrow4 bobs forever in local y but starts transparent; platebtn's first call shows it.
		iTween.MoveTo(GameObject.Find("Arrow4"),iTween.Hash("y",-1.052622f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
		GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
	}
	void backobject(){
		iTween.MoveTo(GameObject.Find("obj"),iTween.Hash("x",0.5370672f,"y",0.7067036f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","objD","oncompletetarget",gameObject));
	}
	void objD(){
		GameObject.Find("obj").GetComponent<tk2dSprite>().SortingOrder = 5;
		GameObject.Find("objfront").GetComponent<tk2dSprite>().SortingOrder = 6;
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		// Both arrows are made transparent here; the scale below only chooses which one has size.
		GameObject.Find("Arrow1").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		GameObject.Find("Arrow2").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		// Trace: Start's pass gives 1 (Arrow1 sized, col off); a movebowl pass gives 2 (Arrow2
		// sized, col on); the return after a pour gives 3, as long as the two kinds of pass
		// alternate.
		counter++;
		if(counter%2==0){
			GameObject.Find("Arrow1").transform.localScale=new Vector2(0,0);
			GameObject.Find("Arrow2").transform.localScale=new Vector2(1,1);
			GameObject.Find("col").GetComponent<BoxCollider>().enabled=true;
		}
		else {
			GameObject.Find("Arrow1").transform.localScale=new Vector2(1,1);
			GameObject.Find("Arrow2").transform.localScale=new Vector2(0,0);
			GameObject.Find("col").GetComponent<BoxCollider>().enabled=false;
			GameManager.Instance.a1 = false;
		}
		// This runs on every pass, so obj is given a Draggable only on the first.
		if(!GameObject.Find("obj").GetComponent<Draggable>()){
			GameObject.Find("obj").AddComponent<Draggable>();
		}
		GameObject.Find("obj").GetComponent<BoxCollider>().enabled=true;
		// On later passes jellyeffect already exists, so obj's paused tweens are resumed instead.
		if(!GameObject.Find("obj").GetComponent<jellyeffect>()){
			GameObject.Find("obj").AddComponent<jellyeffect>();
		}
		else{
			iTween.Resume(GameObject.Find("obj"));
		}
	}
	public void movebowl(){
		// Each call shrinks stone by 0.1: 1, then 0.9, then 0.8.
		stonescalex-=0.1f;
		stonescaley-=0.1f;
		iTween.MoveTo(GameObject.Find("obj"),iTween.Hash("x",0.5370672f,"y",0.7067036f,"time",1f,"easetype",iTween.EaseType.spring));
		// objD runs when the camera pan ends, not when obj arrives.
		iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",3.50f,"time",1.5f,"easetype",iTween.EaseType.linear,"oncomplete","objD","oncompletetarget",gameObject));
		iTween.ScaleTo(GameObject.Find("stone"),iTween.Hash("x",stonescalex,"y",stonescaley,"time",0.5f,"easetype",iTween.EaseType.linear));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void objectmove(){
		// Starts a pour: obj tips, move2 slides objfront along its path, backrot grows firstani,
		// and clayhide picks what follows.
		iTween.RotateTo(GameObject.Find("obj"),iTween.Hash("z",25.59f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","move2","oncompletetarget",gameObject));
	}
	void move2(){
		iTween.MoveTo(GameObject.Find("objfront"),iTween.Hash("x",-2.844648f,"y",-1.18703f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","backrot","oncompletetarget",gameObject));
		iTween.RotateTo(GameObject.Find("objfront"),iTween.Hash("z",-24.72f,"time",1f,"islocal",true,"easetype",iTween.EaseType.linear));
	}
	void backrot(){
		// firstani reaches 0.33, 0.66 and about 0.99 after the three pours; platebtn later sets it
		// to 1.
		firstaniscalex +=0.33f; firstaniscaley+=0.33f;
		iTween.ScaleTo(GameObject.Find("firstani"),iTween.Hash("x",firstaniscalex,"y",firstaniscaley,"time",0.5f,"easetype",iTween.EaseType.spring,"oncomplete","clayhide","oncompletetarget",gameObject));
	}
	void clayhide(){
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
		GameObject.Find("objfront").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
		// objfront is hidden and returned to its local start; the raised sorting orders hold until
		// objD sets them back to 5 and 6.
		GameObject.Find("objfront").transform.localPosition=new Vector2(-0.5637468f,-0.5263056f);
		GameObject.Find("obj").GetComponent<tk2dSprite>().SortingOrder = 10;
		GameObject.Find("objfront").GetComponent<tk2dSprite>().SortingOrder = 11;
		pourcounter++;
		// Pours 1 and 2 return the camera and obj for another pass through backobject; the third
		// goes to getoutobject.
		if(pourcounter<=2){
			iTween.MoveTo(GameObject.Find("tk2dCamera"),iTween.Hash("x",-1.96f,"time",1.5f,"easetype",iTween.EaseType.linear));
			iTween.RotateTo(GameObject.Find("obj"),iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","backobject","oncompletetarget",gameObject));
		}
		else{
			iTween.RotateTo(GameObject.Find("obj"),iTween.Hash("z",0f,"time",1f,"easetype",iTween.EaseType.easeInOutElastic,"oncomplete","getoutobject","oncompletetarget",gameObject));
		}
	}
	void getoutobject(){
		iTween.MoveTo(GameObject.Find("obj"),iTween.Hash("x",11.58f,"time",1f,"easetype",iTween.EaseType.linear,"oncomplete","platebtntrue","oncompletetarget",gameObject));
		// After col is destroyed objD must not run again, since it looks col up by name.
		Destroy(GameObject.Find("col"));
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	public void platebtntrue(){
		// Reached when obj has slid out to x 11.58.
		GameObject.Find("plate").GetComponent<tk2dButton>().enabled=true;
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		GameObject.Find("random"+Random.Range(1,15)).GetComponent<AudioSource>().Play();
	}
	void platebtn(){ 
		// First call starts the animations, makes colorbox draggable and shows Arrow4; the second
		// stops them, hides Arrow4 and ends the scene; later calls only run the lines after the
		// ifs.
		platecounter++;
		if(platecounter==1){
			GameObject.Find("firstani").transform.localScale=new Vector2(1,1);
			GameObject.Find("firstani").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("plate").GetComponent<tk2dSpriteAnimator>().Play();
			GameObject.Find("colorbox").AddComponent<Draggable>();
			GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
		}
		if(platecounter==2){
			GameObject.Find("plate").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("sixthani").GetComponent<tk2dSpriteAnimator>().Stop();
			GameObject.Find("Arrow4").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			endscene();
		}
		// Every call leaves the plate button off and Arrow3 hidden until something enables them
		// again.
		GameObject.Find("plate").GetComponent<tk2dButton>().enabled=false;
		GameObject.Find("Arrow3").GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
	}
	public void endscene(){
		// Same ending as the belt scene's endscene, but without the ad call.
		iTween.MoveTo(GameObject.Find("next"),iTween.Hash("x",1.17f,"y",-0.54f,"time",1f,"easetype",iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",gameObject));
		GameObject.Find("KYdustD").GetComponent<ParticleSystem>().Play();
		GameObject.Find("task5").GetComponent<AudioSource>().Play();
		GameObject.Find("task4").GetComponent<AudioSource>().Play();
	}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect>();
	}
	void next(){
		// Loads the scene named Scene5, replacing this one.
		Application.LoadLevel("Scene5");
	}
	// Update is called once per frame
	void Update () {
	
	}
}
