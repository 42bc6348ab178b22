// The engine's part of the game: the scene, built in code as the game's scenes would hold it.
// The stations stand 20 units apart along x, so that one move enters one zone.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Scene
{
    /// <summary>
    /// Builds the whole scene in one pass. The order matters where a later step needs an earlier
    /// object, such as the HUD's hide tutorial panel handed to PlayerCheck, or the neighbour's
    /// WayPointMovement passed to every level.
    /// </summary>
    public static void Build()
    {
        Host.Reset();
        // The HUD is tagged so that scripts can find it by tag. Its buttons and panels start
        // hidden, because Button and Panel make inactive objects by default.
        GameObject hudObject = Make("HUD", 0, 0, 0, "HUD");
        HUD hud = hudObject.AddComponent<HUD>();
        // These three buttons get no listener here; HUD.Start wires them to its door handlers.
        hud.doorOpenButton = Button("OpenButton", hudObject);
        hud.doorCloseButton = Button("CloseButton", hudObject);
        hud.unlockButton = Button("UnlockButton", hudObject);
        hud.doorLockPopUp = Panel("DoorLockPopUp", hudObject);
        hud.doorOpenTutorial = Panel("DoorTutorial", hudObject);
        hud.levelWin = Panel("LevelWin", hudObject);
        hud.rotateTutorialScreen = Panel("RotateTutorialScreen", hudObject);
        hud.hideTutorialPanel = Panel("HideTutorialPanel", hudObject);
        hud.pickingButton = Button("PickingButton", hudObject);
        hud.assistant = Panel("Assistant", hudObject);
        GameObject interactButton = Button("InteractButton", hudObject), collectCanvas = Panel("CollectCanvas", hudObject);
        // Active itself but placed inside the inactive CollectCanvas, so it only counts as shown
        // once the canvas is activated.
        GameObject collectButton = Button("CollectButton", collectCanvas, null, true);

        GameObject manager = Make("Manager", 0, 0, 0, "Manager");
        GameManager gameManager = manager.AddComponent<GameManager>();
        // The order must follow SoundManager.SoundEfect (OPEN_DOOR 0, CLOSE_DOOR 1,
        // CARD_COLLECTION 2), because PlaySound indexes this array by the enum's value.
        manager.AddComponent<SoundManager>().sounds = new[] { Sound("OpenDoorSound", manager), Sound("CloseDoorSound", manager), Sound("CardSound", manager) };

        GameObject player = Make("Player", 0, 0, 0, "Player");
        // A solid box, unlike the trigger boxes of the zones and stations.
        Box(player, new Vector3(1, 2, 1), false);
        player.AddComponent<Rigidbody>();
        // Children take local positions, so the camera sits 1.5 above the player's origin and
        // PlayerFront sits one unit ahead on z.
        Box(Make("PlayerCam", 0, 1.5f, 0, "PlayerCam", player), new Vector3(0.2f, 0.2f, 0.2f), true);
        Box(Make("PlayerFront", 0, 0, 1, "PlayerFront", player), new Vector3(0.2f, 0.2f, 0.2f), true);
        PlayerController controller = player.AddComponent<PlayerController>();
        controller.doorBtn = Button("DoorButton", hudObject);
        controller.coffeText = Panel("CoffeeText", hudObject);
        PlayerCheck check = player.AddComponent<PlayerCheck>();
        // The hide button moves the player to GameManager's stored hide position. That position
        // stays at the origin until GetPosition sets it.
        check.hideBtn = Button("HideButton", hudObject, gameManager.HidePlayer);
        check.TutorialPanel = hud.hideTutorialPanel;
        // Active inside the hidden tutorial panel, so it appears whenever the panel does.
        Button("CloseTutorialButton", hud.hideTutorialPanel, check.HideTutorialPanel, true);
        HeartBeatEffect heartBeat = player.AddComponent<HeartBeatEffect>();
        heartBeat.normalHeartBeat = Sound("NormalHeartBeat", player);
        heartBeat.fastHeartBeat = Sound("FastHeartBeat", player);
        heartBeat.distanceForNormalHeartBeat = 30;
        heartBeat.distanceForFastHeartBeat = 20;
        heartBeat.dangerSound = Make("DangerSound", 0, 0, 0, parent: player, active: false);
        player.AddComponent<MouseLook>();

        // The neighbour's only collider is its alert zone.
        GameObject neighbour = Make("Neighbour", 0, 0, -100, "Enemy", active: false);
        // A 10 by 4 by 10 trigger, so the player counts as found within 5 units of its centre on
        // both x and z.
        Box(neighbour, new Vector3(10, 4, 10), true);
        neighbour.AddComponent<NavMeshAgent>();
        WayPointMovement patrol = neighbour.AddComponent<WayPointMovement>();
        neighbour.AddComponent<NeighbourController>().ghostLook = Make("GhostLook", 0, 0, 0, parent: neighbour, active: false);
        neighbour.AddComponent<AlertComponent>();
        neighbour.AddComponent<DetectionSound>().enemyDetection = Sound("EnemyDetection", neighbour);
        heartBeat.Neighbour = neighbour;

        LevelSpawner spawner = manager.AddComponent<LevelSpawner>();
        spawner.Neighbor = neighbour;
        spawner.Player = player;
        // Level's last two arguments are ghost mode and the hide tutorial. Episode 1 has a plain
        // first level and a second with both. Episodes 2 and 3 have one level each.
        spawner.levelEp1 = new[] { Level("Ep1Level1", patrol, false, false), Level("Ep1Level2", patrol, true, true) };
        spawner.levelEp2 = new[] { Level("Ep2Level1", patrol, true, false) };
        spawner.levelEp3 = new[] { Level("Ep3Level1", patrol, false, false) };

        // Makes a collectable at height 1.5 with a trigger box. Its model child at local (0, -1,
        // 1) ends at world (x, 0.5, 1), for example (60, 0.5, 1) for the key. All collectables
        // share the one interact button and collect canvas.
        T Collectable<T>(string name, float x, int id) where T : Interactable
        {
            GameObject item = Make(name, x, 1.5f, 0);
            Box(item, new Vector3(1, 1, 1), true);
            T interactable = item.AddComponent<T>();
            interactable.ObjectID = id;
            interactable.interactionBtn = interactButton;
            interactable.collectCanvas = collectCanvas;
            interactable.collectBtn = collectButton;
            interactable.mObject = Make(name + "Model", 0, -1, 1, parent: item);
            return interactable;
        }

        // Each station's trigger box spans only 2 units on x, for example 19 to 21 for this door,
        // so standing at one station touches no other.
        DoorManual door = Door("Door", 20, "KeyUnlockDoor");
        // The same door object also gets the neighbour's door handler, which points at this door
        // both as the door and as the pivot.
        EnemyDoorInteraction enemyDoor = door.gameObject.AddComponent<EnemyDoorInteraction>();
        enemyDoor.doorObj = door;
        enemyDoor.doorPivot = door.gameObject;
        Door("LockedDoor", 40).isClosedDoor = true;
        Zone("DisableDoor", 50).AddComponent<DisableDoor>();
        Collectable<Interactable>("Key", 60, 1);
        Door("KeyDoor", 80).key = true;
        CardState card = Collectable<CardState>("Card", 100, 2);
        DoorManual cardDoor = Door("CardDoor", 120);
        // Its trigger stays off until DoorState sees the card collected and enables it. DoorState
        // is given the card's object to watch.
        cardDoor.GetComponent<BoxCollider>().enabled = false;
        cardDoor.gameObject.AddComponent<DoorState>().doorCard = card.gameObject;
        // The secret door stands apart from its station, at z = 5.
        Collectable<DoorLiver>("Lever", 140, 3).secretDoor = Make("SecretDoor", 140, 0, 5);
        Zone("HideSpot", 160, "HideCol");
        // The hide position is half a unit off the HideSpot zone's centre on z, at world (160, 0,
        // 0.5).
        check.hidePos = Make("HidePosition", 160, 0, 0.5f).transform;
        Zone("RotateZone", 180, "RotateTutorial");
        Zone("HideTutorialZone", 200, "HideTutorial");
        Zone("SearchZone", 220, "SearchingObject");
        Zone("KeyZone", 240, "key");
        Zone("DoorZone", 260, "door");
        Zone("Kitchen", 280, "kitchen");
        // Both ambient sources start playing here, and then the interior's object is deactivated,
        // leaving only the exterior one active.
        EnvironmentSoundChange ambient = Zone("Inside", 300).AddComponent<EnvironmentSoundChange>();
        ambient.exteriorSound = Sound("ExteriorSound", null);
        ambient.interiorSound = Sound("InteriorSound", null);
        ambient.exteriorSound.Play();
        ambient.interiorSound.Play();
        ambient.interiorSound.gameObject.SetActive(false);
        // The entrance zone at x = 330 starts inactive, so at first only the exit trigger at 320
        // is live.
        ExitCollider exit = Zone("Exit", 320).AddComponent<ExitCollider>();
        exit.internalSound = ambient.interiorSound;
        exit.exitSound = new AudioClip { name = "ExitClip" };
        exit.entranceCollider = Zone("Entrance", 330);
        exit.entranceCollider.SetActive(false);
        Zone("LockerTrigger", 340).AddComponent<LockerDoor>();
        Make("LockerDoor", 340, 0, 3);
        // A solid wall 4 by 4 and half a unit thick, at the end of the row.
        Box(Make("Wall", 360, 0, -3), new Vector3(4, 4, 0.5f), false);

        EpisodeManager episodes = Make("EpisodeManager", 0, 0, 0).AddComponent<EpisodeManager>();
        episodes.episodeMenu = Make("EpisodeMenu", 0, 0, 0, parent: episodes.gameObject);
        // The panel order is Easy, Medium, Hard, and the back buttons below index the array in
        // that order. Each panel sits at x = 1384 under the manager.
        episodes.episodes = new[] { Panel("EasyEpisodes", episodes.gameObject, 1384), Panel("MediumEpisodes", episodes.gameObject, 1384), Panel("HardEpisodes", episodes.gameObject, 1384) };
        Button("EasyButton", episodes.episodeMenu, episodes.ShowEasyEpisodes, true);
        Button("MediumButton", episodes.episodeMenu, episodes.ShowMediumEpisodes, true);
        Button("HardButton", episodes.episodeMenu, episodes.ShowHardEpisodes, true);
        Button("EasyBack", episodes.episodes[0], episodes.BackButtonEasyEpisodes, true);
        Button("MediumBack", episodes.episodes[1], episodes.BackButtonMediumEpisodes, true);
        Button("HardBack", episodes.episodes[2], episodes.BackButtonHardEpisodes, true);
    }

    /// <summary>
    /// A level prefab, kept out of the scene until LevelSpawner copies it in.
    /// </summary>
    static LevelData Level(string name, WayPointMovement neighbour, bool ghost, bool hideTutorial)
    {
        // The root is built at the origin, so every child's local position is also its world
        // position here; PlayerStart, for example, is at (0, 0, -20).
        GameObject root = Make(name, 0, 0, 0);
        LevelData level = root.AddComponent<LevelData>();
        level.PlayerStartPosition = Make("PlayerStart", 0, 0, -20, parent: root).transform;
        level.NeighbourStartPosition = Make("NeighbourStart", 0, 0, -100, parent: root).transform;
        // Two neighbour waypoints, 40 apart on x at z = -100, and two camera points, 5 apart on z,
        // for the cinematic.
        level.levelWayPoints = new[] { Point("WayPoint1", -20, 0, -100, root), Point("WayPoint2", 20, 0, -100, root) };
        level.cameraWayPoints = new[] { Point("CameraPoint1", 0, 10, -25, root), Point("CameraPoint2", 0, 10, -20, root) };
        // The cinematic camera has no NavMeshAgent, so WayPointMovement moves its transform
        // directly.
        level.cameraObj = Make("CinematicCamera", 0, 10, -20, parent: root).AddComponent<WayPointMovement>();
        level.NeighborObj = neighbour;
        level.NeighborWaitBefore1stMove = 1;
        // The hide tutorial level walks its waypoints once and finishes, so WayPointMovement
        // raises OnCinematicEnd. The other levels loop and do not raise it.
        level.LoopMovement = !hideTutorial;
        level.isGhostMode = ghost;
        level.EnemySpeed = 2;
        level.DistanceFromPlayerForRandomMovement = 5;
        level.isHideTutorial = hideTutorial;
        if (hideTutorial)
        {
            // Tagged HideTutorial and kept inactive inside the prefab.
            level.hideTutorialTrigger = Make("HideTutorialTrigger", 0, 0, -15, "HideTutorial", root, false);
            Box(level.hideTutorialTrigger, new Vector3(2, 2, 2), true);
            // Made without a parent, so it becomes its own prefab rather than part of the level's
            // copy.
            level.activityObject = Make("Activity", 0, 0, -25, "SearchingObject");
            Box(level.activityObject, new Vector3(2, 2, 2), true);
            Host.Prefab(level.activityObject);
        }
        Host.Prefab(root);
        return level;
    }

    /// <summary>
    /// The door turns about its own object, which holds the trigger before it and the door's collider.
    /// </summary>
    static DoorManual Door(string name, float x, string tag = "Untagged")
    {
        // Doors stand at z = 1, whereas zones stand at z = 0.
        GameObject door = Make(name, x, 0, 1, tag);
        Box(door, new Vector3(2, 2, 2), true);
        DoorManual manual = door.AddComponent<DoorManual>();
        manual.doorPivot = door;
        manual.doorCollider = door.AddComponent<MeshCollider>();
        manual.doorCollider.center = new Vector3(0, 0, 1);
        manual.doorCollider.size = new Vector3(2, 2, 0.2f);
        return manual;
    }

    /// <summary>
    /// Sets the parent first and the local position second, so x, y and z are local to the parent.
    /// SetParent on a fresh object at the origin does not move it.
    /// </summary>
    static GameObject Make(string name, float x, float y, float z, string tag = "Untagged", GameObject parent = null, bool active = true)
    {
        var gameObject = new GameObject(name) { tag = tag, activeSelf = active };
        // The parent check uses Object's conversion to bool.
        gameObject.transform.SetParent(parent ? parent.transform : null);
        gameObject.transform.localPosition = new Vector3(x, y, z);
        return gameObject;
    }

    static GameObject Zone(string name, float x, string tag = "Untagged")
    {
        GameObject zone = Make(name, x, 0, 0, tag);
        Box(zone, new Vector3(2, 2, 2), true);
        return zone;
    }

    static void Box(GameObject gameObject, Vector3 size, bool trigger)
    {
        BoxCollider box = gameObject.AddComponent<BoxCollider>();
        box.size = size;
        box.isTrigger = trigger;
    }

    static WayPoint Point(string name, float x, float y, float z, GameObject parent) => Make(name, x, y, z, parent: parent).AddComponent<WayPoint>();

    static AudioSource Sound(string name, GameObject parent) => Make(name, 0, 0, 0, parent: parent).AddComponent<AudioSource>();

    static GameObject Panel(string name, GameObject parent, float x = 0) => Make(name, x, 0, 0, parent: parent, active: false);

    /// <summary>
    /// Buttons start hidden unless active is true, and get a click listener only when an action is
    /// given.
    /// </summary>
    static GameObject Button(string name, GameObject parent, UnityAction action = null, bool active = false)
    {
        GameObject button = Make(name, 0, 0, 0, parent: parent, active: active);
        Button component = button.AddComponent<Button>();
        if (action != null) component.onClick.AddListener(action);
        return button;
    }
}
