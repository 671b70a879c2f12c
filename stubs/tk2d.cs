// Replacement for the 2D Toolkit sprite and button (tk2dSprite, tk2dButton), written for this
// project from what its scripts call: a sprite's colour, and a button that, while enabled, sends
// its message to its target object when it is pressed.
using UnityEngine;

public class tk2dSprite : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
}

[RequireComponent (typeof(BoxCollider2D))]
public class tk2dButton : MonoBehaviour
{
	public GameObject targetObject;
	public string messageName;

	// The engine sends mouse messages to enabled behaviours only, so a disabled button ignores a press.
	void OnMouseDown ()
	{
		if (targetObject != null)
			targetObject.SendMessage (messageName);
	}
}
