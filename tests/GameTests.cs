using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, acted through the example's scene and commands, then the rules the jobs rest on.
/// </summary>
public class GameTests
{
    readonly StringWriter output = new StringWriter();

    public GameTests()
    {
        Console.SetOut(output);
        PlayerPrefs.DeleteAll();
        Constant.CurrEP = 1;
        Constant.ReplayLevel = 0;
        DetectionSound.hidePlayer = false;
    }

    static void Start()
    {
        Scene.Build();
        Host.Run(0.1f);
    }

    static void Do(params string[] lines)
    {
        foreach (string line in lines) Program.Execute(line);
    }

    static GameObject Find(string name) => Program.Find(name);
    static bool Shown(string name) => Find(name).activeInHierarchy;
    static Vector3 Angles(string name) => Find(name).transform.localEulerAngles;
    static int Count(string text, string part) => text.Split(part).Length - 1;

    [Fact]
    public void DoorOpensAndClosesFromTheHud()
    {
        Start();
        Collider doorCollider = Find("Door").GetComponent<MeshCollider>();
        Do("move Player 20 0 0", "click OpenButton", "wait 1");
        Assert.Equal(90, Angles("Door").y, 3);
        Assert.False(doorCollider.enabled);
        Assert.Contains("OpenDoorSound plays", output.ToString());
        Assert.Equal(1, PreferenceManager.getDoorUnlockTutorial());
        Do("click CloseButton", "wait 0.5");
        Assert.False(doorCollider.enabled);
        Do("wait 0.5");
        Assert.Equal(0, Angles("Door").y, 3);
        Assert.True(doorCollider.enabled);
        Assert.Contains("CloseDoorSound plays", output.ToString());
    }

    [Fact]
    public void LockedDoorShowsThePopUpForTwoSeconds()
    {
        Start();
        Do("move Player 40 0 0", "click OpenButton", "wait 1.9");
        Assert.True(Shown("DoorLockPopUp"));
        Assert.False(Find("LockedDoor").GetComponent<DoorManual>().isOpen);
        Do("wait 0.1");
        Assert.False(Shown("DoorLockPopUp"));
        Do("move Door 50 0 0");
        Assert.True(Find("Door").GetComponent<DoorManual>().isClosedDoor);
    }

    [Fact]
    public void CollectingFliesTheObjectHalfwayToTheCamera()
    {
        Start();
        Do("move Player 60 0 0");
        Assert.True(Shown("CollectCanvas"));
        Vector3 start = Find("KeyModel").transform.position, camera = Find("PlayerCam").transform.position;
        Do("click CollectButton", "wait 0.3");
        Assert.Equal(new[] { 1 }, Find("Manager").GetComponent<GameManager>().keys);
        Assert.True(Find("KeyModel").transform.position.y > start.y);
        Do("wait 1.1");
        Assert.Equal(0, Vector3.Distance((start + camera) / 2, Find("KeyModel").transform.position), 3);
        Assert.DoesNotContain("CardSound", output.ToString());
        Do("wait 0.1");
        Assert.False(Shown("KeyModel"));
        Assert.Contains("CardSound plays", output.ToString());
        Do("move Player 100 0 0");
        Assert.True(Shown("InteractButton"));
        Assert.False(Shown("CollectCanvas"));
    }

    [Fact]
    public void KeyDoorOpensOnlyWithACollectedKey()
    {
        Start();
        Do("move Player 80 0 0", "click UnlockButton");
        Assert.True(Shown("DoorLockPopUp"));
        Assert.False(Find("KeyDoor").GetComponent<DoorManual>().isOpen);
        Do("move Player 60 0 0", "click CollectButton", "move Player 80 0 0", "click UnlockButton", "wait 1");
        Assert.Equal(90, Angles("KeyDoor").y, 3);
        Assert.False(Shown("CloseButton"));
    }

