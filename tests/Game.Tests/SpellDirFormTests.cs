/*
 * Builds a skill button with a SpellCell and a SpellDirForm under the UI root. It then drives the
 * button through a drag, a drag that ends on the cancel child, and two taps. It checks the aiming
 * hint the form writes to the hero's PlayerController and the casts that the server opened by
 * Packets.Connect receives.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SpellDirFormTests : Scene
{
    [Fact]
    public void DragAimsTheHintCancelTurnsItRedAndReleaseOrTapCasts()
    {
        Make<AppStart>("AppStart");
        StandInServer server = Packets.Connect();
        // Spell 11 has hint type 1 and spell 12 has type 0. The casts read at the end show 11 sent
        // with a direction and 12 sent without one.
        SpellPrototype.mTemplateList = DataManager.LoadTable<SpellPrototype>("id\thintType\n11\t1\n12\t0");
        PlayerController pc = Hero.MyHero.Controller;
        GameObject button = new GameObject("Skill");
        // The button stays inactive until every field the form reads is filled, so its components
        // wake with those fields already in place.
        button.SetActive(false);
        button.transform.parent = Object.FindObjectOfType<UIRoot>().transform;
        SpellCell cell = button.AddComponent<SpellCell>();
        cell.m_SpellId = 11;
        GameObject cancel = new GameObject("cancel");
        cancel.transform.parent = button.transform;
        SpellDirForm form = button.AddComponent<SpellDirForm>();
        form.m_bg = new GameObject("bg").AddComponent<UITexture>();
        form.m_dirGo = new GameObject("dir");
        form.m_goCancel = cancel;
        form.m_sprCancel = cancel.AddComponent<UISprite>();
        button.SetActive(true);
        Frames(1);

        form.ShowDirForm();
        Assert.Equal(11u, pc.m_SpellHintId);
        // A drag of 50 upward that ends on the button itself aims the hint forward at factor 0.5.
        // Releasing clears the hint id, and that release is the first cast.
        UICamera.Drag(button, new Vector2(0, 50), button);
        Assert.Equal(Vector3.forward, pc.m_SpellHintDir);
        Assert.Equal(0.5f, pc.m_SpellHintFactor, 3);
        Assert.Equal(0u, pc.m_SpellHintId);

        form.ShowDirForm();
        // Ending the drag over the cancel child turns the hint red, and the factor reads 1 for
        // this 300-wide drag.
        UICamera.Drag(button, new Vector2(300, 0), cancel);
        Assert.Equal((Color)AppStart.Instance.Red, pc.m_SpellHintColor);
        Assert.Equal(1f, pc.m_SpellHintFactor);

        // Spell 13 is cooling down and sends nothing; a tap sends spell 12 alone.
        CoolDownMgr.Instance.AddCoolDown((uint)CooldownTypes.COOLDOWN_TYPE_SPELL, (uint)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL, 0, 1000, 13);
        foreach (int id in new[] { 13, 12 })
        {
            // The cell's id is changed before each ShowDirForm so the form reads the new spell.
            cell.m_SpellId = id;
            form.ShowDirForm();
            UICamera.Click(button);
        }
        // Each cast: spell id, aimed, and the aimed one's x and z.
        List<NetPacket> casts = Packets.Sent(server, 113, 2);
        uint spell;
        bool aimed;
        float x, z;
        // Spell 11's cast carries x 0 and z 1, which matches the forward hint from the first drag.
        casts[0].Read(out spell); casts[0].Read(out aimed); casts[0].Read(out x); casts[0].Read(out z);
        Assert.Equal(new object[] { 11u, true, 0f, 1f }, new object[] { spell, aimed, x, z });
        casts[1].Read(out spell); casts[1].Read(out aimed);
        Assert.Equal(new object[] { 12u, false, false }, new object[] { spell, aimed, casts[1].CanRead() });
        server.Stop();
    }
}
