/*
 * Counts how many guards in its list are stunned. The first copy to wake becomes the shared
 * Instance and survives scene loads; any later copy destroys its own object.
 */
using System.Collections.Generic;
using UnityEngine;

public class GuardManager : MonoBehaviour
{
    //Singleton
    public static GuardManager Instance;

    public List<Guard> guards;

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
    }

    public int NumGuardDown()
    {
        int num = 0;
        foreach (Guard guard in guards)
        {
            if (guard.isStunned)
            {
                num++;
            }
        }
        return num;
    }
}
