/*
 * When a robot enters the trigger, notifies its collector objective, plays the coin sound and
 * destroys itself.
 */
using UnityEngine;

public class SpecialPickup : MonoBehaviour
{
    public CollectorObjective objective;

    private void OnTriggerEnter(Collider other)
    {
        if (other.GetComponent<Robot>())
        {
            objective.PickupObjective();
            AkSoundEngine.PostEvent("Collect_Buddy_Coin", gameObject);
            Destroy(gameObject);
        }
    }
}
