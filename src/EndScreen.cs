/*
 * Switches on exactly one of the win and lose cards.
 */
using UnityEngine;

public class EndScreen : MonoBehaviour
{
    public GameObject winCard;
    public GameObject loseCard;

    public void SetWinCard(bool isWin)
    {
        winCard.SetActive(isWin);
        loseCard.SetActive(!isWin);
    }
}
