/*
 * Handles hiding spots. Entering a HIDE_COl trigger shows the hide button and passes hidePos to
 * the GameManager, and the first time ever it also pauses the game with a tutorial panel. Leaving
 * the trigger hides the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerCheck : MonoBehaviour
{

    bool hideCheck = false;

    public GameObject hideBtn;

    public Transform hidePos;

    public GameObject TutorialPanel;

    // Use this for initialization
    void Start()
    {
        hideBtn.SetActive(false);
        hideCheck = false;
    }

    // Update is called once per frame
    void Update()
    {

    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.HIDE_COl)
        {
            // The flag is saved before the panel opens, so the tutorial shows only once across
            // sessions.
            if (PreferenceManager.getHideTutorialPlayed() == 0)
            {
                PreferenceManager.setHideTutorialPlayed();
                ShowTutorialPanel();
            }
            hideBtn.SetActive(true);
            GameObject.FindGameObjectWithTag("Manager").GetComponent<GameManager>().GetPosition(hidePos.position);
            Debug.Log("Hiding position is " + hidePos.position);
        }
    }

    private void HideTutorialExit()
    {
        HideTutorialPanel();
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.HIDE_COl)
        {
            hideBtn.SetActive(false);
        }
    }

    void ShowTutorialPanel()
    {
        // Time is frozen until HideTutorialPanel runs; that public method is what restores
        // timeScale to 1.
        Time.timeScale = 0f;
        TutorialPanel.SetActive(true);
    }

    public void HideTutorialPanel()
    {
        Time.timeScale = 1f;
        TutorialPanel.SetActive(false);
    }

}
