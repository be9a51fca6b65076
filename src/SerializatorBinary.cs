/*
 * Writes a DataState to a file as JSON text with JsonUtility and reads it back the same way.
 */
using UnityEngine;
using System.IO;

public class SerializatorBinary
{
    public static void SaveBinary(DataState state, string dataPath)
    {
        string json = JsonUtility.ToJson(state);
        File.WriteAllText(dataPath, json);
    }

    public static DataState LoadBinary(string dataPath)
    {
        // File.ReadAllText throws if the file does not exist.
        string json = File.ReadAllText(dataPath);

        DataState data = JsonUtility.FromJson<DataState>(json);

        return data;
    }
}
