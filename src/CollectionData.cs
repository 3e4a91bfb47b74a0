using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Collects the milestones of a player's session (for the operators' statistics).
/// </summary>
public class CollectionData
{
    public static readonly CollectionData Instance = new CollectionData();

    public enum COLLECTION_DATA_TYPE
    {
        COLLECTION_SDK_LOGIN_SUCCESS,
    }

    /// <summary>The milestones reached, in order, with the time since start.</summary>
    public List<KeyValuePair<COLLECTION_DATA_TYPE, float>> m_Collected = new List<KeyValuePair<COLLECTION_DATA_TYPE, float>>();

    public void SendCollectionMsg(COLLECTION_DATA_TYPE type)
    {
        m_Collected.Add(new KeyValuePair<COLLECTION_DATA_TYPE, float>(type, Time.realtimeSinceStartup));
        Debug.Log("CollectionData: " + type);
    }
}
