using UnityEngine;

public class zigzag : MonoBehaviour {

	// Use this for initialization
	void Start () {
		itemmove();

	}
	/// <summary>
	/// A new random x is picked each leg, so the object keeps moving to fresh points within 0.29 to
	/// 2.93.
	/// </summary>
	void itemmove(){
		iTween.MoveTo (gameObject, iTween.Hash ("x", Random.Range(0.29f,2.93f), "time", 0.4f, "easetype", iTween.EaseType.linear, "oncomplete", "itemmove2", "oncompletetarget", this.gameObject));
	}
	/// <summary>
	/// Reached via oncomplete, which starts the next leg and never stops.
	/// </summary>
	void itemmove2(){
		itemmove();
	}
	// Update is called once per frame
	void Update () {
	
	}
}
