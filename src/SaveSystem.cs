using System.IO;
using UnityEngine;

/// <summary>
/// Keeps one DataState for the save file in Application.persistentDataPath.
/// </summary>
public static class SaveSystem
{
    private static string dataPath;
    private static DataState dataState;

    /// <summary>
    /// Loads the file when it exists, else starts a new DataState.
    /// </summary>
    public static void Initialize(string fileName) {
        dataPath = Path.Combine(Application.persistentDataPath, fileName);
        if (File.Exists(dataPath)) {
            dataState = SerializatorBinary.LoadBinary(dataPath);
        }
        else {
            dataState = new DataState();
        }
    }

    public static void SaveToDisk() {
        SerializatorBinary.SaveBinary(dataState, dataPath);
    }
}
