/*
 * Holds whether it can be used and its linked hacking puzzle.
 */
using UnityEngine;

public class InteractiveObject : MonoBehaviour
{
    public bool interactable;
    public GameObject hackingPuzzle;
}
