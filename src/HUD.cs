/*
 * Shows and hides the HUD's panels and buttons at the request of other scripts. The open, close
 * and unlock buttons act on one remembered door: each show or enable method for them stores the
 * DoorManual it is given, and the click handlers wired in Start call that door. Start also finds
 * the GameManager through the Manager tag. Its key list decides whether unlocking opens the door
 * or shows the lock popup.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    public GameObject doorLockPopUp;
    public GameObject doorOpenButton;
    public GameObject doorCloseButton;
    public GameObject unlockButton;
    public GameObject doorOpenTutorial;
    public GameObject levelWin;
    public GameObject rotateTutorialScreen;
    public GameObject hideTutorialPanel;
    public GameObject pickingButton;
    public GameObject assistant;

    // The door whose button was shown last.
    private DoorManual door;
    private GameManager gameManager;

    // Start is called before the first frame update
    void Start()
    {
        // FindGameObjectWithTag finds only active objects, so the Manager object must be active
        // when Start runs.
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
        // The open and close buttons share one handler, which forwards the click to the remembered
        // door.
        doorOpenButton.GetComponent<Button>().onClick.AddListener(InterActDoor);
        doorCloseButton.GetComponent<Button>().onClick.AddListener(InterActDoor);
        unlockButton.GetComponent<Button>().onClick.AddListener(UnlockDoor);
    }

    private void InterActDoor()
    {
        door.InterActDoor();
    }

    /// <summary>
    /// Any collected key opens a key door. Without one, the door-lock popup shows for 2 s.
    /// </summary>
    private void UnlockDoor()
    {
        if (gameManager.keys.Count > 0)
        {
            door.OpenDoor(true);
        }
        else
        {
            ShowDoorlockPopUp();
            // Hides the popup by method name after 2 s, so renaming HideDoorlockrPopUp breaks this
            // string.
            Invoke("HideDoorlockrPopUp", 2.0f);
        }
    }

    public void ShowDoorlockPopUp()
    {
        doorLockPopUp.SetActive(true);
    }

    public void HideDoorlockrPopUp()
    {
        doorLockPopUp.SetActive(false);
    }

    public void showDoorOpenButton(DoorManual doorManual)
    {
        door = doorManual;
        doorOpenButton.SetActive(true);
    }

    public void showDoorCloseButton(DoorManual doorManual)
    {
        door = doorManual;
        doorCloseButton.SetActive(true);
    }

    public void UnlockButtonEnable(DoorManual doorManual)
    {
        door = doorManual;
        unlockButton.SetActive(true);
    }

    /// <summary>
    /// Hides all three door buttons and the tutorial, but keeps the stored door.
    /// </summary>
    public void hideDoorButton(DoorManual doorManual)
    {
        doorOpenButton.SetActive(false);
        doorCloseButton.SetActive(false);
        unlockButton.SetActive(false);
        doorOpenTutorial.SetActive(false);
    }

    public void showDoorOpenTutorial()
    {
        doorOpenTutorial.SetActive(true);
    }

    public void ShowLevelWin()
    {
        levelWin.SetActive(true);
    }

    public void ShowRotateTutorialScreen()
    {
        rotateTutorialScreen.SetActive(true);
    }

    public void HideRotateTutorialScreen()
    {
        rotateTutorialScreen.SetActive(false);
    }

    public void EnableHideTutorialPanel()
    {
        hideTutorialPanel.SetActive(true);
    }

    public void ShowPickingBtn()
    {
        pickingButton.SetActive(true);
    }

    public void EnableAssistant()
    {
        assistant.SetActive(true);
    }
}
