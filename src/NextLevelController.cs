/*
 * Plays a random sound on start. When endscene is called, it bounces next into place, plays two
 * particle systems and two sounds, then adds LeftArrowEffect to next once the move ends.
 */
using UnityEngine;

public class NextLevelController : MonoBehaviour {

	/// <summary>
	/// Nothing reads moveobj.
	/// </summary>
	private MoveTo moveobj = new MoveTo ();
	// Use this for initialization
	void Start () {
		GameObject.Find ("random"+Random.Range(1,15)).GetComponent<AudioSource> ().Play ();
	}
	public void endscene(){
		// nexteffect is reached only through this tween's oncomplete.
		iTween.MoveTo (GameObject.Find ("next"), iTween.Hash ("x", 8.91f,"y",-1.14f, "time", 1f, "easetype", iTween.EaseType.easeOutBounce,"oncomplete","nexteffect","oncompletetarget",this.gameObject));
		for (int i = 1; i <= 2; i++) {
			GameObject.Find ("subpar" + i).GetComponent<ParticleSystem> ().Play();
		}
		GameObject.Find ("task5").GetComponent<AudioSource> ().Play ();
		GameObject.Find ("task4").GetComponent<AudioSource> ().Play();
	}
	void nexteffect(){
		GameObject.Find("next").AddComponent<LeftArrowEffect> ();
	}
	void next(){
	
	}
	// Update is called once per frame
	void Update () {
	
	}
}
