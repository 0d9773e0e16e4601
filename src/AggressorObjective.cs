/*
 * Counts downed guards after every stun shot against a target of three, logging progress and
 * logging a success message once it is reached.
 */
using UnityEngine;

public class AggressorObjective : MonoBehaviour
{
    int targetNum = 3;


    private void OnEnable()
    {
        StunShooter.OnShot += CountGuards;
    }

    private void OnDisable()
    {
        StunShooter.OnShot -= CountGuards;
    }

    public void CountGuards()
    {
        int num = GuardManager.Instance.NumGuardDown();
        Debug.Log("Guards down: " + num + " / " + targetNum);
        // Uses >= so any count past the target still counts as a win.
        if (num >= targetNum)
        {
            //win!
            Debug.Log("yay");
        }

    }
}