    [Fact]
    public void CardDoorColliderTurnsOnWithTheCard()
    {
        Start();
        Collider trigger = Find("CardDoor").GetComponent<BoxCollider>();
        Do("move Player 120 0 0");
        Assert.False(trigger.enabled);
        Do("move Player 100 0 0", "click CollectButton", "wait 0.1");
        Assert.True(trigger.enabled);
    }

    [Fact]
    public void LeverTurnsThenOpensTheSecretDoor()
    {
        Start();
        Do("move Player 140 0 0", "click CollectButton", "wait 0.9");
        Assert.Equal(0, Angles("SecretDoor").y, 3);
        Do("wait 1.2");
        Assert.Equal(322, Angles("LeverModel").x, 3);
        Assert.Equal(172, Angles("SecretDoor").y, 3);
    }

    [Fact]
    public void NeighbourOpensTheDoorOnEnteringAndClosesItOnLeaving()
    {
        Start();
        Do("move Neighbour 20 0 1", "wait 1");
        Assert.Equal(90, Angles("Door").y, 3);
        Do("move Neighbour 0 0 -100", "wait 1");
        Assert.Equal(0, Angles("Door").y, 3);
    }

    /// <summary>
    /// Saved level 2 is the hide tutorial, whose neighbour stands still.
    /// </summary>
    [Fact]
    public void DetectionNeedsDistanceClearSightAndAlert()
    {
        PreferenceManager.setCurrentLevel(2);
        Start();
        Do("move Player 360 0 0", "move Neighbour 360 0 -4", "wait 0.5");
        Assert.True(Find("Neighbour").GetComponent<AlertComponent>().foundPlayer);
        Do("move Neighbour 365 0 5", "wait 0.5", "move Neighbour 360 0 6", "wait 0.5");
        Assert.False(Find("Neighbour").GetComponent<AlertComponent>().foundPlayer);
        Assert.DoesNotContain("EnemyDetection", output.ToString());
        Do("move Neighbour 360 0 4", "wait 0.5", "move Neighbour 360 0 3", "wait 0.5");
        Assert.Equal(1, Count(output.ToString(), "EnemyDetection plays"));
        // As the start runs it: the first move comes before the neighbour's first look.
        Scene.Build();
        Host.Run(0.02f);
        Do("move Player 0 0 -97", "wait 0.5");
        Assert.Equal(2, Count(output.ToString(), "EnemyDetection plays"));
    }

    [Fact]
    public void HeartbeatFollowsTheNeighboursDistance()
    {
        PreferenceManager.setCurrentLevel(2);
        Start();
        AudioSource beat = Find("FastHeartBeat").GetComponent<AudioSource>();
        Do("move Player 0 0 -75", "wait 0.5");
        Assert.Equal((1f, 0.05f), (beat.pitch, beat.volume));
        Do("move Player 0 0 -82", "wait 0.5");
        Assert.Equal(0.1f, beat.volume);
        Do("move Player 0 0 -88", "wait 0.5");
        Assert.Equal((1f, 0.4f), (beat.pitch, beat.volume));
        Assert.False(Shown("DangerSound"));
        Do("move Player 0 0 -96", "wait 0.5");
        Assert.Equal(1.3f, beat.pitch, 3);
        Assert.Equal(0.8f, beat.volume, 3);
        Assert.True(Shown("DangerSound"));
    }

    [Fact]
    public void AmbientSoundSwapsInside()
    {
        Start();
        Do("move Player 300 0 0");
        Assert.True(Shown("InteriorSound"));
        Assert.False(Shown("ExteriorSound"));
        Do("move Player 0 0 0");
        Assert.False(Shown("InteriorSound"));
        Assert.True(Shown("ExteriorSound"));
    }

