/*
 * Singleton tray of small camera previews, one per robot. It highlights the preview whose render
 * texture matches the active robot and marks previews as dead or alive. Each frame it slides the
 * tray and fades the switch controls toward targets set by ToggleTray. RobotManager and Robot
 * drive it through ToggleSideCams and SetCam.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SideCameras : MonoBehaviour
{
    public List<SmallCamera> sideCameras;
    public static SideCameras Instance;
    public CanvasGroup switchControls;
    public Text text;

    public float trayDestination;
    public float opacityDestination;

    public bool isHidden;
    public Text buddyBotName;
    public Text switchBuddyName;

    private void Awake()
    {
        if (Instance != null)
        {
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }

        //set names
        if (SocialMechanicManager.Instance != null)
        {
            // Both labels show the current buddy's name with " Bot" added, and only when the
            // social manager exists.
            string name = SocialMechanicManager.Instance.currentBuddyBot.name;
            buddyBotName.text = name + " Bot";
            switchBuddyName.text = name + " Bot";
        }
        
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.E) && RobotManager.Instance.activeRobot != null)
        {
            // E flips the hidden state only while a robot is being controlled.
            isHidden = !isHidden;
            ToggleTray(isHidden);
        }

        // Eases toward the targets each frame at a rate of 5 per second; at 60 fps each step
        // covers about 8% of the remaining gap.
        GetComponent<RectTransform>().anchoredPosition = Vector2.Lerp(GetComponent<RectTransform>().anchoredPosition, Vector2.right * trayDestination, Time.deltaTime * 5f);
        switchControls.alpha = Mathf.Lerp(switchControls.alpha, opacityDestination, Time.deltaTime * 5f);
    }

    //Wrapper if no robots are currently active
    public void ToggleSideCams(RenderTexture incomingTexture = null)
    {
        foreach(SmallCamera cam in sideCameras)
        {
            // Every preview is reset first, so when no texture is passed none stays highlighted.
            cam.overlay.SetActive(false);
            cam.correspondingSwitch.transform.localScale = Vector3.one;

            // Same camera, highlight it
            if (incomingTexture != null && cam.image.texture == incomingTexture)
            {
                cam.overlay.SetActive(true);
                // The matching preview's switch is scaled to 1.2 times its normal size.
                cam.correspondingSwitch.transform.localScale = Vector3.one * 1.2f;
            }
        }
    }

    public void SetCam(int index, bool isDead)
    {
        SmallCamera cam = sideCameras[index];
        // Dead previews show the dead overlay and death switch and disable their button; alive
        // previews reverse this.
        cam.deadOverlay.SetActive(isDead);
        cam.overlay.SetActive(false);
        cam.correspondingButton.interactable = !isDead;

        cam.deathSwitch.SetActive(isDead);
    }

    public void ToggleTray(bool isHide)
    {
        if (RobotManager.Instance.activeRobot != null) 
        {
            if (isHide)
            {
                // Hiding moves the tray to x 240 and shows the switch controls, while expanding
                // moves it to -100 and fades them out.
                trayDestination = 240;
                opacityDestination = 1f;
                text.text = "<b>Press E</b>\nto Expand";
            }
            else
            {
                trayDestination = -100;
                opacityDestination = 0f;
                text.text = "<b>Press E</b>\nto Hide";
            }
        }
    }
}
