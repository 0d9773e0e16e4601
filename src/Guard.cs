using UnityEngine;

public class Guard : MonoBehaviour
{
    public static event System.Action OnDetect;

    public bool isStunned;

    //Called when the guard sees the player
    public void Detect()
    {
        if (OnDetect != null)
        {
            OnDetect();
        }
    }
}
