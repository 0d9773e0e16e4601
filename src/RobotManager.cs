using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Persistent singleton owning the player's robots, active-robot selection, per-type UI, coin count
/// and loss timer.
/// </summary>
public class RobotManager : MonoBehaviour
{
    //Singleton
    public static RobotManager Instance;

    //Array of robots the user has
    public List<Robot> robots = new List<Robot>();

    //List of CanvasGroups to toggle UI stuff
    public List<CanvasGroup> robotCanvases;

    public CanvasGroup buddyStunnerUI;

    //Set current robot - this is changed by SetRobotActive and SetAllInactive
    public Robot activeRobot;
    /// <summary>
    /// True while a robot has control; SetAllInactive clears activeRobot.
    /// </summary>
    public bool RobotIsActive
    {
        get
        {
            return activeRobot != null;
        }
    }

    public GameObject stunnerUI;

    public bool playerLose;
    public float deathTimer;
    public EndScreen endCard;
    System.Type ObjType;

    public Timer missionTimer;
    public int buddyNumCollected;
    public int buddyTotal;
    public GameObject coinsParent;
    public Text coinsText;
    public Text secondaryObjText;


    //I really didn't wanna store this here, perhaps swap this with an audio manager script?
    public GameObject audioListenerObject;

    private void Awake()
    {
        //Singleton bodge
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
    }

    /// <summary>
    /// The secondary objective is created before its text is read below; both steps are skipped
    /// when there is no SocialMechanicManager.
    /// </summary>
    private void Start()
    {
        if (SocialMechanicManager.Instance != null)
            SocialMechanicManager.Instance.CreateSecondObjective();

        missionTimer.StartTimer();
        // Every child of coinsParent counts as one collectible.
        buddyTotal = coinsParent.transform.childCount;

        if(SocialMechanicManager.Instance != null)
            secondaryObjText.text = GetSecondaryObjText();
    }

    private void Update()
    {
        // The audio listener follows the active robot each frame and stays where it was while none
        // is active.
        if (activeRobot != null)
        {
            ChangeAudioListenerPosition(activeRobot.transform);
        }
    }

    /// <summary>
    /// Returns null for any secondary objective type not listed here.
    /// </summary>
    private string GetSecondaryObjText()
    {
        var type = SocialMechanicManager.Instance.currentBuddyBot.secondObjType;
        string text = null;


        switch(type)
        {
            case SecondaryObjectiveType.Aggressor:
                text = "Stun 3 guards.";
                break;

            case SecondaryObjectiveType.Collector:
                text = "Find circuit orb.";
                break;

            case SecondaryObjectiveType.Ghost:
                text = "Remain undetected.";
                break;
        }
        return text;
    }

    public void ChangeAudioListenerPosition(Transform pos)
    {
        audioListenerObject.transform.position = pos.position;
        audioListenerObject.transform.rotation = pos.rotation;
    }

    public void SetRobotActive(Robot robot)
    {
        // SetAllInactive clears activeRobot and side cam highlights before this robot is activated
        // and highlighted.
        SetAllInactive();
        robot.SetActive();
        activeRobot = robot;

        if (SideCameras.Instance != null)
        {
            SideCameras.Instance.ToggleSideCams(robot.sideCam.targetTexture);
        }

        //If its a named bot
        if (robot.robotName != "" && robot.robotType == Robot.RobotTypes.Stunner)
        {
            //reset all UI canvases
            foreach (CanvasGroup canvas in robotCanvases)
            {
                // A named Stunner (non-empty robotName) uses buddyStunnerUI in place of the
                // per-type canvases, so all of those are hidden.
                canvas.alpha = 0;
            }
            buddyStunnerUI.alpha = 1;
        }
        else
        {
            SetCanvasTo(robot.robotType);
        }
    }

    //Only used for UI
    public void SetCanvasTo(Robot.RobotTypes robotType)
    {
        buddyStunnerUI.alpha = 0;
        //reset all UI canvases
        foreach (CanvasGroup canvas in robotCanvases)
        {
            canvas.alpha = 0;
        }
        // robotCanvases is indexed by (int)robotType, e.g. Mover (2) needs at least three entries
        // in enum order.
        robotCanvases[(int)robotType].alpha = 1;
    }

    /// <summary>
    /// Unlike the Robot overload this highlights no side cam and leaves UI canvases unchanged; an
    /// out-of-range index leaves every robot inactive.
    /// </summary>
    public void SetRobotActive(int i)
    {
        SetAllInactive();
        if (i >= 0 && i < robots.Count)
        {
            robots[i].SetActive();
            activeRobot = robots[i];
        }
        else
        {
            Debug.Log("INDEX BIGGER THAN ROBOT ARRAY");
        }
    }

    //Sets all robots current player control to false
    public void SetAllInactive()
    {
        foreach (Robot robot in robots)
        {
            // Null entries are skipped, so destroyed or unassigned robots don't throw here.
            if (robot != null)
            {
                robot.SetInactive();
            }
        }
        activeRobot = null;

        if (SideCameras.Instance != null)
        {
            SideCameras.Instance.ToggleSideCams();
        }
    }

    public Camera GetActiveRobotCamera()
    {
        if (activeRobot != null)
            return activeRobot.robotCamera;
        else
            return null;
    }

    /// <summary>
    /// Called from each Robot.Death; playerLose makes the timer start at most once.
    /// </summary>
    public void StartDeathTimer()
    {
        int deadRobots = 0;

        foreach (Robot robot in robots)
        {
            if (robot.isDead)
            {
                deadRobots++;
            }
        }

        if (!playerLose)
        {
            // Lose when all robots are down, or with four robots when indexes 0-2 are down and
            // robots[3] is up; robots[3] is only read past three robots, since otherwise the first
            // test already holds.
            if (deadRobots >= robots.Count || deadRobots == 3 && !robots[3].isDead)
            {
                playerLose = true;
                StartCoroutine(DeathTimer());
            }
        }
    }

    IEnumerator DeathTimer()
    {
        // Waits deathTimer seconds, then shows the end card as a loss.
        yield return new WaitForSeconds(deathTimer);
        //This is a bad way to do this, would prefer if during level design someone can attach a script to an object
        //and attach the correct end screen to it manually without having it do a search function but also disabling
        //search functions means you lose out on some sorts of automation
        endCard.gameObject.SetActive(true);
        endCard.SetWinCard(false);
    }

    public void AddCoins()
    {
        buddyNumCollected++;
        // e.g. the third pickup with 10 children under coinsParent shows "3 of 10".
        coinsText.text = buddyNumCollected + " of " + buddyTotal;
    }
}
