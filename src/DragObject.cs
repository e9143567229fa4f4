/*
 * Lets the player drag a tool sprite with the pointer and, on release, snaps it to a fixed resting
 * spot chosen by its object name, hiding its particles and stopping sounds. While a soap or
 * scrubber tool overlaps tagged targets it fades them, and the scrubber removes a crack and adds
 * to OnTrigger.AllTaskCompleted once its alpha reaches 0.1. ReleasePlucker arms a shake check:
 * FixedUpdate compares each accelerometer sample with a low-pass average and, on a strong vertical
 * jolt, destroys the pinned object and restores the tool. The static stopmoving flag freezes
 * pointer tracking and dragging for every instance at once.
 */
using UnityEngine;
using System.Collections;

public class DragObject : MonoBehaviour {

	private float x;
	private float y;
    private float LowPassKernelWidthInSeconds = 1.0f;
    /// <summary>
    /// Weight given to each new accelerometer sample in the running average, set in Awake as the
    /// update interval over the kernel width, so 1/60 divided by 1 gives about 0.0167.
    /// </summary>
    private float LowPassFilterFactor;
    private float AccelerometerUpdateInterval = 1.0f / 60.0f;
    private Vector3 lowPassValue = Vector3.zero;
    private Vector3 Acc;
    private Vector3 DeltaAcc;
    /// <summary>
    /// Name of the tool being held, shared by all instances; it is set on press and cleared to
    /// empty on release or when a tool finishes its action.
    /// </summary>
    public static string ObjectName = string.Empty;
	public static bool Shakebool;
    private float startTime;
	/// <summary>
	/// While true, Update stops refreshing the cached pointer coordinates and OnMouseDrag ignores
	/// dragging, for every instance.
	/// </summary>
	public static bool stopmoving;
    public Sprite PluckerSprite;
    /// <summary>
    /// Rest position: captured on press, replaced on release for known names, and reused whenever a
    /// tool is put back after its action.
    /// </summary>
    private Vector3 ThisPos;
    private GameObject pinObject;
    public GameObject[] ParticlesObj;
    public GameObject Tutorials;
    /// <summary>
    /// True only while Update eases the tool upward into place after ReleaseObject starts it.
    /// </summary>
    private bool release;
    public Sprite[] Sprites;
    public GameObject Phone;

	void Awake () {
		// Statics keep their values across scene loads, so the shared flags are reset here for a
		// fresh scene.
		Shakebool = false;
        // With multi-touch off, only one touch drives the mouse events used for dragging.
        Input.multiTouchEnabled = false;
        stopmoving=false;
        AccelerometerUpdateInterval = 1.0f / 60.0f;
        LowPassFilterFactor = AccelerometerUpdateInterval / LowPassKernelWidthInSeconds;
	}

    void Update()
    {
        // Cached here and read in OnMouseDrag; while stopmoving is set the coordinates keep their
        // last values.
        if (!stopmoving)
        {
            x = Input.mousePosition.x;
            y = Input.mousePosition.y;
        }
        if (release)
        {
            // The Lerp fraction grows by 2.5 per second (5 times elapsed, halved), so the move
            // from y -5.9 up to about -3.52 takes 0.4 s; Lerp clamps past 1, so the exact end
            // point is reached and the equality check ends the move.
            float distCovered = (Time.time - startTime) * 5;
            float fracJourney = distCovered / 2;
            transform.position = Vector3.Lerp(new Vector3(-1.2f, -5.9f, 0), new Vector3(-1.2f, -3.520841f, 0), fracJourney);
            if (transform.position == new Vector3(-1.2f, -3.520841f, 0))
            {
                release = false;
            }
        }

    }
   
    void OnMouseDown()
    {
        if (!stopmoving)
        {
            Tutorial.runonce = true;
            ObjectName = gameObject.name;
            // Fallback rest spot for any tool whose name is not listed in OnMouseUp.
            ThisPos = transform.localPosition;
            Tutorials.SetActive(true);
        }
    }
	


	void OnMouseDrag()
	{	
		if (!stopmoving) {
			// Depth 10 is the distance from the camera used to turn the screen point into a world
			// point.
			transform.position = Camera.main.ScreenToWorldPoint (new Vector3(x,y,10));
		}
	}
	
	void OnMouseUp()
	{
        if (!stopmoving) { 
            // Listed names get fixed local rest positions; any other name returns to the local
            // position saved on press.
            if (transform.name == "blue-tube") {
                Debug.Log("done");
                ThisPos = new Vector3(-0.09f, -3.33f, 0); 
            } else if (transform.name == "orange-tube") { ThisPos = new Vector3(3.32f, -3.33f, 0); }
            else if (transform.name == "soapfront") { ThisPos = new Vector3(1.72f, -3.91f, 0); }
            else if (transform.name == "water-spray-front") { ThisPos = new Vector3(-3.18f, -3.92f, 0); }
            else if (transform.name == "pluckerParant") { ThisPos = new Vector3(3.21f, -3.63f, 0f); }
            else if (transform.name == "InjectionParent") { ThisPos = new Vector3(-0.09f, -3.37f, 0f); }
            else if (transform.name == "scruber") { ThisPos = new Vector3(-1.71f, -3.5f, 0); }
            else if (transform.name == "soap") { ThisPos = new Vector3(1.62f, -3.74f, 0); }
            else if (transform.name == "water-spray") { ThisPos = new Vector3(-3.25f, -3.92f, 0); }
            transform.localPosition = ThisPos;
            // Switches off every particle object of this tool, so an effect started in
            // OnTriggerStay2D ends when the tool is dropped.
            foreach (GameObject go in ParticlesObj)
            {
                go.SetActive(false);
            }
            GameObject.Find("SoundManager").GetComponent<Soundmanager>().StopSounds();         
        }
        // These two lines run even while stopmoving is set, so every release clears the held name.
        Tutorial.runonce = true;
        ObjectName = string.Empty;
	}

