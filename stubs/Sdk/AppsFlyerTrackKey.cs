// Stand-in for the phone platform bridge: the events its install tracker records
// (UnityPlugin.DoAppsFlyerRecord takes them as numbers).
public enum AppsFlyerTrackKey
{
    APPSFLYER_VIP05 = 5,
}
