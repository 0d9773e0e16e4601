/*
 * Holds the object being interacted with, a prompt text and a bar that SetInteractBar shows or
 * hides and fills. The first copy to wake stays as Instance across scene loads, and later ones
 * destroy themselves.
 */
using UnityEngine;
using UnityEngine.UI;

public class InteractiveUI : MonoBehaviour
{
    //Singleton
    public static InteractiveUI Instance;

    public GameObject currentInteractObject;
    public Text interactiveText;
    public Image interactBar;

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

    public void SetInteractBar(bool isShown, float fill)
    {
        interactBar.gameObject.SetActive(isShown);
        interactBar.fillAmount = fill;
    }
}
