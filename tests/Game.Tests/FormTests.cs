/*
 * Defines small form subclasses that count closes and resets, declare tabs and capture a sub-form
 * argument, then checks two behaviours of the form system. Forms opened by name play an enter
 * animation and delay their real close until the exit animation has run, and pushing one again
 * returns the same instance. A table form lists only the tabs its lock table and checks allow,
 * switches tabs either on the next frame or at once, and hands its sub-form parameter and panel
 * depth to the pages.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using ZalleVik;

/// <summary>
/// Counts calls to OnClose so a test can see when a requested close actually completes.
/// </summary>
public class TestClosingForm : AnimationForm
{
    public int Closes;
    protected override void OnClose() { Closes++; base.OnClose(); }
}

public class TestGuideForm : Form
{
    public int Resets;
    public override FormType GetFormType() { return FormType.FORM_TYPE_GAMEGUIDE; }
    /// <summary>
    /// Counts resets; opening another form resets this guide form once, a frame later.
    /// </summary>
    protected override void OnReset() { Resets++; }
}

/// <summary>Tabs: a locked one, three shown, one its check hides.</summary>
public class TestTabsForm : TableForm
{
    protected override void Awake()
    {
        base.Awake();
        AddChild(FUNC_FORM_ARG.EQUIP_STRENGTHEN);
        AddChild(FUNC_FORM_ARG.EQUIP_GEMINLAY);
        AddChild(FUNC_FORM_ARG.EQUIP_ADDITIONAL);
        AddChild(FUNC_FORM_ARG.EQUIP_SUIT);
        // Because this check returns false, the tab is left out of the strip.
        AddChild(FUNC_FORM_ARG.EQUIP_BAPTIZE, () => false);
    }
}

public class TestTabPage : TableForm
{
    public object Arg;
    /// <summary>
    /// Keeps mArg0 of the parameter it was set up with, so a test can see what the table form
    /// passed on.
    /// </summary>
    public override void SetupArg(FormParamter p) { base.SetupArg(p); Arg = p.mArg0; }
}

public class FormTests : Scene
{
    [Fact]
    public void FormOpensByNameAndHoldsItsCloseUntilTheExitAnimationEnds()
    {
        Make<AppStart>("AppStart");
        // The enter animation lasts 0.3 s and the exit animation 0.5 s; the anchor starts disabled
        // and is enabled once the enter animation ends.
        TestViews.Write("TestAnimForm", """
            { "components": [
                { "type": "TestClosingForm", "fields": { "mEnterAnimation": "open", "mExitAnimation": "close" } },
                { "type": "Animation", "fields": { "m_Animations": [ { "name": "open", "length": 0.3 }, { "name": "close", "length": 0.5 } ] } } ],
              "children": [ { "name": "Anchor", "components": [ { "type": "UIAnchor", "enabled": false } ] } ] }
            """);
        TestViews.Write("TestGuideForm", """{ "components": [ { "type": "TestGuideForm" } ] }""");
        Packets.Recv(Packets.HeroData);
        TestGuideForm guide = (TestGuideForm)UIMainLayer.Instance.PushForm("TestGuideForm");
        // Taken after the guide opens, so only resets caused by the next form are counted.
        int resets = guide.Resets;

        TestClosingForm form = (TestClosingForm)UIMainLayer.Instance.PushForm("TestAnimForm");
        Assert.True(form.gameObject.activeInHierarchy);
        Assert.True(form.IsPlayingAnimation());
        Assert.True(PlayerLoop.RunUntil(() => !form.IsPlayingAnimation(), 30));
        Assert.True(form.GetComponentInChildren<UIAnchor>().enabled);
        Frames(1);
        Assert.Equal(resets + 1, guide.Resets);

        // Close marks the form closed at once but leaves it active; OnClose runs only when the 0.5
        // s exit animation ends, which the 0.49 to 0.6 s range checks.
        form.Close();
        float closedAt = Time.time;
        Assert.True(form.IsClosed());
        Assert.Equal(0, form.Closes);
        Assert.True(form.gameObject.activeSelf);
        Assert.True(PlayerLoop.RunUntil(() => form.Closes == 1, 30));
        Assert.InRange(Time.time - closedAt, 0.49f, 0.6f);
        Assert.False(form.gameObject.activeSelf);
        // A closed form is kept and returned again when it is pushed by name.
        Assert.Same(form, UIMainLayer.Instance.PushForm("TestAnimForm"));

        // Reopened during its exit animation, it finishes that close first and stays open.
        Assert.True(PlayerLoop.RunUntil(() => !form.IsPlayingAnimation(), 30));
        form.Close();
        form.Open();
        Assert.Equal(2, form.Closes);
        Assert.False(form.IsClosed());
        // Clears the static hero before the next test.
        Hero.MyHero = null;
    }

    static string Tabs(TableForm form)
    {
        List<string> names = new List<string>();
        // Passing false lists only active tab slots, so hidden tabs are not counted.
        foreach (UIItemSlot slot in form.m_gridTab.getComponentsInChildren(false))
        {
            names.Add(slot.GetItemData<FormTabItemData>().sFormName);
        }
        return string.Join(",", names);
    }

    [Fact]
    public void TableFormShowsItsOpenTabsSwitchesThemAndPassesTheSubFormParameter()
    {
        Make<AppStart>("AppStart");
        // Form ids 2001 to 2005 name the five pages; 2006 names a page whose view is never written
        // below.
        FormTabBaseItemData.mTemplateList = DataManager.LoadTable<FormTabItemData>(
            "nFormId\tsFormName\n2001\tTestPageA\n2002\tTestPageB\n2003\tTestPageC\n2004\tTestPageD\n2005\tTestPageE\n2006\tTestPageNone");
        // 2001 is disabled, so its tab is left out; pages whose ids have no lock entry, such as C
        // and D, still show.
        FunctionLockDef.mTemplateList = DataManager.LoadTable<FunctionLockDef>("id\tbEnable\n2001\t0\n2002\t1");
        TestViews.Write("TestTabs", """
            { "components": [
                { "type": "TestTabsForm", "fields": { "m_gridTab": "#Tabs", "ChildContainer": "#Pages" } },
                { "type": "UIPanel", "fields": { "mDepth": 10 } } ],
              "children": [
                { "name": "Tabs", "components": [ { "type": "UIItemGrid", "fields": { "m_template": "#Tabs/Tab", "cellWidth": 100 } } ],
                  "children": [ { "name": "Tab", "components": [
                    { "type": "FormTabBaseItemSlot" },
                    { "type": "UIButton", "fields": { "onClick": [ { "mTarget": "#Tabs/Tab", "mMethodName": "OnClickItem" } ] } } ] } ] },
                { "name": "Pages" } ] }
            """);
        foreach (string page in new[] { "A", "B", "C", "D", "E" })
        {
            TestViews.Write("TestPage" + page, """{ "components": [ { "type": "TestTabPage" }, { "type": "UIPanel", "fields": { "mDepth": 1 } } ] }""");
        }

        FormParamter param = new FormParamter { mSubFormName = "TestPageC", mSubFormParamter = new FormParamter(7) };
        TestTabsForm form = (TestTabsForm)UIMainLayer.Instance.PushForm("TestTabs", param);
        TestTabPage pageC = (TestTabPage)form.GetTable("TestPageC");
        Assert.Equal(7, pageC.Arg);
        Assert.False(pageC.gameObject.activeSelf);
        // Depth 11 is the page panel's own 1 plus the form panel's 10.
        Assert.Equal(11, pageC.GetComponent<UIPanel>().depth);
        Assert.Same(form.transform.Find("Pages"), pageC.transform.parent);

        // The locked tab and the one its check turns off are left out; the first open tab shows.
        Assert.Equal("TestPageB,TestPageC,TestPageD", Tabs(form));
        Assert.Equal("TestPageB", form.CurrentTable);
        Assert.Equal("TestPageB", form.m_gridTab.SelectItem.GetItemData<FormTabItemData>().sFormName);
        Assert.True(form.GetTable("TestPageB").gameObject.activeSelf);

        // Without the second argument, SetNextTable only queues the switch, which takes effect on
        // the next frame.
        form.SetNextTable(FUNC_FORM_ARG.EQUIP_SUIT);
        Assert.Equal("TestPageB", form.CurrentTable);
        Frames(1);
        Assert.Equal("TestPageD", form.CurrentTable);
        Assert.False(form.GetTable("TestPageB").gameObject.activeSelf);
        form.SetNextTable(FUNC_FORM_ARG.EQUIP_ADDITIONAL, true);
        // With true, the switch happens at once.
        Assert.Equal("TestPageC", form.CurrentTable);
        Assert.True(pageC.gameObject.activeSelf);

        UICamera.Click(form.m_gridTab.GetUIItemSlot(2).gameObject);
        Assert.Equal("TestPageD", form.CurrentTable);
        // Clicking a tab records that tab's function argument as mOpenView.
        Assert.Equal(FUNC_FORM_ARG.EQUIP_SUIT, form.mOpenView);

        // A tab without a view is left out; a removed child, queued or asked for, is not switched to and its tab goes.
        form.AddChild(FUNC_FORM_ARG.EQUIP_SYNTHESIS);
        Assert.Null(form.AddChild("TestPageNone"));
        form.SetNextTable(FUNC_FORM_ARG.EQUIP_ADDITIONAL);
        form.RemoveChild("TestPageC");
        Frames(1);
        form.SetNextTable(FUNC_FORM_ARG.EQUIP_ADDITIONAL, true);
        Assert.Equal("TestPageD", form.CurrentTable);
        Assert.Equal("TestPageB,TestPageD", Tabs(form));
        UICamera.Click(form.m_gridTab.GetUIItemSlot(0).gameObject);
        Assert.Equal("TestPageB", form.CurrentTable);
    }
}
