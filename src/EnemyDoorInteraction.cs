/*
 * Swings doorPivot open to 90 degrees when an object tagged as an enemy enters this trigger, and
 * back to 0 when it leaves, each over one second. It does not touch the player's DoorManual state
 * or the HUD.
 */
using UnityEngine;

public class EnemyDoorInteraction : MonoBehaviour
{
    public DoorManual doorObj;
    public GameObject doorPivot;

    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void OpenDoor()
    {
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0, 90, 0), "time", 1.0f, "islocal", true));
    }

    public void CloseDoor()
    {
        iTween.RotateTo(doorPivot, iTween.Hash("rotation", new Vector3(0, 0, 0), "time", 1.0f, "islocal", true));
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            OpenDoor();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.ENEMY)
        {
            CloseDoor();
        }
    }
}
