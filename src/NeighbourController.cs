/*
 * Turns the ghostLook object on or off through its active flag.
 */
using UnityEngine;

public class NeighbourController : MonoBehaviour
{
    public GameObject ghostLook;

    public void EnableGhost()
    {
        ghostLook.SetActive(true);
    }

    public void disableGhost()
    {
        ghostLook.SetActive(false);
    }
}
