/*
 * Runs a balloon-popping game from a balloon object: it pushes itself upward, pops balloons
 * clicked through uiCam and keeps spawning new ones. Update shows the score, casts a ray on each
 * click and, for objects named ballon1 to ballon5, adds a point, plays the pop sound, moves the
 * shared particle emitter to the balloon and hides it. lastBallon tracks the newest balloon,
 * starting with this object, and decides when the next one is spawned.
 */
using UnityEngine;

public class Ballon : MonoBehaviour {
	public GameObject[] ballonS;
	public bool instObjCreate;
	public GameObject lastBallon;
	public Transform ballonSpwan;
	public GameObject ballu;

	public string hitObjName;
	public Camera uiCam;

	public ParticleEmitter ballonEffect1;
	public GameObject  balTem;
	private Vector3 touchDownPos,touchUpPos;
	private float xDist,yDist;
	public Transform ballonEffectTras;
	public AudioClip ballonExp;
	public int scoreCount;
	public GUIText scoreGuiText;

	// Use this for initialization
	void Start () {
		instObjCreate = false;
		// Treating this object as the newest balloon delays the first spawn until it rises above y
		// = 8.
		lastBallon = this.gameObject;
		lastBallon.rigidbody.AddForce(Vector3.up*100.0f);
		scoreCount = 0;
	
	}
	
	// Update is called once per frame
	void Update () {

		scoreGuiText.text = "Your Score: "+scoreCount ;

		if(Input.GetMouseButtonDown(0) )
		{
			touchDownPos = Input.mousePosition;
		}
		if(Input.GetMouseButtonUp(0))
		{
			touchUpPos = Input.mousePosition;
	
		}
		
		// The differences use the last press and release positions, which persist across frames,
		// so between clicks they keep the previous drag.
		xDist = touchUpPos.x - touchDownPos.x;
		yDist = touchUpPos.y -touchDownPos.y;

		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
		
			   // Cleared on every click so a miss leaves an empty name that matches no balloon
			   // case and keeps the score unchanged.
			   hitObjName =string.Empty;
					
						Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);
						RaycastHit hit;
						if (Physics.Raycast(ray, out hit))
						{
						 	hitObjName = hit.collider.gameObject.name;
							balTem = hit.collider.gameObject;
						} 

						if (hitObjName == "ballon1") {
			scoreCount++;

			transform.GetComponent<AudioSource>().PlayOneShot(ballonExp);
			// The effect takes the balloon's x and y but z = 0, so it appears in the z = 0 plane
			// whatever the balloon's depth.
			ballonEffect1.transform.position = new Vector3(balTem.transform.position.x, balTem.transform.position.y, 0);
						ballonEffect1.Emit();

						// Hiding does not destroy the object; spawned balloons are still removed
						// by their timed Destroy.
						hit.collider.gameObject.SetActive(false);
						}


			if (hitObjName == "ballon2") {
				
				scoreCount++;
				transform.GetComponent<AudioSource>().PlayOneShot(ballonExp);
				ballonEffect1.transform.position = new Vector3(balTem.transform.position.x, balTem.transform.position.y, 0);
				ballonEffect1.Emit();
				
				hit.collider.gameObject.SetActive(false);
			}

						if (hitObjName == "ballon3") {
							scoreCount++;
							transform.GetComponent<AudioSource>().PlayOneShot(ballonExp);
							ballonEffect1.transform.position = new Vector3(balTem.transform.position.x, balTem.transform.position.y, 0);
							ballonEffect1.Emit();
				
							hit.collider.gameObject.SetActive(false);
						}
						if (hitObjName == "ballon4") {
				scoreCount++;
				transform.GetComponent<AudioSource>().PlayOneShot(ballonExp);
				ballonEffect1.transform.position = new Vector3(balTem.transform.position.x, balTem.transform.position.y, 0);
				ballonEffect1.Emit();
				
				hit.collider.gameObject.SetActive(false);
			}
						if (hitObjName == "ballon5") {
				scoreCount++;
				transform.GetComponent<AudioSource>().PlayOneShot(ballonExp);
				ballonEffect1.transform.position = new Vector3(balTem.transform.position.x, balTem.transform.position.y, 0);
				ballonEffect1.Emit();
				
				hit.collider.gameObject.SetActive(false);
			}
		}




		// A new balloon spawns only after the newest one rises above y = 8, or is destroyed before
		// that, so at most one balloon is spawned per frame. Each one is destroyed 10 seconds after
		// it spawns, whether or not it was popped.
		if(lastBallon == null || lastBallon.transform.position.y > 8.0f){
			lastBallon = Instantiate(ballu) as GameObject;
			Destroy(lastBallon,10.0f);
			lastBallon.rigidbody.AddForce(Vector3.up*100.0f);
		}
	

	}
}
