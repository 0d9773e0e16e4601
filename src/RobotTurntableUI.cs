/*
 * Menu showcase that spins a set of robot models, shows one at a time by type, and passes skin
 * choices on to each model's SkinSetter.
 */
using System.Collections.Generic;
using UnityEngine;
using static Robot;

public class RobotTurntableUI : MonoBehaviour
{
    public List<Robot> robots;
    public float spinSpeed;

    private void Update()
    {
        // Spinning stops whenever the time scale is not exactly 1, for example at 0.
        if(Time.timeScale == 1)
            transform.Rotate(0, spinSpeed, 0, Space.World);
    }

    public void Start()
    {
        HideAllBots();
        // Starts by showing only the first robot in the list.
        robots[0].gameObject.SetActive(true);
    }

    public void HideAllBots()
    {
        foreach (Robot rob in robots)
        {
            rob.gameObject.SetActive(false);
        }
    }

    public void DisplayBotType(RobotTypes type)
    {
        HideAllBots();
        foreach(Robot rob in robots)
        {
            if (rob.robotType == type)
            {
                rob.gameObject.SetActive(true);
                // Only the first robot of the matching type is shown.
                break;
            }
        }
    }

    public void SetRobotSkins(int i)
    {
        foreach (Robot rob in robots)
        {
            rob.skinSetter.SetSkin(i);
        }
    }

    public void SetRobotSkin(RobotTypes type, string skinName)
    {
        // Indexes the list by enum value, so the list order must match Hacker, Stunner, Mover;
        // Mover, for example, uses index 2.
        robots[(int)type].skinSetter.SetSkin(System.Enum.GetName(typeof(RobotTypes), type), skinName);
    }
}
