/*
 * Loads models from bundles written to a fresh persistent folder and checks how the 3D UI views
 * place, scale, animate, turn and reload them. It also checks two helper components: one that adds
 * a named view as a child of a form, and one that swaps the shaders of bundled materials. Setup
 * fills the resource and UI model tables, writes the wolf, bear and effect bundles the model tests
 * load, and returns a 300 by 200 widget that the views are sized against.
 */
using System.Collections.Generic;
using TelneTro.Data.MonsterProto;
using UnityEngine;
using Xunit;

public class UIModelTests : Scene
{
    /// <summary>
    /// The wolf prefab has ui_idle, idle2 and idle clips, a capsule 1.5 high, and a particle child
    /// named tail.
    /// </summary>
    const string Wolf = "{ \"components\": [ { \"type\": \"Animation\", \"fields\": { \"m_Animations\": [ { \"name\": \"ui_idle\", \"length\": 2 }, "
        + "{ \"name\": \"idle2\", \"length\": 1 }, { \"name\": \"idle\", \"length\": 2 } ] } }, { \"type\": \"CapsuleCollider\", \"fields\": { \"height\": 1.5, \"radius\": 0.3 } } ], "
        + "\"children\": [ { \"name\": \"tail\", \"components\": [ { \"type\": \"ParticleSystem\" } ] } ] }";

