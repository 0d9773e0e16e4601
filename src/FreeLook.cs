using UnityEngine;

public class FreeLook : MonoBehaviour
{
    //Only the active robot's camera follows the mouse
    public bool cameraActive;
}
