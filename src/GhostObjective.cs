/*
 * Listens for guard detection, records the first one, then unsubscribes itself so later detections
 * are ignored.
 */
using UnityEngine;

public class GhostObjective : MonoBehaviour
{
    bool hasBeenDetected;

    private void OnEnable()
    {
        Guard.OnDetect += Detected;
    }

    private void OnDisable()
    {
        Guard.OnDetect -= Detected;
    }

    void Detected()
    {
        hasBeenDetected = true;
        Guard.OnDetect -= Detected;
        Debug.Log("Detected!");
    }
}
