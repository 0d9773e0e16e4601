using UnityEngine;

public class PlayerMovement : MonoBehaviour
{
    //Only the active robot takes the player's controls
    public bool isActive;
}
