/*
 * Controls one robot: it switches player control, the camera and the cursor lock on or off, and
 * handles death and revival. RobotManager calls SetActive and SetInactive, and Death reports back
 * through StartDeathTimer so the manager can decide whether the player has lost. Death and Revive
 * mirror each other, toggling the character controller, movement, the body's interactive, the side
 * camera state, free look and the glitch effect in opposite directions.
 */
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Awake reads PlayerMovement with no null check, so the attribute has Unity add that component.
/// </summary>
[RequireComponent(typeof(PlayerMovement))] 
public class Robot : MonoBehaviour
{

    //Components
    [HideInInspector]
    public PlayerMovement playerMovement;
    [HideInInspector]
    public CharacterController characterController;
    [HideInInspector]
    public SkinSetter skinSetter;

    //Camera; you can assign the camera used when the robot is active
    public Camera robotCamera;
    public FreeLook freeLook;
    public Camera sideCam;

    //Unity Events
    [HideInInspector]
    public UnityEvent onRobotActivated;
    [HideInInspector]
    public UnityEvent onRobotDeactivated;

    public RobotTypes robotType = RobotTypes.Hacker;
    public enum RobotTypes
    {
        Hacker, Stunner, Mover
    };

    public bool isDead;

    public InteractiveObject deathInteractive;

    public string robotName;

    public string robotCode;

    public string chirp;

    /// <summary>
    /// Caches components once; CharacterController and SkinSetter are not required, so GetComponent
    /// leaves them null if absent.
    /// </summary>
    void Awake()
    {
        playerMovement = GetComponent<PlayerMovement>();
        characterController = GetComponent<CharacterController>();
        skinSetter = GetComponent<SkinSetter>();
    }

    public void SetActive()
    {
        Debug.Log(gameObject.name);
        playerMovement.isActive = true;
        robotCamera.enabled = true;
        // Locking the cursor hands the mouse to camera look; SetInactive unlocks it again.
        Cursor.lockState = CursorLockMode.Locked;
        freeLook.cameraActive = true;
        onRobotActivated.Invoke();

        // The selection sound depends on the robot type, and each of the three types has its own
        // event.
        if (robotType == Robot.RobotTypes.Hacker)
        {
            AkSoundEngine.PostEvent("Select_Hacker", gameObject);
        }
        else if (robotType == Robot.RobotTypes.Stunner)
        {
            AkSoundEngine.PostEvent("Select_Stunner", gameObject);
        }
        else if (robotType == Robot.RobotTypes.Mover)
        {
            AkSoundEngine.PostEvent("Select_Mover", gameObject);
        }

        // An empty chirp string skips the extra sound event.
        if (chirp != "")
        {
            AkSoundEngine.PostEvent(chirp, gameObject);
        }
    }

    public void SetInactive()
    {
        playerMovement.isActive = false;
        robotCamera.enabled = false;
        Cursor.lockState = CursorLockMode.None;
        freeLook.cameraActive = false;
        onRobotDeactivated.Invoke();
        // Clears the interaction progress bar so it does not stay on screen after control moves to
        // another robot.
        InteractiveUI.Instance.SetInteractBar(false, 0);
    }

    public void Death()
    {
        // If an interaction is in progress, its hacking puzzle is cancelled and the prompt hidden
        // before the robot goes down.
        if (InteractiveUI.Instance.currentInteractObject != null)
        {
            InteractiveUI.Instance.currentInteractObject.GetComponent<InteractiveObject>().hackingPuzzle.GetComponent<HackingMinigame>().CancelHack();
            InteractiveUI.Instance.interactiveText.gameObject.SetActive(false);
        }

        AkSoundEngine.PostEvent("Player_Disabled", gameObject);
        AkSoundEngine.PostEvent("Player_Static", gameObject);

        characterController.enabled = false;
        // Enabling the collider and the interactable flag lets the disabled robot's body be
        // interacted with; Revive turns both off again.
        deathInteractive.GetComponent<SphereCollider>().enabled = true;
        deathInteractive.interactable = true;
        playerMovement.enabled = false;
        // The side camera slot is found by this robot's index in RobotManager's list, so both
        // lists must be in the same order.
        SideCameras.Instance.SetCam(RobotManager.Instance.robots.IndexOf(this), true);
        isDead = true;

        robotCamera.GetComponent<FreeLook>().enabled = false;
        sideCam.GetComponent<FreeLook>().enabled = false;

        robotCamera.GetComponent<Kino.DigitalGlitch>().enabled = true;
        sideCam.GetComponent<Kino.DigitalGlitch>().enabled = true;

        // Called last, after isDead is set, because the manager counts dead robots.
        RobotManager.Instance.StartDeathTimer();
    }

    public void Revive()
    {
        AkSoundEngine.PostEvent("Player_Revived", gameObject);

        characterController.enabled = true;
        deathInteractive.GetComponent<SphereCollider>().enabled = false;
        deathInteractive.interactable = false;
        playerMovement.enabled = true;
        SideCameras.Instance.SetCam(RobotManager.Instance.robots.IndexOf(this), false);
        isDead = false;

        robotCamera.GetComponent<FreeLook>().enabled = true;
        sideCam.GetComponent<FreeLook>().enabled = true;

        robotCamera.GetComponent<Kino.DigitalGlitch>().enabled = false;
        sideCam.GetComponent<Kino.DigitalGlitch>().enabled = false;
    }
}