    static UIWidget Setup()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        // Resource 501 names the default effect sfx_aura, which the first test finds attached
        // under the wolf; 502 names none.
        ResourceNodeInfo.mTemplateList = DataManager.LoadTable<ResourceNodeInfo>("id\tdir\tpath\tdefaultSfx\n501\tModel/\t501_wolf\tsfx_aura\n502\tModel/\t502_bear\t");
        // UI model row 9001 points at model 502 with size 25, drag 1, offset (10, -20) and a Y
        // turn of 30.
        UIModelProto.mTemplateList = DataManager.LoadTable<UIModelProto>("id\tnModelId\tnModelSize\tnDrag\tnDevX\tnDevY\tnRotY\n9001\t502\t25\t1\t10\t-20\t30");
        TestFiles.WriteBundle("Model/501_wolf", "501_wolf.prefab.json", Wolf);
        TestFiles.WriteBundle("Model/502_bear", "502_bear.prefab.json", "{}");
        TestFiles.WriteBundle("Effect/sfx_aura", "sfx_aura.prefab.json", "{}");
        UIWidget frame = new GameObject("Frame").AddComponent<UIWidget>();
        frame.SetDimensions(300, 200);
        return frame;
    }

    [Fact]
    public void NormalModelIsPlacedScaledAnimatedAndTurnedAndAUiModelRowOfItReloads()
    {
        UIWidget frame = Setup();
        List<GameObject> loaded = new List<GameObject>();
        UINormal3DModel view = Make<UINormal3DModel>("Model3D", m => { m.gameObject.AddComponent<BoxCollider>(); m.m_Widget = frame; m.m_loadComplete = go => loaded.Add(go); });
        view.ResetModel(501);
        // Two frames let the load finish before the tree is searched.
        Frames(2);
        GameObject wolf = view.transform.Find("Model/501_wolf(Clone)").gameObject;
        Assert.Same(wolf, loaded[0]);
        Assert.Equal(200f, wolf.transform.localScale.x, 3);
        Assert.True(wolf.GetComponent<Animation>().IsPlaying("ui_idle"));
        Assert.Equal(LayerMask.NameToLayer("GUILayer"), wolf.layer);
        Assert.NotNull(wolf.transform.Find("tail").GetComponent<UISfxClip>());
        Assert.NotNull(wolf.transform.Find("sfx_aura/sfx_aura(Clone)"));
        // Dragging 20 to the right leaves the model at 170 degrees around Y.
        UICamera.Drag(view.gameObject, new Vector2(20f, 0f));
        Assert.Equal(170f, wolf.transform.localEulerAngles.y, 2);

        // The same model asked for through a UI model row is another proto: the row's model, place and size.
        view.ResetModel(501, 0f, 9001);
        Frames(1);
        Transform holder = view.transform.Find("Model");
        Assert.Equal(1, view.transform.childCount);
        Assert.Equal(new Vector3(10f, -20f, 0f), holder.localPosition);
        Assert.Equal(30f, holder.localEulerAngles.y, 2);
        Assert.Equal(120f, holder.Find("502_bear(Clone)").localScale.x, 3);
        Assert.False(view.GetComponent<BoxCollider>().enabled);
        // Model id 7 with the same row passes the same object to the load callback again, so three
        // calls are recorded and the last two are equal.
        view.ResetModel(7, 0f, 9001);
        Assert.Equal(3, loaded.Count);
        Assert.Same(loaded[1], loaded[2]);
    }

    [Fact]
    public void AngelModelReplaysIdle2ForItsIdAndKeepsOneHolderWhenTheIdChangesDuringALoad()
    {
        UIWidget frame = Setup();
        UIAngel3DModl view = Make<UIAngel3DModl>("Angel3D", m => m.m_Widget = frame);
        view.ResetModel(501);
        // Asking for 502 before 501 has finished loading leaves a single holder that contains the
        // bear.
        view.ResetModel(502);
        Frames(1);
        Assert.Equal(1, view.transform.childCount);
        Assert.Equal("502_bear(Clone)", view.transform.GetChild(0).GetChild(0).name);

        view.ResetModel(501);
        Frames(1);
        Animation anim = view.transform.GetChild(0).GetChild(0).GetComponent<Animation>();
        Assert.True(anim.IsPlaying("idle2"));
        // Once idle2, which is 1 long, has ended, idle plays.
        PlayerLoop.RunFrame(1.5f);
        Assert.True(anim.IsPlaying("idle"));
        // Asking again for the same id replays idle2 at once, with no frame run.
        view.ResetModel(501);
        Assert.True(anim.IsPlaying("idle2"));
        // Dragging 20 to the left leaves the model at 190 degrees.
        UICamera.Drag(view.gameObject, new Vector2(-20f, 0f));
        Assert.Equal(190f, anim.transform.localEulerAngles.y, 2);
    }

    [Fact]
    public void PrefabAsChildJoinsTheFormBelowItsPanel()
    {
        Make<AppStart>("AppStart");
        TestViews.Write("sngx_BackGroundFull", "{ \"components\": [ { \"type\": \"UIPanel\" }, { \"type\": \"sngx_BackGroundFull\" } ] }");
        UIPanel panel = Make<UIPanel>("Form", p => { p.depth = 10; p.gameObject.AddComponent<ZalleVik.Form>(); });
        AddPrefabAsChild add = Make<AddPrefabAsChild>("Back", a => { a.name = "sdmb_BackGround1"; a.m_parentPanel = panel; a.depthDiff = -1; });
        Transform child = add.transform.Find("sdmb_BackGround1");
        Assert.True(child.gameObject.activeInHierarchy);
        // The child panel's depth is the parent's 10 plus the depthDiff of -1.
        Assert.Equal(9, child.GetComponent<UIPanel>().depth);
        Assert.Same(panel.GetComponent<ZalleVik.Form>(), child.GetComponent<sngx_BackGroundFull>().m_ParentForm);
    }

    [Fact]
    public void BundleMaterialsTakeTheShaderOfTheSameName()
    {
        GameObject go = new GameObject("Water");
        go.SetActive(false);
        Material bundled = new Material(new Shader { name = "Custom/Water" }) { color = Color.red };
        go.AddComponent<MeshRenderer>().sharedMaterials = new[] { bundled, bundled };
        go.AddComponent<ReplaceBundleShader>();
        go.SetActive(true);
        // Each material is replaced by a copy that uses the shader found under the same name and
        // keeps its colour, and no copy is the bundled object.
        Material[] now = go.GetComponent<Renderer>().sharedMaterials;
        Assert.Equal(2, now.Length);
        Assert.All(now, m => { Assert.Same(Shader.Find("Custom/Water"), m.shader); Assert.Equal(Color.red, m.color); Assert.NotSame(bundled, m); });
    }
}
