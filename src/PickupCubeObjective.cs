/*
 * Activates the shared cube and shows the pickup prompt, enabling the text's parent panel so the
 * prompt becomes visible.
 */
using UnityEngine;

public class PickupCubeObjective : MonoBehaviour
{
    public string name = "Pickup Cube";

    public void OnEnable()
    {
        Debug.Log("enabled!");
        ObjectiveRefs.Instance.cube.SetActive(true);
        ObjectiveRefs.Instance.ObjectiveText.text = "2nd Objective: Pick up cube!";
        ObjectiveRefs.Instance.ObjectiveText.transform.parent.gameObject.SetActive(true);
    }
}
