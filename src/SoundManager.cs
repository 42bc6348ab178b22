using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public enum SoundEfect
    {
        OPEN_DOOR,
        CLOSE_DOOR,
        CARD_COLLECTION
    }

    /// <summary>
    /// One source for each SoundEfect, in the enum's order.
    /// </summary>
    public AudioSource[] sounds;

    public void PlaySound(SoundEfect sound)
    {
        sounds[(int)sound].Play();
    }
}