    [Fact]
    public void ExitStopsTheHouseAndFiresOnce()
    {
        Start();
        AudioSource house = Find("InteriorSound").GetComponent<AudioSource>();
        Assert.True(house.isPlaying);
        Do("move Player 320 0 0");
        Assert.False(house.isPlaying);
        Assert.True(Shown("Entrance"));
        Assert.False(Shown("Exit"));
        Assert.Contains("ExitClip plays at (320.0, 0.0, 0.0)", output.ToString());
    }

    [Fact]
    public void LockerDoorTurnsOverTwoSeconds()
    {
        Start();
        Do("move Player 340 0 0", "wait 1");
        Assert.InRange(Angles("LockerDoor").y, 300, 330);
        Do("wait 1");
        Assert.Equal(270, Angles("LockerDoor").y, 3);
    }

    [Fact]
    public void MouseTurnsYawAndClampsPitch()
    {
        Start();
        Do("look 2 1");
        Assert.Equal(new Vector3(345, 30, 0), Angles("Player"));
        Do("look 0 10", "look 0 -1");
        Assert.Equal(315, Angles("Player").x, 3);
    }

    [Fact]
    public void HidingPausesForTheTutorialThenStopsDetection()
    {
        Start();
        Do("move Player 160 0 0");
        Assert.True(Shown("HideButton"));
        Assert.True(Shown("HideTutorialPanel"));
        float paused = Time.time;
        Do("wait 1");
        Assert.Equal(paused, Time.time);
        Do("click CloseTutorialButton");
        Assert.False(Shown("HideTutorialPanel"));
        Assert.Equal(1, Time.timeScale);
        Do("move Player 0 0 0", "move Player 160 0 0");
        Assert.False(Shown("HideTutorialPanel"));
        Do("click HideButton", "move Neighbour 160 0 3", "wait 0.5");
        Assert.Equal(new Vector3(160, 0, 0.5f), Find("Player").transform.position);
        Assert.True(Find("Neighbour").GetComponent<AlertComponent>().foundPlayer);
        Assert.DoesNotContain("EnemyDetection", output.ToString());
    }

    [Fact]
    public void PlayerTutorialsShowTheirHud()
    {
        Start();
        Do("move Player 180 0 0");
        Assert.True(Shown("RotateTutorialScreen"));
        Do("look 2 0", "wait 0.1");
        Assert.False(Shown("RotateTutorialScreen"));
        Do("move Player 200 0 0");
        Assert.True(Shown("HideTutorialPanel"));
        Do("click CloseTutorialButton", "move Player 0 0 0", "move Player 200 0 0");
        Assert.False(Shown("HideTutorialPanel"));
        Do("move Player 220 0 0");
        Assert.True(Shown("PickingButton"));
        Do("move Player 260 0 0");
        Assert.False(Shown("DoorButton"));
        Do("move Player 240 0 0", "move Player 260 0 0");
        Assert.True(Shown("DoorButton"));
        Do("move Player 280 0 0");
        Assert.False(Shown("DoorButton"));
        Assert.True(Shown("CoffeeText"));
        Do("move Player 0 0 0");
        Assert.False(Shown("CoffeeText"));
    }

    [Fact]
    public void EpisodeMenuSlidesInAndUnlocksByIndex()
    {
        Start();
        Do("wait 1");
        Assert.All(new[] { "EasyEpisodes", "MediumEpisodes", "HardEpisodes" }, n => Assert.Equal(0, Find(n).transform.localPosition.x, 3));
        Do("click EasyButton");
        Assert.True(Shown("EasyEpisodes"));
        Do("click EasyBack");
        PreferenceManager.setLevelLockingIndex(5);
        Do("click MediumButton");
        Assert.False(Shown("MediumEpisodes"));
        PreferenceManager.setLevelLockingIndex(6);
        Do("click MediumButton");
        Assert.True(Shown("MediumEpisodes"));
        Do("click MediumBack");
        PreferenceManager.setLevelLockingIndex(10);
        Do("click HardButton");
        Assert.False(Shown("HardEpisodes"));
        PreferenceManager.setLevelLockingIndex(11);
        Do("click HardButton");
        Assert.True(Shown("HardEpisodes"));
        Assert.False(Shown("EpisodeMenu"));
        Do("click HardBack");
        Assert.True(Shown("EpisodeMenu"));
    }

