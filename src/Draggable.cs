using UnityEngine;

/// <summary>
/// The player drags its object and drops it where the scene expects. A drop inside the enabled box of
/// its row's target sends the row's message, with the dragged object's name, to the scene script; any
/// other drop puts the object back where it was picked up.
/// </summary>
public class Draggable : MonoBehaviour {
	/// <summary>
	/// Scene script, dragged object, target and message, a row for each drop.
	/// </summary>
	static string[,] drops = {
		{"SceneController","object","stone","objectmove"},
		{"SceneController","item1","stone","moveitem"},
		{"SceneController","bowl","stone2","movebowl"},
		{"ClayBowlScene","obj","stone","movebowl"},
		{"ClayBowlScene","obj","col","objectmove"},
		{"ClayBowlScene","colorbox","firstani","platebtntrue"},
		{"BeltHammerScene","item4","garbage","garbageout"},
		{"BeltHammerScene","hint3","garbage","garbageout"},
		{"BeltHammerScene","item1","hint1","backscene"},
		{"BeltHammerScene","item2","hint2","backscene"},
		{"BeltHammerScene","item3","hint3","backscene"},
		{"BeltHammerScene","hammer","checkcol","checkobject"},
		{"IntroSequence","item1","hint1","backscene"},
		{"IntroSequence","obj","hint1","drill"},
		{"IntroSequence","hint1","hintclone1","clonegone"},
		{"PlayScene","bowl","col","bowlrot"},
		{"PlayScene","tool","col","toolout"},
		{"PlayScene","item1","hint1","backscene"},
		{"PlayScene","item2","hint2","backscene"},
		{"PlayScene","item3","hint3","backscene"},
		{"PlayScene","changehint1","hintt1","outhintt"},
		{"PlayScene","changehint2","hintt2","outhintt"},
		{"PlayScene","changehint3","hintt3","outhintt"},
		{"MachineSceneController","object1","deco1","machinebtntrue"},
		{"MachineSceneController","deco1","hint1","hintmove"},
	};
	Vector3 startposition;
	void OnMouseDown () {
		startposition=transform.position;
		iTween.Pause(gameObject);
	}
	void OnMouseDrag () {
		transform.position=Camera.main.ScreenToWorldPoint(Input.mousePosition);
	}
	void OnMouseUp () {
		for(int i=0;i<drops.GetLength(0);i++){
			if(drops[i,1]!=name) continue;
			Component script=(Component)FindObjectOfType(System.Type.GetType(drops[i,0]));
			GameObject target=GameObject.Find(drops[i,2]);
			if(!script||!target) continue;
			BoxCollider box=target.GetComponent<BoxCollider>();
			if(!box||!box.enabled||!box.bounds.Contains(transform.position)) continue;
			// The bowl scene takes one scoop at a time: a1 stays true until the scoop is delivered.
			if(drops[i,0]=="ClayBowlScene"&&drops[i,2]=="stone"){
				if(GameManager.Instance.a1) continue;
				GameManager.Instance.a1=true;
			}
			// A hidden target shows what was dropped into it, in the dragged object's place.
			if(target.GetComponent<tk2dSprite>().color.a==0){
				target.GetComponent<tk2dSprite>().color=new Color(1,1,1,1);
				GetComponent<tk2dSprite>().color=new Color(1,1,1,0);
			}
			script.gameObject.SendMessage(drops[i,3],name);
			return;
		}
		transform.position=startposition;
		iTween.Resume(gameObject);
	}
}
