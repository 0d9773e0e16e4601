// Stand-in for the Wwise sound engine: it plays nothing and prints each event posted.
public static class AkSoundEngine
{
    public static void PostEvent(string eventName, UnityEngine.GameObject gameObject)
    {
        System.Console.WriteLine("AkSoundEngine: " + eventName + " on " + gameObject.name);
    }
}
