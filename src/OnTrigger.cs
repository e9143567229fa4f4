using UnityEngine;

/// <summary>
/// Sits on each spot of the foot that a tool treats (a pin, an injection spot, a cream spot).
/// tool names the DragObject that treats it, as DragObject.OnMouseUp names the tools.
/// </summary>
public class OnTrigger : MonoBehaviour {

	// Tasks done on the foot; GuiManager shows the next button at 15.
	public static int AllTaskCompleted;
	public string tool;

	void OnTriggerStay2D (Collider2D other) {
		// Only the held tool treats its spot, and one treatment runs at a time.
		if (other.gameObject.name != tool || DragObject.ObjectName != tool || DragObject.stopmoving) {
			return;
		}
		DragObject.stopmoving = true;
		DragObject drag = other.GetComponent<DragObject>();
		if (tool == "pluckerParant") {
			// The shake in DragObject.FixedUpdate counts this task and removes the pin.
			drag.ReleasePlucker(gameObject);
			return;
		}
		AllTaskCompleted += 1;
		gameObject.SetActive(false);
		drag.StartCoroutine(tool == "InjectionParent" ? "ReleaseInjection" : "ReleaseObject");
	}
}
