using UnityEngine;

/// <summary>
/// Bobs its object up and down, to show that it can be taken: the hammer.
/// </summary>
public class ArrowEffect : MonoBehaviour {
	void Start () {
		iTween.MoveTo(gameObject,iTween.Hash("y",transform.position.y+0.2f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.pingPong));
	}
}
