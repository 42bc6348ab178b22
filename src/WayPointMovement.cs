using System.Collections;
using UnityEngine;

/// <summary>
/// Sends its object to each waypoint in turn: through its NavMeshAgent where it has one (the
/// neighbour), else by moving its transform at speed (the level's camera cinematic).
/// </summary>
public class WayPointMovement : MonoBehaviour
{
    public event System.Action OnCinematicEnd;

    public float speed = 5f;
    public bool isGhost = false;
    public float maxDistanceFromPLayer;

    private WayPoint[] wayPoints;
    private bool loop;

    public void Init(WayPoint[] points, float waitBeforeFirstMove, bool loopMovement)
    {
        wayPoints = points;
        loop = loopMovement;
        StartCoroutine(Move(waitBeforeFirstMove));
    }

    IEnumerator Move(float waitBeforeFirstMove)
    {
        yield return new WaitForSeconds(waitBeforeFirstMove);
        NavMeshAgent agent = GetComponent<NavMeshAgent>();
        int index = 0;
        while (index < wayPoints.Length)
        {
            // In ghost mode the next point is a random one near the player instead of the waypoint.
            Vector3 target = isGhost ? PointNearPlayer() : wayPoints[index].transform.position;
            if (agent)
            {
                agent.SetDestination(target);
            }
            while (Vector3.Distance(transform.position, target) > 0.1f)
            {
                if (!agent)
                {
                    transform.position = Vector3.MoveTowards(transform.position, target, speed * Time.deltaTime);
                }
                yield return null;
            }
            index++;
            if (loop && index == wayPoints.Length)
            {
                index = 0;
            }
        }

        if (OnCinematicEnd != null)
        {
            OnCinematicEnd();
        }
    }

    Vector3 PointNearPlayer()
    {
        Vector3 direction = new Vector3(Random.Range(-1f, 1f), 0, Random.Range(-1f, 1f)).normalized;
        return GameObject.FindGameObjectWithTag(Constant.TAG.PLAYER).transform.position + direction * Random.Range(0f, maxDistanceFromPLayer);
    }
}
