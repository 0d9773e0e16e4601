/*
 * Saves and loads unlock data and the local buddy bot as BinaryFormatter files under
 * Application.persistentDataPath, named unlock.save and buddy.save. Each save overwrites its file,
 * and each load returns null when the file is absent.
 */
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Used for all save data
// Robots & Unlocks
public static class SaveSystem
{
    //Save Unlocks
    public static void SaveUnlocks(SocialMechanicManager socialManager)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        string path = Application.persistentDataPath + "/unlock.save";
        // FileMode.Create truncates any existing file, so earlier unlocks are replaced, not
        // merged.
        FileStream stream = new FileStream(path, FileMode.Create);

        // The data is a snapshot taken from socialManager at the moment of the call.
        UnlockData data = new UnlockData(socialManager);

        formatter.Serialize(stream, data);
        stream.Close();
    }

    //Loads unlocks
    public static UnlockData LoadUnlocks()
    {
        string path = Application.persistentDataPath + "/unlock.save";

        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream stream = new FileStream(path, FileMode.Open);

            // The as cast gives null, rather than throwing, if the stored object is of a different
            // type.
            UnlockData data = formatter.Deserialize(stream) as UnlockData;

            stream.Close();

            return data;
        }

        else
        {
            // Callers must handle null when no save exists yet.
            return null;
        }

    }

    public static void SaveBuddyBotLocal(BuddyInfo buddyInfo)
    {
        BinaryFormatter formatter = new BinaryFormatter();

        string path = Application.persistentDataPath + "/buddy.save";

        FileStream stream = new FileStream(path, FileMode.Create);

        // BuddyInfo is serialized directly, so BinaryFormatter needs it to be marked serializable.
        formatter.Serialize(stream, buddyInfo);
        stream.Close();
    }

    public static BuddyInfo LoadLocalBuddy()
    {
        string path = Application.persistentDataPath + "/buddy.save";

        if (File.Exists(path))
        {
            BinaryFormatter formatter = new BinaryFormatter();
            using FileStream stream = new FileStream(path, FileMode.Open);

            BuddyInfo data = formatter.Deserialize(stream) as BuddyInfo;

            stream.Close();

            return data;
        }

        else
        {
            return null;
        }
    }

}
