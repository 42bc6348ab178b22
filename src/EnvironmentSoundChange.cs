/*
 * While the player is inside this trigger, the interior source is active and the exterior one is
 * not; leaving the trigger switches them back. Awake makes the exterior source active at start.
 */
using UnityEngine;

public class EnvironmentSoundChange : MonoBehaviour
{
    public AudioSource exteriorSound;
    public AudioSource interiorSound;

    private void Awake()
    {
        exteriorSound.gameObject.SetActive(true);
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            exteriorSound.gameObject.SetActive(false);
            interiorSound.gameObject.SetActive(true);
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            exteriorSound.gameObject.SetActive(true);
            interiorSound.gameObject.SetActive(false);
        }
        
    }
}
