using UnityEngine;

/// <summary>
/// The neighbour's alert zone. foundPlayer is true while the player is inside its trigger.
/// </summary>
public class AlertComponent : MonoBehaviour
{
    public bool foundPlayer = false;

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag(Constant.TAG.PLAYER))
        {
            foundPlayer = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag(Constant.TAG.PLAYER))
        {
            foundPlayer = false;
        }
    }
}
