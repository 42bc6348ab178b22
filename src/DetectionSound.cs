/*
 * Every interval seconds, checks whether the player is within distance and in direct line of
 * sight, and plays the enemy detection sound once if the AlertComponent also reports the player
 * found. Polling stops for good after that, or once the shared hidePlayer flag is set.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class DetectionSound : MonoBehaviour
{
    public GameObject target;
    public AudioSource enemyDetection;

    private bool foundPlayer;
    public float distance = 7.0f;
    public float interval = 0.2f;

    public static bool hidePlayer = false;
    private AlertComponent alert;

    void Start()
    {
        target = GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER);
        alert = FindObjectOfType<AlertComponent>();
        StartCoroutine(LookForTarget());
    }

    IEnumerator LookForTarget()
    {
        while (!foundPlayer && !hidePlayer)
        {
            RaycastHit hit;
            // The ray stops at the nearest collider, so any obstacle between this object and the
            // player blocks detection.
            if (Vector3.Distance(transform.position, target.transform.position) < distance && Physics.Raycast(transform.position, target.transform.position - transform.position, out hit))
            {
                if (hit.collider.gameObject.tag == Constant.TAG.PLAYER && alert.foundPlayer)
                {
                    foundPlayer = true;
                    enemyDetection.Play();
                }
            }

            yield return new WaitForSeconds(interval);
        }
    }
}
