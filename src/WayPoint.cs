using UnityEngine;

/// <summary>
/// A point on a path. Its transform gives the position.
/// </summary>
public class WayPoint : MonoBehaviour
{
}
