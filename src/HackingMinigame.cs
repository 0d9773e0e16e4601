/*
 * Cancelling the hack switches the puzzle's whole object off.
 */
using UnityEngine;

public class HackingMinigame : MonoBehaviour
{
    //Closes the puzzle
    public void CancelHack()
    {
        gameObject.SetActive(false);
    }
}
