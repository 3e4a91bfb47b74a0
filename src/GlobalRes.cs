using UnityEngine;

/// <summary>
/// One resource configuration of the login server: for a platform (_resName), a build identifier
/// and a client version (empty / -1 for any), the app, resource and code versions to use.
/// </summary>
public class GlobalRes
{
    public string _resName = string.Empty;
    public string _Identifer = string.Empty;
    public int _ClientVersion;
    public int _appVersion;
    public string _appName = string.Empty;
    public int _appSize;
    public int _resVersion;
    public string _resUrl = string.Empty;
    /// <summary>Loading screen pictures, separated by '|'.</summary>
    public string _loadingTexUrl = string.Empty;
    public int _dllVersion;
    public string _dllName = string.Empty;
    public int _dllSize;

    public void PacketTo(NetPacket packet)
    {
        packet.Read(out _resName);
        packet.Read(out _Identifer);
        packet.Read(out _ClientVersion);
        packet.Read(out _appVersion);
        packet.Read(out _appName);
        packet.Read(out _appSize);
        packet.Read(out _resVersion);
        packet.Read(out _resUrl);
        packet.Read(out _loadingTexUrl);
        packet.Read(out _dllVersion);
        packet.Read(out _dllName);
        packet.Read(out _dllSize);
    }

    public void Log()
    {
        Debug.Log("GlobalRes " + _resName + " " + _Identifer + " client " + _ClientVersion + " app " + _appVersion + " res " + _resVersion + " dll " + _dllVersion + " " + _resUrl);
    }
}
