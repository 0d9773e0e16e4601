/*
 * Looks up a typed code through SocialMechanicManager and, when a bot is found, swaps the entry
 * field for the bot's name, type and secondary mission.
 */
using UnityEngine;
using UnityEngine.UI;

public class InputCode : MonoBehaviour
{
    public GameObject InputField;
    public GameObject BotImage;
    public Text BotType;
    public Text BotName;
    public Text SecondaryObjective;

    /// <summary>
    /// Each enable resets the panel to entry mode, hiding the results of any earlier lookup.
    /// </summary>
    public void OnEnable()
    {
        BotImage.SetActive(false);
        BotName.gameObject.SetActive(false);
        SecondaryObjective.gameObject.SetActive(false);
        InputField.SetActive(true);
    }

    public void CheckInput()
    {
        //Parse the input code and extract the information from it
        string input = InputField.GetComponent<InputField>().text;

        //Draw from Cloud Database
        BuddyInfo bot = SocialMechanicManager.Instance.GetBuddyFromSpreadsheet(input);

        if (bot != null)
        {
            //Deactivate the field to input codes
            BotImage.SetActive(true);
            BotName.gameObject.SetActive(true);
            SecondaryObjective.gameObject.SetActive(true);
            InputField.SetActive(false);

            //Get the UI stuff setup
            BotName.text = bot.name;
            // Enum.GetName turns the stored type value into its label; for example a value of 1
            // gives Stunner.
            BotType.text = System.Enum.GetName(typeof(Robot.RobotTypes), bot.type);
            SecondaryObjective.text = "Secondary Mission: " + System.Enum.GetName(typeof(SecondaryObjectiveType), bot.secondObjType);
        }
        else
        {
            // On no match the entry field stays visible so another code can be tried.
            Debug.Log("BuddyBot not found");
        }
    }
}
