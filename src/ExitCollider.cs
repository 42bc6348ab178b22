/*
 * When the player enters, stops the interior sound, plays the exit clip here, reactivates the
 * entrance trigger and deactivates this one. Leaving the trigger sets the time scale back to 1.
 */
using UnityEngine;

public class ExitCollider : MonoBehaviour
{
    public AudioSource internalSound;

    public AudioClip exitSound;
    public GameObject entranceCollider;
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.CompareTag("Player"))
        {
            internalSound.Stop();
            entranceCollider.SetActive(true);
            AudioSource.PlayClipAtPoint(exitSound, transform.position);
            gameObject.SetActive(false);

        }
        
    }
    private void OnTriggerExit(Collider other)
    {
         Time.timeScale = 1;
        
        
    }
}
