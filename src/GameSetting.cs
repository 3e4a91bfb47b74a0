using System.IO;
using UnityEngine;

/// <summary>
/// The player's settings, kept in the persistent folder between runs.
/// </summary>
public class GameSetting
{
    private static GameSetting mInstance;

    /// <summary>The game server of the last login.</summary>
    public uint m_lastLoginGsId;
    /// <summary>Fetch the game code again even when its version is current.</summary>
    public bool m_bForceUpdateDll;
    public PlayerSetting m_PlayerSetting = new PlayerSetting();
    /// <summary>Join a map instance with the team at once, without being asked.</summary>
    public bool AutoJoinInstance;

    public static GameSetting Instance
    {
        get
        {
            if (mInstance == null)
            {
                mInstance = Load();
            }
            return mInstance;
        }
    }

    private static string FilePath
    {
        get { return ResourcePath.GetPersistentPath() + "GameSetting.json"; }
    }

    private static GameSetting Load()
    {
        if (File.Exists(FilePath))
        {
            return JsonUtility.FromJson<GameSetting>(File.ReadAllText(FilePath));
        }
        return new GameSetting();
    }

    public void Save()
    {
        Directory.CreateDirectory(ResourcePath.GetPersistentPath());
        File.WriteAllText(FilePath, JsonUtility.ToJson(this));
    }
}
