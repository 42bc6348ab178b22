using UnityEngine;

public class DisableDoor : MonoBehaviour
{
    private GameObject doorObject;
    private GameObject Hud;

    // Start is called before the first frame update
    void Start()
    {
        Hud = GameObject.FindGameObjectWithTag("HUD");
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Locks whichever door enters this trigger. That object must carry a DoorManual component.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == "KeyUnlockDoor")
        {
            other.GetComponent<DoorManual>().isClosedDoor = true;
        }
    }
}
