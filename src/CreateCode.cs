using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds Inspector-assigned toggle lists plus the toggle and button templates used by this
/// selection UI.
/// </summary>
public class CreateCode : MonoBehaviour
{
    public List<Toggle> Bots;
    public List<Toggle> Objectives;
    public GameObject toggleTemplate;
    public GameObject buttonTemplate;
    

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void ToggleBots()
    {

    }

    public void ToggleSecondary()
    {

    }

    public void PurchaseObjective()
    {
    }
}
