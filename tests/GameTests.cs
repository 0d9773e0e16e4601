/*
 * These xUnit tests drive the game through text commands passed to Program.Run, then check the
 * resulting scene objects found by name through Host.Find, along with captured console text. The
 * constructor gives each test an empty host, a new temporary save folder and a freshly loaded menu
 * scene, so no test starts with another test's saves or scenes. Tests share static state such as
 * RobotManager.Instance, SocialMechanicManager.Instance and Cursor.lockState, which is why the
 * assembly turns off parallel test runs. The Mission helper enters a buddy code on the menu and
 * then loads the mission scene, the path most tests start from.
 */
using System;
using System.IO;
using Kino;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

//Each test plays the example's scenes by its commands, from a fresh menu and save folder
public class GameTests
{
    /// <summary>
    /// xUnit builds a new class instance for each test, so each test gets its own writer, and
    /// assertions search only the console lines that test produced.
    /// </summary>
    readonly StringWriter output = new StringWriter();

    /// <summary>
    /// The order matters: Unload clears the previous test's objects, and the save path is
    /// redirected before the menu loads, so anything loaded at startup reads the new empty folder.
    /// </summary>
    public GameTests()
    {
        Host.Unload();
        Application.persistentDataPath = Directory.CreateTempSubdirectory().FullName;
        Console.SetOut(output);
        Scenes.Load("menu");
    }

    /// <summary>
    /// Commands run one at a time in the given order, so each command sees the effects of the ones
    /// before it.
    /// </summary>
    static void Run(params string[] lines)
    {
        foreach (string line in lines) Program.Run(line);
    }

    static T Get<T>(string name) => Host.Find(name).GetComponent<T>();
    static string TextOf(string name) => Get<Text>(name).text;
    static bool Active(string name) => Host.Find(name).activeSelf;
    /// <summary>
    /// With the default code ZAP123, MissionStartsWithTheBuddysObjective shows the buddy becoming
    /// "Zap Bot" with the objective "Stun 3 guards."
    /// </summary>
    static void Mission(string code = "ZAP123") => Run("type CodeField " + code, "call CodePanel CheckInput", "load mission");

    [Fact]
    public void BuddyCodeShowsTheBot()
    {
        Run("type CodeField WISP77", "call CodePanel CheckInput");
        Assert.Equal(("Wisp", "Mover", "Secondary Mission: Ghost"), (TextOf("BotName"), TextOf("BotType"), TextOf("SecondaryObjective")));
    }

    [Theory]
    [InlineData("NOPE99")]
    [InlineData("")]
    public void UnknownOrEmptyCodeIsNotFound(string code)
    {
        // For the empty case the command is "type CodeField " with only a trailing space, so an
        // empty code is entered before the check.
        Run("type CodeField " + code, "call CodePanel CheckInput");
        Assert.Contains("BuddyBot not found", output.ToString());
        Assert.False(Active("BotName"));
    }

    [Fact]
    public void TurntableShowsOneTypeSetsSkinsAndTurns()
    {
        Run("call Turntable DisplayBotType Mover", "call Turntable SetRobotSkins 1", "call Turntable SetRobotSkin Stunner Default");
        Assert.Equal((false, true), (Active("Hacker"), Active("Mover")));
        Assert.Equal(("Mover_Gold", "Stunner_Default"), (Get<MeshRenderer>("Mover").material.name, Get<MeshRenderer>("Stunner").material.name));
        // An identity rotation has w equal to 1, so any other value shows the object has turned,
        // whatever the angle.
        Assert.NotEqual(1, Host.Find("Turntable").transform.rotation.w);
        Assert.NotEqual(1, Host.Find("Logo").transform.rotation.w);
    }

    [Fact]
    public void MissionStartsWithTheBuddysObjective()
    {
        Mission();
        // After one simulated second the timer reads "0:01".
        Run("wait 1");
        Assert.Equal(("0:01", "Stun 3 guards.", "Zap Bot"), (TextOf("MissionTimer"), TextOf("SecondaryObjText"), TextOf("BuddyBotName")));
        Assert.Equal(3, RobotManager.Instance.buddyTotal);
        Assert.NotNull(Get<AggressorObjective>("SocialMechanicManager"));
    }

    [Fact]
    public void MissionWithoutMenuHasNoSecondObjective()
    {
        // This unloads the menu the constructor loaded, so the mission starts with no buddy
        // chosen: the timer reads "0:00" and the secondary text is empty.
        Host.Unload();
        Scenes.Load("mission");
        Assert.Equal(("0:00", ""), (TextOf("MissionTimer"), TextOf("SecondaryObjText")));
    }

    [Fact]
    public void SwitchingRobotsMovesControlsCameraCanvasAndListener()
    {
        Mission();
        Run("call RobotManager SetRobotActive Hacker", "call RobotManager SetRobotActive Buddy");
        Robot buddy = Get<Robot>("Buddy");
        Assert.True(buddy.playerMovement.isActive && buddy.robotCamera.enabled && buddy.freeLook.cameraActive && Active("BuddyOverlay"));
        Assert.Equal(CursorLockMode.Locked, Cursor.lockState);
        Assert.Contains("Buddy_Chirp on Buddy", output.ToString());
        Assert.Equal((1f, 0f), (Get<CanvasGroup>("BuddyStunnerUI").alpha, Get<CanvasGroup>("HackerUI").alpha));
        // The listener check expects index 2 to be the Mover, and switching away also turns off
        // the Buddy's camera.
        Run("call RobotManager SetRobotActive 2");
        Assert.False(buddy.robotCamera.enabled);
        Assert.Equal(Host.Find("Mover").transform.position, Host.Find("AudioListener").transform.position);
    }

