using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/*
 * This class is used when a card is required to open a door
 * The collider is disabled by default
 * When the card is picked up, the DoorState class will enable the collider
 */
public class DoorState : MonoBehaviour
{
    public GameObject doorCard;
    private bool isCard;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(CheckCardState());
    }

    // Update is called once per frame
    void Update()
    {
    }

    // This coroutine is used for checking whether the card is picked up or not
    IEnumerator CheckCardState()
    {

        // Polls the card every 0.02 s instead of being notified, so the collider turns on within
        // about one poll after pickup.
        while (!isCard)
        {
            if (doorCard.GetComponent<CardState>().cardValue)
            {
                // This object's BoxCollider stays disabled until the card's cardValue is true.
                gameObject.GetComponent<BoxCollider>().enabled = true;
                isCard = true;
                StopCoroutine(CheckCardState());
            }

            yield return new WaitForSeconds(0.02f);
            isCard = false;
        }
    }
}
