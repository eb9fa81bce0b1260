using UnityEngine;

/// <summary>
/// The level's drag area: hands the pointer to GameManager while it is held and when it goes up.
/// </summary>
public class DragArea : MonoBehaviour {

	void OnMouseDrag () {
		GameManager.Instance.MouseDrag (Camera.main.ScreenToWorldPoint (Input.mousePosition));
	}

	void OnMouseUp () {
		GameManager.Instance.MouseUp ();
	}
}
