using UnityEngine;

public class DoorOpenTutorial : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    /// <summary>
    /// Both trigger handlers only test for the player tag. Neither changes any state.
    /// </summary>
    private void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER)
        {
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.gameObject.tag == Constant.TAG.PLAYER)
        {
        }
    }
}
