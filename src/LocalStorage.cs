using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;

// Keeps the player's progress in one file of the persistent data folder
public static class LocalStorage
{
    static string SavePath()
    {
        return Path.Combine(Application.persistentDataPath, "gamedata.save");
    }

    public static void SaveData(GlobalVars global)
    {
        BinaryFormatter formatter = new BinaryFormatter();
        GameData data = new GameData(global);

        // FileMode.Create truncates an existing save, so every call replaces the whole file with
        // one GameData.
        using (FileStream stream = new FileStream(SavePath(), FileMode.Create))
        {
            formatter.Serialize(stream, data);
        }
    }

    // Returns null when nothing was saved yet
    public static GameData LoadData()
    {
        string path = SavePath();

        if (!File.Exists(path))
        {
            return null;
        }

        BinaryFormatter formatter = new BinaryFormatter();
        // The binder runs before any object is built, so a file holding another type throws
        // instead of reaching the cast below.
        formatter.Binder = new GameDataOnly();

        using (FileStream stream = new FileStream(path, FileMode.Open))
        {
            return formatter.Deserialize(stream) as GameData;
        }
    }

    // The save file may hold a GameData and nothing else
    class GameDataOnly : SerializationBinder
    {
        public override System.Type BindToType(string assemblyName, string typeName)
        {
            // Only the full type name is compared; the assembly name is ignored.
            if (typeName != typeof(GameData).FullName)
            {
                throw new SerializationException("Not a save file type: " + typeName);
            }
            return typeof(GameData);
        }
    }
}
