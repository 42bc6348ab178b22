/*
 * Drives a hinged door the player opens and closes through HUD buttons. When the PlayerFront
 * collider enters the trigger, the HUD offers open, close or unlock buttons, and the chosen action
 * rotates doorPivot 90 degrees over one second and plays a sound. A door marked isClosedDoor will
 * not open and shows a lock pop-up for two seconds instead. The physics collider is turned off
 * while the door is open and comes back after it closes.
 */
using UnityEngine;

public class DoorManual : MonoBehaviour
{
    private HUD mHud; // Reference to the HUD.cs script
    public bool isOpen = false;
    public GameObject doorPivot;
    public MeshCollider doorCollider;
    private SoundManager soundObject;
    public bool key = false;
    public bool isClosedDoor;

    // Start is called before the first frame update
    void Start()
    {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
        soundObject = FindObjectOfType<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void InterActDoor()
    {
        if (isOpen)
        {
            CloseDoor();
        }
        else
        {
            OpenDoor();
        }
    }

    /// <summary>
    /// Rotates the pivot passed in, not the field, and skips the sound, collider and HUD updates
    /// that OpenDoor performs.
    /// </summary>
    public void DoorTutorialOpen(GameObject doorPivot)
    {
        isOpen = true;
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 1.0f, "islocal", true));
    }

    public void OpenDoor(bool openedWithKey = false)
    {
        if (isClosedDoor)
        {
            mHud.ShowDoorlockPopUp();
            Invoke("DisableDoorPopUp", 2.0f);
            return;
        }

        soundObject.PlaySound(SoundManager.SoundEfect.OPEN_DOOR);
        isOpen = true;

        // Opening any door once marks the door tutorial as done, so OnTriggerEnter stops showing
        // it.
        if (PreferenceManager.getDoorUnlockTutorial() == 0)
        {
            PreferenceManager.setDoorUnlockTutorial(1);
        }

        doorCollider.enabled = false;
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 1.0f, "islocal", true));
        mHud.hideDoorButton(GetComponent<DoorManual>());


        // A door opened with a key gets no close button here.
        if (!openedWithKey) 
        {
            mHud.showDoorCloseButton(GetComponent<DoorManual>()); 
        }
    }

    private void DisableDoorPopUp()
    {
        mHud.HideDoorlockrPopUp();
    }

    public void enableDoorCollider()
    {
        doorCollider.enabled = true;
    }

    public void CloseDoor()
    {
        soundObject.PlaySound(SoundManager.SoundEfect.CLOSE_DOOR);
        isOpen = false;
        // The oncomplete entry names enableDoorCollider, so the collider is meant to return when
        // the one-second closing rotation finishes, not when it starts.
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1.0f, "oncomplete", "enableDoorCollider", "islocal", true));
        mHud.hideDoorButton(GetComponent<DoorManual>());
        mHud.showDoorOpenButton(GetComponent<DoorManual>());
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "PlayerFront")
        {
            if (PreferenceManager.getDoorUnlockTutorial() == 0)
            {
                mHud.showDoorOpenTutorial();
            }

            // Doors flagged key show the unlock button instead of the open or close button.
            if (!key)
            {
                if (!isOpen)
                {
                    mHud.showDoorOpenButton(this);
                }
                else
                {
                    mHud.showDoorCloseButton(this);
                }
            }
            else
            {
                mHud.UnlockButtonEnable(this);
            }
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == "PlayerFront")
        {
            mHud.hideDoorButton(GetComponent<DoorManual>());
        }
    }
}
