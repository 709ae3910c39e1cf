using UnityEngine;

/// <summary>
/// A 3D button of the menus and the level's panels: a click sends its message to the target object.
/// It acts on mouse up, so the click that opens help is not the one that closes it.
/// </summary>
public class ButtonController : MonoBehaviour {
	public GameObject target;
	public string message;

	public void setTexture (Texture2D texture) {
		renderer.material.mainTexture = texture;
	}

	void OnMouseUp () {
		target.SendMessage(message);
	}
}
