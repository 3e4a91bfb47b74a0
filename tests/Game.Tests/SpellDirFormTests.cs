using UnityEngine;
using Xunit;

public class SpellDirFormTests : Scene
{
    [Fact]
    public void DragAimsTheHintCancelTurnsItRedAndReleaseOrTapCasts()
    {
        Make<AppStart>("AppStart");
        SpellPrototype.mTemplateList = DataManager.LoadTable<SpellPrototype>("id\thintType\n11\t1\n12\t0");
        Packets.Recv(Packets.HeroData);
        PlayerController pc = Hero.MyHero.Controller;
        GameObject button = new GameObject("Skill");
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
        UICamera.Drag(button, new Vector2(0, 50), button);
        Assert.Equal(Vector3.forward, pc.m_SpellHintDir);
        Assert.Equal(0.5f, pc.m_SpellHintFactor, 3);
        Assert.Equal(1, cell.m_CastCount);
        Assert.False(cell.m_bLastCastTap);
        Assert.Equal(0u, pc.m_SpellHintId);

        form.ShowDirForm();
        UICamera.Drag(button, new Vector2(300, 0), cancel);
        Assert.Equal((Color)AppStart.Instance.Red, pc.m_SpellHintColor);
        Assert.Equal(1f, pc.m_SpellHintFactor);
        Assert.Equal(1, cell.m_CastCount);

        cell.m_SpellId = 12;
        form.ShowDirForm();
        UICamera.Click(button);
        Assert.Equal(2, cell.m_CastCount);
        Assert.True(cell.m_bLastCastTap);
    }
}
