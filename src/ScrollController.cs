using UnityEngine;

public class ScrollController : MonoBehaviour {

	public static ScrollController instance;
	// Holds one child per character, in the order of CharacterSelection.Characters.
	public RectTransform content;

	void Awake () {
		instance = this;
	}

	/// <summary>
	/// Scrolls the list so that entry index is the one in view.
	/// </summary>
	internal void otherCharacterClicked (int index) {
		content.localPosition = new Vector3(-content.GetChild(index).localPosition.x, content.localPosition.y, 0f);
	}
}
