// Stand-in for 2D Toolkit (tk2d), the sprite and button library. It is not tk2d: it holds only the
// members that src/ and the host call, and it draws nothing.
using System;
using UnityEngine;

public class tk2dSpriteCollectionData {
	public string[] spriteNames;
	/// <summary>
	/// The sprite's id, or -1 for a name that the collection lacks.
	/// </summary>
	public int GetSpriteIdByName (string name) { return Array.IndexOf (spriteNames, name); }
}

public class tk2dSprite : Component {
	public Color color = new Color (1, 1, 1, 1);
	public int SortingOrder;
	public tk2dSpriteCollectionData Collection;
	public int spriteId { get; private set; }
	public void SetSprite (int newSpriteId) {
		if (newSpriteId < 0 || newSpriteId >= Collection.spriteNames.Length) throw new ArgumentOutOfRangeException (nameof (newSpriteId), name + " has no sprite " + newSpriteId);
		spriteId = newSpriteId;
	}
}

/// <summary>
/// Tapped while enabled, it sends its message, with its value if it has one, to its target object.
/// </summary>
public class tk2dButton : MonoBehaviour {
	public GameObject targetObject;
	public string messageName;
	public object messageValue;
	void OnMouseUp () {
		if (enabled) targetObject.SendMessage (messageName, messageValue);
	}
}

public class tk2dSpriteAnimator : Component {
	public void Play () { }
	public void Stop () { }
}
