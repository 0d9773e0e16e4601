/*
 * Builds each scene by hand from code. Load hands Menu or Mission to Host.Load, which clears
 * objects not kept across loads and runs the builder while components are held back from waking.
 * It then wakes them, so every field set here is in place before any Awake runs, and Load then
 * runs one frame. Make creates an object with the given name and adds one component to it, and Off
 * switches an object off so that wake pass skips it. Menu sets up the code panel, a turntable of
 * three robots with two skins each, and the buddy manager. Mission sets up four robots with
 * cameras and view tiles, the robot manager's UI, a terminal and the objective references.
 */
using System;
using System.IO;
using Kino;
using UnityEngine;
using UnityEngine.UI;

//The menu and mission scenes, as the editor's scene files hold them: objects, components and inspector fields.
//Art is a blank placeholder: materials and render textures have names only.
public static class Scenes
{
    /// <summary>
    /// Only menu and mission are known; any other name throws before anything is cleared.
    /// </summary>
    public static void Load(string scene)
    {
        if (scene == "menu") Host.Load(Menu);
        else if (scene == "mission") Host.Load(Mission);
        else throw new ArgumentException("no scene " + scene);
        //The first frame: Start runs before any input
        Host.Frame();
    }

    static T Make<T>(string name) where T : Component
    {
        return new GameObject(name).AddComponent<T>();
    }

    /// <summary>
    /// While building, SetActive only flips the flag, so these objects wake later, when something
    /// switches them on.
    /// </summary>
    static GameObject Off(GameObject gameObject)
    {
        gameObject.SetActive(false);
        return gameObject;
    }

    static void Menu()
    {
        // Here spreadsheetUrl is a path to a CSV file beside the program's binaries.
        Make<SocialMechanicManager>("SocialMechanicManager").spreadsheetUrl = Path.Combine(AppContext.BaseDirectory, "buddy-sheet.csv");

        InputCode codePanel = Make<InputCode>("CodePanel");
        codePanel.InputField = Make<InputField>("CodeField").gameObject;
        codePanel.BotImage = Make<RawImage>("BotImage").gameObject;
        codePanel.BotType = Make<Text>("BotType");
        codePanel.BotName = Make<Text>("BotName");
        codePanel.SecondaryObjective = Make<Text>("SecondaryObjective");

        RobotTurntableUI turntable = Make<RobotTurntableUI>("Turntable");
        turntable.spinSpeed = 0.5f;
        foreach (string type in new[] { "Hacker", "Stunner", "Mover" })
        {
            Robot robot = Make<Robot>(type);
            // The type comes from the robot's place in the list, 0 to 2, not from its name.
            robot.robotType = (Robot.RobotTypes)turntable.robots.Count;
            SkinSetter skins = robot.gameObject.AddComponent<SkinSetter>();
            skins.materials.Add(new Material { name = type + "_Default" });
            skins.materials.Add(new Material { name = type + "_Gold" });
            skins.robotMesh = robot.gameObject.AddComponent<MeshRenderer>();
            skins.robotMesh.material = skins.materials[0];
            turntable.robots.Add(robot);
        }

        Make<Rotate>("Logo");
    }

    static Camera MakeCamera(string name)
    {
        Camera camera = Make<Camera>(name);
        camera.gameObject.AddComponent<FreeLook>();
        camera.gameObject.AddComponent<DigitalGlitch>().enabled = false;
        return camera;
    }

