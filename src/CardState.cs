using UnityEngine;

/// <summary>
/// The door card. Collecting it sets cardValue, which DoorState polls to enable the card door's
/// collider.
/// </summary>
public class CardState : Interactable
{
    public bool cardValue = false;

    public override void onCollection()
    {
        base.onCollection();
        cardValue = true;
    }
}
