/*
 * Reuses Interactable's trigger-and-collect behaviour unchanged.
 */
using UnityEngine;
using UnityEngine.UI;


public class LockedDoor : Interactable
{
}
