using ZalleVik;

/// <summary>
/// A boss list of the boss window; says which rows and sub tabs show a red dot.
/// </summary>
public class sngx_BossCommonView : TableForm
{
    /// <summary>
    /// A boss row is red when its list's red-dot node (the list's tab, FUNC_FORM_ARG) is on and the
    /// boss is up (its refresh time has passed) at the hero's level.
    /// </summary>
    public static bool HaveRed(BossTreasure boss, BossTreasure.MainType mainType)
    {
        if (!RedDotManager.Instance.CheckNode((uint)FUNC_FORM_ARG.BOSS_LEADER + (uint)mainType))
        {
            return false;
        }
        if (Hero.MyHero.Level < boss.requireLevelMin || Hero.MyHero.Level > boss.requireLevelMax)
        {
            return false;
        }
        uint sid = boss.bossType == 3 ? Hero.MyHero.InstanceID.SID : 1;
        return Hero.MyHero.GetBossRefreshTime(boss.creatureID, sid) <= Hero.MyHero.GameServerTime;
    }

    /// <summary>A sub tab is red when the red-dot node of its alert key is on.</summary>
    public static bool HaveRed(uint nAlertKey)
    {
        return RedDotManager.Instance.CheckNode(nAlertKey);
    }
}
