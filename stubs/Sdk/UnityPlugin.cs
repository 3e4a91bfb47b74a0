// Stand-in for the phone platform bridge (the native plug-in of the Android/iOS build): not the
// platform. It keeps what the game tells it and answers from settings: no device, nobody signed
// in (Token and UserId stay empty until a test sets them), tracking calls recorded in Tracked.
using System.Collections.Generic;

public class UnityPlugin
{
    public enum GM_TrackEvent
    {
        FirstLogin,
    }

    /// <summary>Values the game hands to the platform by slot (e.g. slot 15: the account tag).</summary>
    public string[] strs = new string[32];

    /// <summary>Sign-in token and user id of the platform account: empty, nobody is signed in.</summary>
    public string Token = string.Empty;
    public string UserId = string.Empty;

    /// <summary>Settings: device id, resource server, game server ip and store address.</summary>
    public string DeviceId = string.Empty;
    public string ResServerUrl = string.Empty;
    public string ServerIp = string.Empty;
    public string AppStoreUrl = string.Empty;

    /// <summary>Every tracking call, as "Name arg arg".</summary>
    public readonly List<string> Tracked = new List<string>();

    /// <summary>Restart requests (there is no app to restart).</summary>
    public int RestartRequests;

    private void Track(string name, params object[] args)
    {
        Tracked.Add(args.Length == 0 ? name : name + " " + string.Join(" ", args));
    }

    public string GetDeviceId() { return DeviceId; }
    public string GetResServerUrl() { return ResServerUrl; }
    public string DoGetServerIp() { return ServerIp; }
    public string GetAppStoreUrl() { return AppStoreUrl; }

    public void OnAppActivation() { Track("OnAppActivation"); }
    public void OnAppStartup() { Track("OnAppStartup"); }
    public void OnCreateUser(string type, string userId) { Track("OnCreateUser", type, userId); }
    public void OnlineUser(string type, string userId) { Track("OnlineUser", type, userId); }
    public void GM_DoTrackEvent(GM_TrackEvent trackEvent) { Track("GM_DoTrackEvent", trackEvent); }
    public void YodaSdkLoginResp(string mod, string uid, int time) { Track("YodaSdkLoginResp", mod, uid, time); }
    public void DoAppsFlyerRecord(int key, string value) { Track("DoAppsFlyerRecord", key, value); }
    public void DoTrackVipLevelUp(Dictionary<string, string> param)
    {
        List<string> pairs = new List<string>();
        foreach (KeyValuePair<string, string> kv in param) pairs.Add(kv.Key + "=" + kv.Value);
        Track("DoTrackVipLevelUp", pairs.ToArray());
    }
    public void ReStartApp() { RestartRequests++; }
    public void DoReStartApp() { RestartRequests++; }
}
