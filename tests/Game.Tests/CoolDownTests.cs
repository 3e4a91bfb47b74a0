/*
 * Tests CoolDownMgr adds, replacements, removals and expiry over frames, as well as ScriptTimer
 * speed. It also checks that CombatLogMgr holds delayed logs until their defender exists. Time
 * moves at 1/30 s per frame, so the frame counts are chosen to fall just past each duration.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Packets;

public class CoolDownTests : Scene
{
    [Fact]
    public void CooldownsAddReplaceRemoveAndRunDown()
    {
        Make<AppStart>("AppStart");
        // A reloaded scene makes a new manager: the one before takes no more cooldowns.
        CoolDownMgr before = CoolDownMgr.Instance;
        PlayerLoop.Reset();
        Make<AppStart>("AppStart");
        CoolDownMgr mgr = CoolDownMgr.Instance;
        uint spell = (uint)CooldownTypes.COOLDOWN_TYPE_SPELL, onSpell = (uint)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL;
        mgr.AddCoolDown(spell, onSpell, 0, 1000, 7);
        // A 500 ms add after a 1000 ms one leaves 1000 remaining, and the later 2000 ms add
        // replaces about 500; both times the longer time is what remains.
        mgr.AddCoolDown(spell, onSpell, 0, 500, 7);
        mgr.AddCoolDown(3, onSpell, 0, 9000, 8);
        mgr.AddCoolDown(spell, (uint)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_ITEM, 0, 800, 9);
        mgr.AddCoolDown((uint)CooldownTypes.COOLDOWN_TYPE_CATEGORY, onSpell, 4, 800, 9);
        mgr.AddCoolDown((uint)CooldownTypes.COOLDOWN_TYPE_GLOBAL, onSpell, 0, 300, 0);
        CoolDown cd;
        mgr.GetCoolDownSpell(7, out cd);
        Assert.Equal(1000u, cd.GetRemainTime());
        mgr.GetCoolDownSpell(8, out cd);
        Assert.Null(cd);
        before.GetCoolDownSpell(7, out cd);
        Assert.Null(cd);

        // 15 frames at 1/30 s is 0.5 s, so about 500 of the 1000 ms remain.
        Frames(15);
        mgr.GetCoolDownSpell(7, out cd);
        Assert.InRange(cd.GetRemainTime(), 490u, 510u);
        mgr.AddCoolDown(spell, onSpell, 0, 2000, 7);
        mgr.GetCoolDownSpell(7, out cd);
        Assert.Equal(2000u, cd.GetRemainTime());
        mgr.RemoveSpellCoolDown(7);
        mgr.GetCoolDownSpell(7, out cd);
        Assert.Null(cd);

        mgr.AddCoolDown(spell, onSpell, 0, 100, 5);
        // 4 frames is about 133 ms, past the 100 ms cooldown, so the entry is gone.
        Frames(4);
        mgr.GetCoolDownSpell(5, out cd);
        Assert.Null(cd);
        mgr.AddCoolDown(spell, onSpell, 0, 100, 5);
        mgr.ClearAllCoolDown();
        mgr.GetCoolDownSpell(5, out cd);
        Assert.Null(cd);

        // At speed 0.5, two updates of 0.2 s add 0.2 s of timer time.
        ScriptTimer timer = new ScriptTimer { Speed = 0.5f };
        timer.Update(0.2f);
        timer.Update(0.2f);
        Assert.Equal(0.2f, timer.Time, 4);
    }

    [Fact]
    public void CombatLogsLeaveAfterTheirDelayOnceTheDefenderIsThere()
    {
        Make<AppStart>("AppStart");
        // m_list is private and is read through reflection to count the logs still waiting.
        List<CombatLog> list = (List<CombatLog>)typeof(CombatLogMgr).GetField("m_list", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(CombatLogMgr.Instance);
        ObjGUID defender = Guid(3);
        CombatLogMgr.Instance.AddCombatLog(new CombatLog { m_defender = defender, m_infoshowDelay = 1500 });
        CombatLogMgr.Instance.AddCombatLog(new CombatLog { m_defender = defender, m_infoshowDelay = 1500 });
        CombatLogMgr.Instance.AddCombatLog(new CombatLog { m_defender = defender, m_infoshowDelay = 3000 });
        // 48 frames is 1.6 s, past the 1.5 s delays, yet nothing leaves while no object with the
        // defender's guid exists.
        Frames(48);
        Assert.Equal(3, list.Count);

        // Past 1.5 s (not whole seconds) both short entries go in one frame.
        Make<LocatableController>("Defender", c => c._locatable = new Locatable(ObjectDef.OBJECT_TYPE.TYPE_PLAYER) { Guid = defender });
        Frames(1);
        Assert.Single(list);
        Assert.Equal(3000u, list[0].m_infoshowDelay);
    }
}