    static void Mission()
    {
        RobotManager manager = Make<RobotManager>("RobotManager");
        SideCameras sideCameras = new GameObject("SideCameras", typeof(RectTransform)).AddComponent<SideCameras>();

        foreach (string name in new[] { "Hacker", "Stunner", "Mover", "Buddy" })
        {
            Robot robot = Make<Robot>(name);
            // Buddy is always a Stunner; the other three take the enum value of their list index,
            // 0 to 2.
            robot.robotType = name == "Buddy" ? Robot.RobotTypes.Stunner : (Robot.RobotTypes)manager.robots.Count;
            // Robots stand 5 units apart on x: 0, 5, 10 and 15.
            robot.transform.position = new Vector3(manager.robots.Count * 5, 0, 0);
            robot.gameObject.AddComponent<CharacterController>();
            // Only robots of type Stunner, Buddy among them, get a StunShooter.
            if (robot.robotType == Robot.RobotTypes.Stunner) robot.gameObject.AddComponent<StunShooter>();
            if (name == "Buddy")
            {
                robot.robotName = name;
                robot.chirp = "Buddy_Chirp";
            }
            robot.robotCamera = MakeCamera(name + "Camera");
            // Every main robot camera starts disabled. The side camera stays enabled and renders
            // into its own texture, which the matching tile below also shows.
            robot.robotCamera.enabled = false;
            robot.freeLook = robot.robotCamera.GetComponent<FreeLook>();
            robot.sideCam = MakeCamera(name + "SideCamera");
            robot.sideCam.targetTexture = new RenderTexture { name = name + "SideView" };
            robot.deathInteractive = Make<InteractiveObject>(name + "Death");
            robot.deathInteractive.gameObject.AddComponent<SphereCollider>().enabled = false;
            manager.robots.Add(robot);

            SmallCamera cam = Make<SmallCamera>(name + "Cam");
            cam.image = cam.gameObject.AddComponent<RawImage>();
            cam.image.texture = robot.sideCam.targetTexture;
            // A tile's overlays and death switch start off; its button and switch are the same
            // object.
            cam.overlay = Off(new GameObject(name + "Overlay"));
            cam.deadOverlay = Off(new GameObject(name + "DeadOverlay"));
            cam.correspondingButton = Make<Button>(name + "Switch");
            cam.correspondingSwitch = cam.correspondingButton.gameObject;
            cam.deathSwitch = Off(new GameObject(name + "DeathSwitch"));
            sideCameras.sideCameras.Add(cam);
        }

        // The canvases are listed in the order Hacker, Stunner, Mover; the buddy gets a separate
        // stunner canvas.
        manager.robotCanvases.AddRange(new[] { Make<CanvasGroup>("HackerUI"), Make<CanvasGroup>("StunnerUI"), Make<CanvasGroup>("MoverUI") });
        manager.buddyStunnerUI = Make<CanvasGroup>("BuddyStunnerUI");
        manager.deathTimer = 3;
        manager.endCard = Make<EndScreen>("EndScreen");
        manager.endCard.winCard = Off(new GameObject("WinCard"));
        manager.endCard.loseCard = Off(new GameObject("LoseCard"));
        // The end screen and both of its cards all start off.
        Off(manager.endCard.gameObject);
        manager.missionTimer = Make<Timer>("MissionTimer");
        manager.missionTimer.timerText = manager.missionTimer.gameObject.AddComponent<Text>();
        manager.coinsParent = new GameObject("Coins");
        // Three empty children give the coins parent a childCount of 3.
        for (int i = 1; i <= 3; i++) new GameObject("Coin" + i).transform.parent = manager.coinsParent.transform;
        manager.coinsText = Make<Text>("CoinsText");
        manager.secondaryObjText = Make<Text>("SecondaryObjText");
        manager.audioListenerObject = new GameObject("AudioListener");

        sideCameras.switchControls = Make<CanvasGroup>("SwitchControls");
        sideCameras.text = Make<Text>("TrayText");
        sideCameras.buddyBotName = Make<Text>("BuddyBotName");
        sideCameras.switchBuddyName = Make<Text>("SwitchBuddyName");

        InteractiveUI interactiveUI = Make<InteractiveUI>("InteractiveUI");
        interactiveUI.interactiveText = Make<Text>("InteractiveText");
        interactiveUI.interactBar = Make<Image>("InteractBar");
        InteractiveObject terminal = Make<InteractiveObject>("Terminal");
        terminal.hackingPuzzle = Make<HackingMinigame>("HackingPuzzle").gameObject;
        //The level opens with the player at the terminal, mid-hack
        interactiveUI.currentInteractObject = terminal.gameObject;

        ObjectiveRefs refs = Make<ObjectiveRefs>("ObjectiveRefs");
        refs.ObjectiveText = Make<Text>("ObjectiveText");
        // The objective text is parented under a panel that starts off; the text object itself
        // stays active.
        refs.ObjectiveText.transform.parent = Off(new GameObject("ObjectivePanel")).transform;
        refs.cube = Off(Make<TestPickupCube>("Cube").gameObject);
        refs.collectorTarget = Off(Make<SpecialPickup>("CircuitOrb").gameObject);
        refs.guardManager = Make<GuardManager>("GuardManager");
        // Three guards fill the guard manager's list, all unstunned.
        for (int i = 1; i <= 3; i++) refs.guardManager.guards.Add(Make<Guard>("Guard" + i));
        // Both objective objects start off and so don't wake until switched on.
        Off(Make<PickupCubeObjective>("PickupCubeObjective").gameObject);
        Off(Make<JumpObjective>("JumpObjective").gameObject);
    }
}
