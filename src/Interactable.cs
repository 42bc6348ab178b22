/*
 * Makes an object collectible while the player camera stands in its trigger. On entry it shows
 * either the first-time collect canvas or the regular interaction button and wires that button's
 * click to onCollection; on exit it hides both and unwires them. onCollection adds ObjectID to the
 * GameManager inventory and runs CollectObject, which floats mObject toward the camera, hides it
 * and plays a sound. Start must have found the tagged HUD, the GameManager and a SoundManager
 * before any collection.
 */
using UnityEngine;
using UnityEngine.UI;
using GameAnalyticsSDK;
using System;
using System.Collections;
using System.Collections.Generic;

public class Interactable : MonoBehaviour
{
    public int ObjectID;
    public GameObject interactionBtn;
    public GameObject playerCam;
    public GameObject mObject;
    bool showLevelComplete = false;
    bool showLevelFail = false;


    #region Boy Collect

    public GameObject collectCanvas;

    public GameObject collectBtn;
    #endregion

    protected GameManager gameManager;

    private SoundManager mSoundManager;
    private HUD mHud;

    // Use this for initialization
    void Start()
    {
        mHud = GameObject.FindGameObjectWithTag(Constant.TAG.HUD).GetComponent<HUD>();
        gameManager = GameObject.FindGameObjectWithTag(Constant.TAG.MANAGER).GetComponent<GameManager>();
        mSoundManager= FindObjectOfType<SoundManager>();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The first collection in any scene clears the saved key-tutorial flag to 1, so every later
    /// trigger uses interactionBtn instead of collectCanvas.
    /// </summary>
    public virtual void onCollection()
    {

        if (PreferenceManager.getKeyTutorialValue() == 0)
        {
            collectCanvas.SetActive(false);
            PreferenceManager.setKeyTutorialValue(1);
        }
        else
        {
            interactionBtn.SetActive(false);
        }
        gameManager.AddKeyToInventory(ObjectID);
        // Both listeners are removed so a further click cannot add the key to the inventory twice
        // while the pickup animates.
        interactionBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
        collectBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);

        StartCoroutine(CollectObject(mObject));
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag.Equals(Constant.TAG.PLAYER_CAM))
        {
            
            if (PreferenceManager.getKeyTutorialValue() != 0)
            {
                // The camera is kept for CollectObject, which measures its path from this object's
                // position.
                playerCam = other.gameObject;
                interactionBtn.SetActive(true);
                // A listener is added on every entry and removed on collection or exit, which keeps
                // one listener per stay.
                interactionBtn.GetComponent<Button>().onClick.AddListener(onCollection);
            }
            else
            {
                playerCam = other.gameObject;
                collectCanvas.SetActive(true);
                collectBtn.GetComponent<Button>().onClick.AddListener(onCollection);
            }
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag.Equals(Constant.TAG.PLAYER_CAM))
        {
            interactionBtn.SetActive(false);
            collectCanvas.SetActive(false);

            interactionBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
            collectBtn.GetComponent<Button>().onClick.RemoveListener(onCollection);
        }
    }


    /// <summary>
    /// targetPoint is the midpoint between the object and the camera, taken before the lift. For
    /// example, at a distance of 4 it lies 2 units toward the camera at the object's original
    /// height.
    /// </summary>
    protected IEnumerator CollectObject(GameObject collectObj)
    {
        float distance = Vector3.Distance(playerCam.transform.position, collectObj.transform.position);

        Vector3 targetPoint = collectObj.transform.position + (playerCam.transform.position - collectObj.transform.position).normalized * (distance * 0.5f);

        // The object rises 0.5 units over 0.5 s and then glides to targetPoint. The second wait is
        // 1 s so the 0.5 s tween finishes before the object is hidden.
        iTween.MoveTo(collectObj, iTween.Hash("y", collectObj.transform.position.y + 0.5f, "time", 0.5f));
        yield return new WaitForSeconds(0.5f);
        iTween.MoveTo(collectObj, iTween.Hash("position", targetPoint, "time", 0.5f));
        yield return new WaitForSeconds(1f);
        collectObj.SetActive(false);
        mSoundManager.PlaySound(SoundManager.SoundEfect.CARD_COLLECTION);
        if (showLevelComplete)
        {
            mHud.ShowLevelWin();
        }
    }
}
