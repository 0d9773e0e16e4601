/*
 * Singleton that persists across scenes and holds UI and object references, which objective
 * scripts reach through Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ObjectiveRefs : MonoBehaviour
{
    //Singleton
    public static ObjectiveRefs Instance;

    public Text ObjectiveText;
    public GameObject cube;
    public GuardManager guardManager;
    public GameObject collectorTarget;

    private void Awake()
    {
        //Singleton bodge
        if (Instance != null)
        {
            // A later copy destroys itself, so the first instance and its references stay in use.
            Destroy(gameObject);
        }
        else
        {
            Instance = this;
            DontDestroyOnLoad(gameObject);
        }
        
    }
}
