/*
 * Drives a heartbeat sound from the distance between this object and Neighbour. Start launches a
 * coroutine that re-measures that distance every half second until isDeactive is set, then adjusts
 * the fast heartbeat's volume and pitch and turns dangerSound on or off.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeartBeatEffect : MonoBehaviour {

    public GameObject Neighbour;

    public AudioSource normalHeartBeat;
    public AudioSource fastHeartBeat;

    public bool isDeactive = false;

    public float distanceForNormalHeartBeat;

    public float distanceForFastHeartBeat;

    private float distance;

    private bool isDanger = false;

    public GameObject dangerSound;
    // Use this for initialization
    void Start () {
        StartCoroutine(ManagerHeartBeat());
    }

    /// <summary>
    /// isDeactive is checked only at the top of each pass, so the loop ends at most half a second
    /// after it is set, and nothing shown restarts it.
    /// </summary>
    IEnumerator ManagerHeartBeat()
    {
        while (!isDeactive)
        {
            distance = Vector3.Distance(Neighbour.transform.position, transform.position);
            if (distance <= distanceForFastHeartBeat)
            {
                // Between 15 units and distanceForFastHeartBeat the beat stays quiet at 0.1. Pitch
                // is not touched here, so it keeps its last value.
                if (distance > 15f)
                {
                    fastHeartBeat.volume = 0.1F;
                }
                else
                {
                    // Volume rises linearly as the neighbour closes in. For example, with
                    // distanceForFastHeartBeat 20 and distance 5, the volume is 15 / 20 = 0.75.
                    fastHeartBeat.volume = (distanceForFastHeartBeat - distance) / distanceForFastHeartBeat;
                    if (distance < 10f)
                    {
                        // Pitch climbs from 1 at 10 units to 1.5 at contact. At distance 5 it is 1
                        // + 5 / 20 = 1.25. Between 10 and 15 units the pitch is left as it was.
                        fastHeartBeat.pitch = 1f + (10f - distance) / 20f;
                        dangerSound.SetActive(true);
                    }
                    else
                    {
                        dangerSound.SetActive(false);
                    }
                }
            }
            else
            {
                // Out of range, the beat returns to normal pitch at a faint 0.05 volume.
                // dangerSound is not switched off on this path.
                fastHeartBeat.pitch = 1f;
                fastHeartBeat.volume = 0.05F;
            }
           

            yield return new WaitForSeconds(0.5f);

        }

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