    [Fact]
    public void LevelStartsAndTheNeighbourPatrols()
    {
        Start();
        Assert.True(Shown("Ep1Level1(Clone)"));
        Assert.Equal(new Vector3(0, 0, -20), Find("Player").transform.position);
        Assert.Equal(new Vector3(0, 0, -100), Find("Neighbour").transform.position);
        Assert.Contains("Analytics: Start Neighbour Episode Mission1 0", output.ToString());
        Assert.True(Shown("Assistant"));
        Assert.False(Shown("GhostLook"));
        Do("wait 3");
        Assert.InRange(Find("Neighbour").transform.position.x, -20, -1);
        Assert.NotEqual(new Vector3(0, 10, -20), Find("CinematicCamera").transform.position);
    }

    [Fact]
    public void LevelSpawnerChoosesReplayGhostAndHideTutorial()
    {
        PreferenceManager.setCurrentLevel(2);
        Constant.ReplayLevel = 1;
        Start();
        Assert.True(Shown("Ep1Level1(Clone)"));
        Assert.Equal((0, 2), (Constant.ReplayLevel, PreferenceManager.getCurrentLevel()));

        Start();
        Assert.True(Shown("Ep1Level2(Clone)"));
        Assert.True(Shown("GhostLook"));
        Assert.Equal(0, Find("Neighbour").GetComponent<NavMeshAgent>().speed);
        Assert.False(Shown("HideTutorialTrigger"));
        Assert.True(Shown("Activity(Clone)"));
        Do("wait 3");
        Assert.True(Shown("HideTutorialTrigger"));
        Assert.Equal(new Vector3(0, 0, -100), Find("Neighbour").transform.position);

        Constant.CurrEP = 2;
        Start();
        Assert.Equal(2, Find("Neighbour").GetComponent<NavMeshAgent>().speed);
        Do("move Player 0 0 -90", "wait 9");
        Assert.InRange(Vector3.Distance(Find("Neighbour").transform.position, Find("Player").transform.position), 0, 5.1f);
    }

    [Fact]
    public void PreferencesReadBackAndWrapPerEpisode()
    {
        Assert.Equal((1, 1, 0, 2, 2), (PreferenceManager.getCurrentLevel(), PreferenceManager.getLevelLockingIndex(),
            PreferenceManager.getRotateTutorialValue(), PreferenceManager.GetStunCounter(), PreferenceManager.GetInvisibleCounter()));
        PreferenceManager.setCurrentLevel(5);
        Assert.Equal(5, PreferenceManager.getCurrentLevel());
        PreferenceManager.setCurrentLevel(6);
        Assert.Equal(1, PreferenceManager.getCurrentLevel());
        Constant.CurrEP = 2;
        PreferenceManager.setCurrentLevel(4);
        Assert.Equal(4, PreferenceManager.getCurrentLevel());
        PreferenceManager.setCurrentLevel(5);
        Assert.Equal(1, PreferenceManager.getCurrentLevel());
        Constant.CurrEP = 3;
        PreferenceManager.setCurrentLevel(5);
        Assert.Equal(5, PreferenceManager.getCurrentLevel());
        Assert.False(PreferenceManager.getStunGunTutorial());
        PreferenceManager.SetStunCounter(0);
        Assert.True(PreferenceManager.getStunGunTutorial());
        Assert.Equal(0, PreferenceManager.GetStunCounter());
        PreferenceManager.SetInvisibleCounter(1);
        PreferenceManager.setHasRated();
        Assert.Equal((1, true), (PreferenceManager.GetInvisibleCounter(), PreferenceManager.getHasRated()));
    }
}
