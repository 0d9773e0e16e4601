/*
 * When a robot enters its trigger, logs the pickup, shows the cleared text and sets the secondary
 * objective flag on SocialMechanicManager.
 */
using UnityEngine;

public class TestPickupCube : MonoBehaviour
{
    private void OnTriggerEnter(Collider collider)
    {
        if(collider.GetComponent<Robot>() != null)
        {
            Debug.Log("pick up cube!");
            ObjectiveRefs.Instance.ObjectiveText.text = "2nd Objective cleared!";
            SocialMechanicManager.Instance.secondaryObjectiveComplete = true;
            enabled = false;
        }
    }
}
