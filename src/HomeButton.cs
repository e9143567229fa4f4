/*
 * On each left click, casts a ray from uiCam and, if it hits a collider named HomeButton, shows an
 * advertisement through AdvertiseManager and loads the menu scene. hitObjName is cleared first, so
 * a miss never reuses an old hit.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

    public Camera uiCam;   
    public string hitObjName;

	void Start () 
	{   
       
    }
	
	void Update () 
	{
        if (Input.GetKeyDown(KeyCode.Mouse0))   
        {        
            hitObjName = string.Empty;

            Ray ray = uiCam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;

            if (Physics.Raycast(ray, out hit)) {
                hitObjName = hit.collider.name;              
            }
            if (hitObjName == "HomeButton")
            {            
                AdvertiseManager.instance.ShowAdvertise();               
                Application.LoadLevel("menu");
            } 
        }     
    }
}
