using UnityEngine;

/// <summary>
/// A soft wobble of its object's scale, back and forth until a scene script stops or pauses it.
/// </summary>
public class jellyeffect : MonoBehaviour {
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("x",transform.localScale.x*1.05f,"y",transform.localScale.y*0.95f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