    /// <summary>
    /// Stores the object to remove and arms the shake check; the phone object stays visible until
    /// FixedUpdate sees a shake.
    /// </summary>
    public void ReleasePlucker(GameObject go)
    {
        pinObject = go;
        Shakebool = true;
        Phone.SetActive(true);
    }

    /// <summary>
    /// Waits 0.5 s, plays the sound, lowers the tool by 0.35 units and steps through four sprites
    /// 0.1 s apart, so Sprites needs at least four entries; it then lifts the freeze, puts the tool
    /// back at ThisPos and clears the held name.
    /// </summary>
    IEnumerator ReleaseInjection()
    {
        yield return new WaitForSeconds(0.5f);
        GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayinjectionSound();
        transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y - 0.35f, transform.localPosition.z);
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[0];
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[1];
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[2];
        yield return new WaitForSeconds(0.1f);
        gameObject.GetComponent<SpriteRenderer>().sprite = Sprites[3];
        stopmoving = false;
        transform.localPosition = ThisPos;
        ObjectName = string.Empty; 
        StopCoroutine("ReleaseInjection");
    }

    /// <summary>
    /// Starts the upward ease in Update and clears the held name, then lifts the stopmoving freeze
    /// one second later.
    /// </summary>
    IEnumerator ReleaseObject()
    {
        startTime = Time.time;
        release = true;
        ObjectName = string.Empty;   
        yield return new WaitForSeconds(1.0f);
        stopmoving = false; 
        StopCoroutine("ReleaseObject");
    }

    /// <summary>
    /// Called on every physics step while the colliders overlap, so the fading builds up over many
    /// calls.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (gameObject.name == "soap" || gameObject.name == "soapfront")
        {
            if (other.gameObject.tag == "fungus")
            {
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlaybubbleSound();
                ParticlesObj[0].transform.position = transform.position;
                ParticlesObj[0].SetActive(true);
                Color color = other.gameObject.GetComponent<SpriteRenderer>().color;
                // Each call moves alpha 2 times deltaTime of the way to 0, for example 4 percent
                // at a 0.02 s step, so alpha shrinks geometrically; at 0.1 or below it is set to
                // 0, but the fungus stays and adds nothing to the task count.
                color.a = Mathf.Lerp(color.a, 0, Time.deltaTime * 2);
                other.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    color.a = 0;
                    other.gameObject.GetComponent<SpriteRenderer>().color = color;
                }
            }

        }
        else if (gameObject.name == "scruber")
        {
            if (other.gameObject.tag == "crack")
            {

                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayRubSound();
                ParticlesObj[0].transform.position = transform.position;
                ParticlesObj[0].SetActive(true);
                Color color = other.gameObject.GetComponent<SpriteRenderer>().color;
                // Fades at half the soap rate; below 0.1 alpha the crack counts as done. It is hidden
                // at once, as Destroy waits for the frame's end, so each crack adds to the task count
                // only once.
                color.a = Mathf.Lerp(color.a, 0, Time.deltaTime);
                other.gameObject.GetComponent<SpriteRenderer>().color = color;
                if (color.a <= 0.1f)
                {
                    OnTrigger.AllTaskCompleted += 1;
                    other.gameObject.SetActive(false);
                    Destroy(other.gameObject);
                }
            }
        }
    }
   
    /// <summary>
    /// Exponential moving average: each call moves lowPassValue that factor of the way toward the
    /// sample and returns it, so the state carries over between calls.
    /// </summary>
    Vector3 LowPassFilter(Vector3 newSample)
    {
        lowPassValue = Vector3.Lerp(lowPassValue, newSample, LowPassFilterFactor);
        return lowPassValue;
    }

    void FixedUpdate()
    {

        Acc = Input.acceleration;
        // Subtracting the smoothed value leaves only quick changes: a steady tilt gives near-zero
        // DeltaAcc, a shake gives a spike.
        DeltaAcc = (Acc - LowPassFilter(Acc));

        // The filter runs on every step even when unarmed, keeping the average current; the action
        // fires only on a vertical jolt of at least 0.7 g while Shakebool is set.
        if (Mathf.Abs(DeltaAcc.y) >= 0.7f && Shakebool)
        {
            // A shake with no pinned object does nothing and leaves Shakebool set.
            if (pinObject != null)
            {
                GameObject.Find("SoundManager").GetComponent<Soundmanager>().PlayPluckerSound();
                // Shakebool is cleared in the same step, so a single shake counts the task only
                // once.
                OnTrigger.AllTaskCompleted += 1;
                GuiManager.shakeBoolRelease = true;
                Shakebool = false;
                Phone.SetActive(false);
                gameObject.GetComponent<SpriteRenderer>().sprite = PluckerSprite;
                Destroy(pinObject);
                stopmoving = false;
                transform.localPosition = ThisPos;
                ObjectName = string.Empty;

            }
        }    

    }

}
