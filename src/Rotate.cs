/*
 * Spins its object one degree about its local Y axis every frame.
 */
using UnityEngine;

public class Rotate : MonoBehaviour
{
    void Start()
    {
        
    }


    void Update()
    {
        gameObject.transform.Rotate(0, 1.0f, 0, Space.Self);
    }
}
