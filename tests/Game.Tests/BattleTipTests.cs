/*
 * Tests the floating combat numbers of BattleTipForm. Each test opens the form through the main UI
 * layer, takes tips from GetBattleTip, starts them with Begin and runs frames. It checks how they
 * rise, scale and fade, and how they go back to the pool, which the form counts in m_BattleTips.
 * The last test also pops a head tip from a battle tip and follows it into the form manager's
 * cache.
 */
using UnityEngine;
using ZalleVik;
using Xunit;

public class BattleTipTests : Scene
{
    static BattleTipForm OpenTips()
    {
        Make<AppStart>("AppStart");
        return (BattleTipForm)UIMainLayer.Instance.PushForm("BattleTipForm");
    }

    [Fact]
    public void CombatNumberRisesShrinksFadesAndGoesBackToThePool()
    {
        BattleTipForm form = OpenTips();
        BattleTip tip = form.GetBattleTip(BattleTipType.CriticalStrike, "1234");
        Assert.Equal("1234", tip.lblNum.text);
        Assert.Equal("baoji", tip.lblType.spriteName);
        Assert.InRange(tip.lblNum.fontSize, 64, 94);
        Assert.True(tip.sfx.activeSelf);

        tip.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.CriticalStrike);
        Vector3 start = tip.transform.localPosition;
        Frames(2);
        // The whole 100-unit rise is done within 2 frames; the later waits only cover the fade and
        // the shrink.
        Assert.Equal(100f, (tip.transform.localPosition - start).magnitude, 2);
        Assert.Equal(1.2f, tip.transform.localScale.x, 3);
        Assert.True(PlayerLoop.RunUntil(() => tip._center.alpha < 0.5f, 30));
        Assert.InRange(tip.transform.localScale.x, 0.7f, 1.1f);
        Assert.Equal("1234", tip.lblNumDi1.text);

        // Once the tip is back in the pool, the count is 0 and the tip sits at zero scale. The
        // next request, of any type, hands back the same object, scaled to one again and
        // relabelled.
        Assert.True(PlayerLoop.RunUntil(() => form.m_BattleTips == 0, 30));
        Assert.Equal(Vector3.zero, tip.transform.localScale);
        Assert.Same(tip, form.GetBattleTip(BattleTipType.Attack, "5"));
        Assert.Equal(Vector3.one, tip.transform.localScale);
        Assert.Equal("5", tip.lblNum.text);
    }

    [Fact]
    public void TipTypesPickTheirIconSizeAndSideAndNoCameraHidesTheTip()
    {
        BattleTipForm form = OpenTips();
        BattleTip dodge = form.GetBattleTip(BattleTipType.Dodge, "miss");
        Assert.Equal("sanbi", dodge.lblType.spriteName);
        // Dodge gets a fixed size of 40 plus the form's fontAdd, unlike the 64 to 94 range of a
        // critical strike.
        Assert.Equal(40 + form.fontAdd, dodge.lblNum.fontSize);
        BattleTip hit = form.GetBattleTip(BattleTipType.BeAttack, "12");
        Assert.Equal(Vector3.zero, hit.lblType.transform.localScale);
        Assert.Equal(new Color(1, 0, 0), hit.lblNum.color);

        dodge.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.Dodge);
        hit.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.BeAttack);
        Frames(2);
        Assert.True(dodge.transform.position.x < -0.1f);
        // Worked number: the hit tip's x is -100 × √0.8 ≈ -89.44, while the dodge tip only has to
        // land left of -0.1 in world space.
        Assert.Equal(-100f * Mathf.Sqrt(0.8f), hit.transform.localPosition.x, 2);

        Object.Destroy(Camera.main.gameObject);
        Frames(1);
        // With no main camera, Begin leaves the tip inactive, but the tip is still counted, so the
        // form holds three tips.
        BattleTip lost = form.GetBattleTip(BattleTipType.Attack, "1");
        lost.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.Attack);
        Assert.False(lost.gameObject.activeSelf);
        Assert.Equal(3, form.m_BattleTips);
    }

    [Fact]
    public void HeadTipRisesGrowsAndClosesWhileAReusedTipKeepsRising()
    {
        BattleTipForm form = OpenTips();
        BattleTip tip = form.GetBattleTip(BattleTipType.Recover, "30");
        tip.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.Recover);
        Assert.True(PlayerLoop.RunUntil(() => form.m_BattleTips == 0, 60));
        Assert.Same(tip, form.GetBattleTip(BattleTipType.Recover, "40"));

        tip.Begin(new Vector3(0, 0, 10), 1f, 1f, BattleTipType.Recover);
        Vector3 start = tip.transform.localPosition;
        tip.PopHeadTip(HeadTipType.Exp, "+50", new Vector3(0.2f, 0.1f, 0f), 0.3f, 1f);
        HeadTip head = ZalleVik.FormManager.Instance.GetComponentInChildren<HeadTip>();
        Assert.Equal("+50", head.Description);
        Assert.Equal(HeadTipType.Exp, head.Type);
        Frames(20);
        Assert.Equal(100f, (tip.transform.localPosition - start).magnitude, 2);
        Assert.Equal(0.4f, head.transform.position.y, 3);
        Assert.Equal(2f, head.transform.localScale.x, 3);
        Assert.False(head.IsClosed());

        Assert.True(PlayerLoop.RunUntil(() => head.IsClosed(), 40));
        // The closed head tip is the free UnitTip in the form manager's cache.
        Assert.Same(head, ZalleVik.FormManager.Instance.GetFreeInCache("UnitTip"));
    }
}
