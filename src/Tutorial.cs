using UnityEngine;

/// <summary>
/// The tutorial hint that DragObject shows on the first grab.
/// </summary>
public class Tutorial : MonoBehaviour {

	// Set by DragObject on every grab and release.
	public static bool runonce;
}
