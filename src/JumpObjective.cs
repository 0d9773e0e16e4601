/*
 * Secondary objective that counts jump presses while a robot is controlled, updating the objective
 * text and flagging completion on the third jump.
 */
using UnityEngine;

public class JumpObjective : MonoBehaviour
{
    public string name = "Jump Mission";

    int count = 0;

    public void OnEnable()
    {
        Debug.Log("enabled!");
        ObjectiveRefs.Instance.ObjectiveText.text = "2nd Objective: Jump 3 Times!";
        ObjectiveRefs.Instance.ObjectiveText.transform.parent.gameObject.SetActive(true);
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Jump") && RobotManager.Instance.activeRobot != null)
        {
            count++;
            // Remaining jumps are 3 minus the count, so after the first jump the text reads Jump 2
            // Times.
            ObjectiveRefs.Instance.ObjectiveText.text = "2nd Objective: Jump " + (3 - count) + " Times!";
            // The count keeps rising past three, so the cleared text and flag are reapplied on
            // every later jump.
            if (count >= 3)
            {
                ObjectiveRefs.Instance.ObjectiveText.text = "2nd Objective cleared!";
                SocialMechanicManager.Instance.secondaryObjectiveComplete = true;
            }
            
        }
    }
}
