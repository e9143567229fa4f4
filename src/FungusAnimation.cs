/*
 * Rocks the object about z at 10 degrees per second, using the rotation quaternion's z component
 * as its bound: finalLimit turns it back down past 0.18 and back up below 0.05.
 */
using UnityEngine;

public class FungusAnimation : MonoBehaviour {

    private bool finalLimit;

	void Start () {
        finalLimit = true;
	}
	

	void Update () {
        if (transform.localRotation.z <= 0.25 && finalLimit)
        {
            transform.Rotate(0, 0, 10 * Time.deltaTime);
            if (transform.localRotation.z > 0.18)
            {
                finalLimit = false;
            }
        }
        else if (transform.localRotation.z >= -0.2)
        {
            transform.Rotate(0, 0, -10 * Time.deltaTime);
            if (transform.localRotation.z < 0.05f)
            {
                finalLimit = true;
            }
        }
	}
}
