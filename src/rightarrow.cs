using UnityEngine;

/// <summary>
/// Nudges its object right and back, to show that it can be tapped: rateus.
/// </summary>
public class rightarrow : MonoBehaviour {
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("x",transform.position.x+0.2f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
