/*
 * Runs the episode selection menu. On start the episode panels slide in one after another, and the
 * show and back methods switch between the menu and one of three difficulty panels. The medium and
 * hard panels open only once the saved level locking index passes a threshold.
 */
using System.Collections;
using UnityEngine;

public class EpisodeManager : MonoBehaviour
{
    public GameObject[] episodes;
    public GameObject episodeMenu;
    public GameObject lockedHard;
    public GameObject lockedMedium;

    // Start is called before the first frame update
    void Start()
    {
        StartCoroutine(animateEpisodes());
    }

    IEnumerator animateEpisodes()
    {
        yield return new WaitForSeconds(0.01f);
        // Each panel moves 1384 local units left over half a second, starting 0.1 seconds after
        // the previous one.
        foreach (GameObject e in episodes)
        {
            LeanTween.moveLocalX(e, e.transform.localPosition.x - 1384, 0.5f).setEase(LeanTweenType.easeOutQuad);
            yield return new WaitForSeconds(0.1f);
        }
    }

    public void ShowEasyEpisodes()
    {
        episodes[0].SetActive(true);
        episodes[1].SetActive(false);
        episodes[2].SetActive(false);
        episodeMenu.SetActive(false);
    }

    public void ShowMediumEpisodes()
    {
        // The check is strictly greater than 5, so an index of 6 unlocks medium, while 5 leaves
        // the menu unchanged when the button is pressed.
        if (PreferenceManager.getLevelLockingIndex() > 5)
        {
            episodes[0].SetActive(false);
            episodes[1].SetActive(true);
            episodes[2].SetActive(false);
            episodeMenu.SetActive(false);
        }
    }

    public void ShowHardEpisodes()
    {
        if (PreferenceManager.getLevelLockingIndex() > 10)
        {
            episodes[0].SetActive(false);
            episodes[1].SetActive(false);
            episodes[2].SetActive(true);
            episodeMenu.SetActive(false);
        }
    }

    public void BackButtonEasyEpisodes()
    {
        episodes[0].SetActive(false);
        episodeMenu.SetActive(true);
    }

    public void BackButtonMediumEpisodes()
    {
        episodes[1].SetActive(false);
        episodeMenu.SetActive(true);
    }

    public void BackButtonHardEpisodes()
    {
        episodes[2].SetActive(false);
        episodeMenu.SetActive(true);
    }
}
