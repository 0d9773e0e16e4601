/*
 * Holds one side camera preview's UI references, which SideCameras reads.
 */
using UnityEngine;
using UnityEngine.UI;

public class SmallCamera : MonoBehaviour
{
    public GameObject overlay;
    public GameObject deadOverlay;
    public RawImage image;
    public GameObject correspondingSwitch;
    public GameObject deathSwitch;
    public Button correspondingButton;

}
