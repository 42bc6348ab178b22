/*
 * Holds one level's setup: start transforms for the player and neighbour, neighbour and camera
 * waypoint routes, and ghost-mode tuning. LevelSpawner reads these fields after instantiating the
 * prefab. Start runs the camera's waypoint route and enables the HUD assistant.
 */
using UnityEngine;

public class LevelData : MonoBehaviour {

    public Transform PlayerStartPosition;

    public Transform NeighbourStartPosition;

    public WayPoint[] levelWayPoints;

    public WayPoint[] cameraWayPoints;

    public Transform playerTargerPosition;

    public string LevelDetail;

    public WayPointMovement NeighborObj;
    public WayPointMovement cameraObj;

    public float NeighborWaitBefore1stMove = 0;

    public bool LoopMovement;

    public GameObject activityObject;

    public bool isHideTutorial;
    public GameObject hideTutorialTrigger;

    public bool isGhostMode = false;
    public float EnemySpeed;
    public float DistanceFromPlayerForRandomMovement;
    private float timer = 32f;
	// Use this for initialization
	void Start () {
        // The camera shares the neighbour's initial wait and loop setting.
        cameraObj.Init(cameraWayPoints, NeighborWaitBefore1stMove, LoopMovement);
        if (isHideTutorial)
        {
            // The hide-tutorial trigger appears only after the camera's cinematic route reports
            // its end.
            cameraObj.OnCinematicEnd += HideTutorialActivate;
        }
        GameObject.FindGameObjectWithTag("HUD").GetComponent<HUD>().EnableAssistant();
	}
    private void HideTutorialActivate(){
        hideTutorialTrigger.SetActive(true);
    }

    // Update is called once per frame
    void Update () {
		
	}
}
