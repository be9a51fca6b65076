/// <summary>
/// One entry of DataState.items. Serializable so JsonUtility writes it; it holds no members yet.
/// </summary>
[System.Serializable]
public class SaveData
{
}
