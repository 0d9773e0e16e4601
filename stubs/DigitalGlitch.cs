// Stand-in for Kino's DigitalGlitch, a renderer's image effect: the scripts only switch it on and off.
namespace Kino
{
    public class DigitalGlitch : UnityEngine.MonoBehaviour { }
}
