using UnityEngine;

/// <summary>
/// Nudges its object left and back, to show that it can be tapped: the next arrow, home.
/// </summary>
public class LeftArrowEffect : MonoBehaviour {
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("x",transform.position.x-0.2f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
