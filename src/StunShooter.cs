/*
 * Marks the given guard stunned, then raises the static OnShot event.
 */
using UnityEngine;

public class StunShooter : MonoBehaviour
{
    public static event System.Action OnShot;

    public void Shoot(Guard guard)
    {
        guard.isStunned = true;
        if (OnShot != null)
        {
            OnShot();
        }
    }
}
