using UnityEngine;

public class CollectorObjective : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        //toggle object on
        ObjectiveRefs.Instance.collectorTarget.SetActive(true);
        // Hands the pickup this instance so its trigger can call PickupObjective.
        ObjectiveRefs.Instance.collectorTarget.GetComponent<SpecialPickup>().objective = this;
        
    }

    public void PickupObjective()
    {
        Debug.Log("Collected Item!");
    }
}
