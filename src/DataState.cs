/*
 * A serializable list of SaveData entries that JsonUtility writes and reads.
 */
using System.Collections.Generic;
using UnityEngine;


[System.Serializable]
public class DataState
{
    public List<SaveData> items = new List<SaveData>();

    public void AddItem(SaveData item) {
        items.Add(item);
    }
}
