using System.Collections.Generic;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// The ObjectIDs collected so far. The HUD's unlock button reads it.
    /// </summary>
    public List<int> keys = new List<int>();
    private Vector3 hidePosition;

    public void AddKeyToInventory(int objectID)
    {
        keys.Add(objectID);
    }

    public void GetPosition(Vector3 position)
    {
        hidePosition = position;
    }

    /// <summary>
    /// The hide button's action: moves the player to the hiding position and stops the neighbour's
    /// detection.
    /// </summary>
    public void HidePlayer()
    {
        GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.position = hidePosition;
        DetectionSound.hidePlayer = true;
    }
}
