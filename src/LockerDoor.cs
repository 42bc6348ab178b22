/*
 * Swings the scene object named LockerDoor linearly to a y rotation of -90 degrees over two
 * seconds whenever a Player-tagged collider enters this trigger.
 */
using UnityEngine;

public class LockerDoor : MonoBehaviour {

    GameObject lockerDoor;
    // Use this for initialization
    void Start() {
        lockerDoor = GameObject.Find("LockerDoor");
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            iTween.RotateTo(lockerDoor, iTween.Hash("y", -90f, "time", 2f, "easetype", iTween.EaseType.linear));
        }
    }
}
