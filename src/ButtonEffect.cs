using UnityEngine;

/// <summary>
/// Pulses its object's scale, to show that it can be tapped: retry.
/// </summary>
public class ButtonEffect : MonoBehaviour {
	void Start () {
		iTween.ScaleTo(gameObject,iTween.Hash("x",transform.localScale.x*1.1f,"y",transform.localScale.y*1.1f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
