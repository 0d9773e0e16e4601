/*
 * Holds the current buddy and whether the secondary objective is done, sharing one Instance that
 * survives scene loads. Awake restores both from SaveSystem, and quitting saves the unlocks.
 * GetBuddyFromSpreadsheet fetches the CSV, turns the row for a code into a BuddyInfo, and stores
 * and saves it locally. CreateSecondObjective then adds the objective component that matches that
 * buddy.
 */
using System.Net;
using UnityEngine;

public class SocialMechanicManager : MonoBehaviour
{
    //Singleton
    public static SocialMechanicManager Instance;

    //Buddy spreadsheet in the cloud, downloaded as CSV: code,name,type,secondObjType
    public string spreadsheetUrl;

    public BuddyInfo currentBuddyBot;
    public bool secondaryObjectiveComplete;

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

        //Bring back what was saved
        BuddyInfo localBuddy = SaveSystem.LoadLocalBuddy();
        if (localBuddy != null)
        {
            currentBuddyBot = localBuddy;
        }

        UnlockData unlocks = SaveSystem.LoadUnlocks();
        if (unlocks != null)
        {
            secondaryObjectiveComplete = unlocks.secondaryObjectiveComplete;
        }
    }

    private void OnApplicationQuit()
    {
        SaveSystem.SaveUnlocks(this);
    }

    public BuddyInfo GetBuddyFromSpreadsheet(string code)
    {
        string sheet = new WebClient().DownloadString(spreadsheetUrl);
        // Per-row trimming below also strips the carriage returns of Windows line endings.
        string[] rows = sheet.Trim().Split('\n');

        //Skip the header row
        for (int i = 1; i < rows.Length; i++)
        {
            string[] cells = rows[i].Trim().Split(',');
            // Codes match exactly and case-sensitively, and the first matching row wins. For
            // example, the row 7,Bolt,Stunner,Ghost gives a Stunner named Bolt with a Ghost
            // objective.
            if (cells[0] == code)
            {
                BuddyInfo buddy = new BuddyInfo();
                buddy.name = cells[1];
                // An unknown type name or a row with fewer than four cells throws out of this
                // method.
                buddy.type = (Robot.RobotTypes)System.Enum.Parse(typeof(Robot.RobotTypes), cells[2]);
                buddy.secondObjType = (SecondaryObjectiveType)System.Enum.Parse(typeof(SecondaryObjectiveType), cells[3]);

                currentBuddyBot = buddy;
                SaveSystem.SaveBuddyBotLocal(buddy);
                return buddy;
            }
        }
        // No match gives null and leaves the current buddy as it was.
        return null;
    }

    public void CreateSecondObjective()
    {
        switch (currentBuddyBot.secondObjType)
        {
            case SecondaryObjectiveType.Aggressor:
                gameObject.AddComponent<AggressorObjective>();
                break;

            case SecondaryObjectiveType.Collector:
                gameObject.AddComponent<CollectorObjective>();
                break;

            case SecondaryObjectiveType.Ghost:
                gameObject.AddComponent<GhostObjective>();
                break;
        }
    }
}
