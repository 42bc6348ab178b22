/*
 * Chooses which level to load, either a pending replay or the episode's saved progress, and
 * instantiates that LevelData prefab from the current episode's array. It then places Neighbor and
 * Player at the level's start transforms, starts the neighbour's waypoint route, applies or clears
 * ghost mode, and logs a progression-start analytics event.
 */
using UnityEngine;

public class LevelSpawner : MonoBehaviour
{

    public LevelData[] levelEp1;
    public LevelData[] levelEp2;
    public LevelData[] levelEp3;
    LevelData currentLevelObject;

    public GameObject Neighbor;
    public GameObject Player;
    /// <summary>
    /// A 1-based level number kept in a static field, so it survives scene reloads.
    /// </summary>
    public static int currentLevel = 1;
    // Use this for initialization
    void Start()
    {
        if (Constant.ReplayLevel > 0)
        {
            // ReplayLevel is consumed once and reset to 0, so the next load falls back to saved
            // progress.
            Constant.CurrLevel = currentLevel = Constant.ReplayLevel;
            Constant.ReplayLevel = 0;
        }
        else
        {
            Constant.CurrLevel = currentLevel = PreferenceManager.getCurrentLevel();
        }

        CreateLevel();
    }

    public void CreateLevel()
    {
        // Levels are indexed from 1. Level 3 loads element 2, and currentLevel must lie between 1
        // and the array's length or the lookup throws.
        currentLevelObject = Instantiate(GetLevels()[currentLevel - 1]).GetComponent<LevelData>();

        if (currentLevelObject.activityObject != null)
        {
            Instantiate(currentLevelObject.activityObject);
        }

        Neighbor.transform.position = currentLevelObject.NeighbourStartPosition.position;
        Neighbor.transform.rotation = currentLevelObject.NeighbourStartPosition.rotation;
        Neighbor.SetActive(true);
        Neighbor.GetComponent<WayPointMovement>().Init(currentLevelObject.levelWayPoints, currentLevelObject.NeighborWaitBefore1stMove, currentLevelObject.LoopMovement);

        Player.transform.position = currentLevelObject.PlayerStartPosition.position;
        Player.transform.rotation = currentLevelObject.PlayerStartPosition.rotation;

        // Ghost mode sets the agent speed and the random-movement radius from the level; otherwise
        // ghost is explicitly disabled on the shared neighbour.
        if (currentLevelObject.isGhostMode)
        {
            Neighbor.GetComponent<WayPointMovement>().isGhost = true;
            Neighbor.GetComponent<NeighbourController>().EnableGhost();
            Neighbor.GetComponent<UnityEngine.NavMeshAgent>().speed = currentLevelObject.EnemySpeed;
            Neighbor.GetComponent<WayPointMovement>().maxDistanceFromPLayer = currentLevelObject.DistanceFromPlayerForRandomMovement;
        }
        else
        {
            Neighbor.GetComponent<NeighbourController>().disableGhost();
        }

        Constant.LogProgressionEvent(GameAnalyticsSDK.GAProgressionStatus.Start, "Neighbour", "Episode", "Mission" + Constant.CurrLevel, 0);

        // This runs after the ghost settings, so a hide-tutorial level freezes the neighbour even
        // if EnemySpeed was set.
        if (currentLevelObject.isHideTutorial)
        {
            Neighbor.GetComponent<UnityEngine.NavMeshAgent>().speed = 0;
        }
    }

    LevelData[] GetLevels()
    {
        // Any episode other than 2 or 3 falls back to episode 1's levels.
        switch (Constant.CurrEP)
        {
            case 1:
                return levelEp1;
            case 2:
                return levelEp2;
            case 3:
                return levelEp3;
            default:
                return levelEp1;
        }

    }
    // Update is called once per frame
    void Update()
    {

    }
}
