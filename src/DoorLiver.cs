using UnityEngine;

public class DoorLiver : Interactable
{
    public GameObject secretDoor;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// The button is hidden first so the lever can't be triggered again mid-animation.
    /// </summary>
    public override void onCollection()
    {
        interactionBtn.SetActive(false);
        iTween.RotateTo(mObject, iTween.Hash("rotation", new Vector3(-38, 0, 0), "time", 1.0f, "islocal", true));
        // The 1 s delay matches the lever tween, so the door turns only after the lever finishes.
        Invoke("openDoor", 1.0f);
    }

    private void openDoor()
    {
        iTween.RotateTo(secretDoor, iTween.Hash("rotation", new Vector3(0, 172, 0), "time", 1.0f, "islocal", true));
    }
}
