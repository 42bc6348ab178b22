/*
 * Reacts to the triggers the player walks into. It runs a rotate tutorial that closes once the
 * camera turns far enough and a hide tutorial shown once, shows a pick-up button at searching
 * objects, and tracks a key that makes the door button appear. It also shows the coffee text in
 * the kitchen. The tutorial flags are stored through PreferenceManager, but the key is held only
 * in this instance.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class PlayerController : MonoBehaviour
{
    public GameObject doorBtn;
    public GameObject coffeText;
    int keyValue;
    public int hideTutorialValue=0;
    GameObject Hud = null;
    GameObject playerCamObject = null;
    bool tutorial = false;
    bool CheckRoutine = false;
    bool HideTutorial = false;
    Vector3 currentRotation;
    public GameObject magicObject;
	// Use this for initialization
	void Start ()
    {
        Hud = GameObject.FindGameObjectWithTag("HUD");
        playerCamObject = GameObject.FindGameObjectWithTag("PlayerCam");
        hideTutorialValue = 0;
	}
	
	// Update to check = is rotating or not
	void Update ()
    {
        // While tutorial is true, a new CheckRotation is started on every frame.
        if(tutorial)
        {
            StartCoroutine(CheckRotation());
        }
	}

    // Routine to check rotation Donot Move screen when Donot move the device
    IEnumerator CheckRotation()
    {
        // The angle is measured from the camera's current Euler angles to the baseline taken at
        // the trigger. With a baseline of (10, 0, 0) and a current value of (10, 90, 0),
        // atan2(-90, 0) is about -1.571, which is below -1.5 and hides the screen.
        float angle = AngleInRad(playerCamObject.transform.eulerAngles, currentRotation);
        Debug.Log("Angle value is" + angle);
        // A reading below -1.5 always hides the screen, while a reading above 1.5 does so only
        // until CheckRoutine is set.
        if(angle < -1.5f || (angle > 1.5f && !CheckRoutine ))
        {
            Hud.GetComponent<HUD>().HideRotateTutorialScreen();
            CheckRoutine = true;
            StopCoroutine(CheckRotation());
        }
        yield return new WaitForSeconds(0.02f);
    }

    // Find Angle between 2 points
    public static float AngleInRad(Vector3 vec1, Vector3 vec2)
    {
        // This is atan2 of the y and x differences, so the result lies between -π and π radians.
        // The z component is ignored.
        return Mathf.Atan2(vec2.y - vec1.y, vec2.x - vec1.x);
    }

    private void OnTriggerEnter(Collider other)
    {
        // The tutorial runs only if it has never been saved as done. The camera's rotation is
        // recorded as the baseline before the flag is set.
        if (other.gameObject.tag == "RotateTutorial" && PreferenceManager.getRotateTutorialValue() == 0)
        {
            Debug.Log("Trigger");
            Hud.GetComponent<HUD>().ShowRotateTutorialScreen();
            tutorial = true;
            currentRotation = playerCamObject.transform.eulerAngles;
            PreferenceManager.setRotateTutorialValue(1);
        }

        if(other.gameObject.tag == "HideTutorial" && PreferenceManager.getHideTutorialPlayed()== 0)
        {
            Hud.GetComponent<HUD>().EnableHideTutorialPanel();
            hideTutorialValue = 1;
            // The collider is disabled so this tutorial trigger cannot fire again in the current
            // scene.
            other.gameObject.GetComponent<BoxCollider>().enabled = false;
            HideTutorial = true;
            Debug.Log("Hide Tutorial has been done"+hideTutorialValue);
            PreferenceManager.setHideTutorialPlayed();
        }


        if (other.gameObject.tag == "SearchingObject")
        {
            GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().ShowPickingBtn();
            Debug.Log("Required Searching");
        }
        
        // The door button appears only after a key trigger has set keyValue. keyValue is never
        // saved, so it starts at 0 on each new instance.
        if(other.gameObject.tag == "door" && keyValue == 1)
        {
            doorBtn.SetActive(true);
        }
        if(other.gameObject.tag == "key")
        {
            other.gameObject.SetActive(false);
            keyValue = 1;
        }
        if(other.gameObject.tag=="kitchen")
        {
            coffeText.SetActive(true);
        }
}
    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "door")
        {
            doorBtn.SetActive(false);
        }
        if(other.gameObject.tag=="kitchen")
        {
            coffeText.SetActive(false);
        }
    }

}
