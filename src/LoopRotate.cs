using UnityEngine;

/// <summary>
/// Spins its object about z, one turn after another: thrown garbage.
/// </summary>
public class LoopRotate : MonoBehaviour {
	void Start () {
		iTween.RotateTo(gameObject,iTween.Hash("z",-360f,"time",0.5f,"easetype",iTween.EaseType.linear,"looptype",iTween.LoopType.loop));
	}
}