    [Fact]
    public void IndexPastTheRobotsActivatesNone()
    {
        Mission();
        // Index 0 activates a robot first, and the out-of-range 4 then leaves none active as well
        // as logging the message.
        Run("call RobotManager SetRobotActive 0", "call RobotManager SetRobotActive 4");
        Assert.Contains("INDEX BIGGER THAN ROBOT ARRAY", output.ToString());
        Assert.False(RobotManager.Instance.RobotIsActive);
    }

    [Fact]
    public void TrayMovesOnlyWhileARobotIsActive()
    {
        Mission();
        Run("key E", "");
        // No robot is active yet, so pressing E leaves the tray destination at 0.
        Assert.Equal(0, SideCameras.Instance.trayDestination);
        Run("call RobotManager SetRobotActive 1", "key E", "wait 2");
        // This overload rounds both values to one decimal place, so the tray must settle at 240
        // once the two seconds pass.
        Assert.Equal(240, Get<RectTransform>("SideCameras").anchoredPosition.x, 1);
        Run("key E", "");
        Assert.Equal("<b>Press E</b>\nto Hide", TextOf("TrayText"));
    }

    [Fact]
    public void DeathAndRevive()
    {
        Mission();
        Run("call Hacker Death");
        Robot hacker = Get<Robot>("Hacker");
        Assert.True(Active("HackerDeadOverlay") && Get<DigitalGlitch>("HackerSideCamera").enabled);
        Assert.False(Get<Button>("HackerSwitch").interactable || hacker.characterController.enabled || Active("HackingPuzzle"));
        Run("call Hacker Revive");
        Assert.False(Active("HackerDeadOverlay") || Get<DigitalGlitch>("HackerCamera").enabled);
        Assert.True(Get<Button>("HackerSwitch").interactable && hacker.playerMovement.enabled);
    }

    [Fact]
    public void LoseCardAfterDeathTimerOnceTheThreeMainRobotsAreDown()
    {
        Mission();
        // With Hacker, Buddy and Mover down, no end screen shows even after 4 seconds, so losing
        // needs a different set of three.
        Run("call Hacker Death", "call Buddy Death", "call Mover Death", "wait 4");
        Assert.False(Active("EndScreen"));
        // With Hacker, Mover and Stunner down, the lose card appears only after 2.5 + 0.5 = 3
        // seconds from the last death.
        Run("call Buddy Revive", "call Stunner Death", "wait 2.5");
        Assert.False(Active("EndScreen"));
        Run("wait 0.5");
        Assert.True(Active("LoseCard") && !Active("WinCard"));
    }

    [Fact]
    public void CoinsCount()
    {
        Mission();
        Run("call RobotManager AddCoins", "call RobotManager AddCoins");
        Assert.Equal("2 of 3", TextOf("CoinsText"));
    }

    [Fact]
    public void AggressorCountsStunnedGuards()
    {
        Mission();
        // Two stuns from the Stunner and one from the Buddy all count toward the total of 3.
        Run("call Stunner Shoot Guard1", "call Stunner Shoot Guard3", "call Buddy Shoot Guard2");
        Assert.Contains("Guards down: 3 / 3\nyay", output.ToString());
    }

    [Fact]
    public void CollectorPicksUpTheOrb()
    {
        Mission("BOLT42");
        Run("touch CircuitOrb Mover");
        Assert.Contains("Collected Item!", output.ToString());
        Assert.Null(Host.Find("CircuitOrb"));
    }

    [Fact]
    public void GhostIsDetected()
    {
        Mission("WISP77");
        Run("call Guard2 Detect");
        Assert.Contains("Detected!", output.ToString());
    }

    [Fact]
    public void PickingUpTheCubeClearsTheObjective()
    {
        Mission();
        Run("set PickupCubeObjective on", "touch Cube Hacker");
        Assert.Equal("2nd Objective cleared!", TextOf("ObjectiveText"));
        Assert.True(SocialMechanicManager.Instance.secondaryObjectiveComplete);
    }

    [Fact]
    public void JumpingThreeTimesClearsTheObjective()
    {
        Mission();
        // Robot 2 is made active before the jumps, so the Jump button acts on that robot.
        Run("set JumpObjective on", "call RobotManager SetRobotActive 2", "button Jump", "button Jump", "button Jump");
        Assert.Equal("2nd Objective cleared!", TextOf("ObjectiveText"));
        Assert.True(SocialMechanicManager.Instance.secondaryObjectiveComplete);
    }

    [Fact]
    public void BuddyAndUnlocksComeBackAfterQuit()
    {
        Run("type CodeField BOLT42", "call CodePanel CheckInput");
        SocialMechanicManager.Instance.secondaryObjectiveComplete = true;
        // Quit comes before Unload so the buddy and unlock flag reach the temporary folder, which
        // stays the same for the whole test and is read again by the new menu.
        Host.Quit();
        Host.Unload();
        Scenes.Load("menu");
        Assert.Equal("Bolt", SocialMechanicManager.Instance.currentBuddyBot.name);
        Assert.True(SocialMechanicManager.Instance.secondaryObjectiveComplete);
    }

    [Fact]
    public void NothingSavedLoadsNothing()
    {
        // The constructor's new folder has no save files, so both loads return null.
        Assert.Null(SaveSystem.LoadUnlocks());
        Assert.Null(SaveSystem.LoadLocalBuddy());
        Assert.False(SocialMechanicManager.Instance.secondaryObjectiveComplete);
    }
}
