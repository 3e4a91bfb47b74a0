/*
 * Tests the resource manager on an empty persistent folder, using the singleton that a freshly
 * made AppStart sets up. The cases cover bundle loads, which run at most six at a time and one at
 * a time per path, with cached answers that come back at once. They also cover the C# update file,
 * which is written only when its trailing CRC checks out, and reading its version back. The rest
 * cover timed unloading of released bundles, scene, view, atlas and player lookups, UI effects and
 * textures, and the shadow pool. Queued work only moves when PlayerLoop.RunFrame runs a frame.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ResourceManagerTests : Scene
{
    /// <summary>
    /// Clears the persistent folder before AppStart is made, so no bundle or update file left by an
    /// earlier test can be found; the returned manager is the singleton AppStart created.
    /// </summary>
    static ResourceManager Start()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        return ResourceManager.Instance;
    }

    /// <summary>
    /// Seven bundles are written, but eight requests are made, because the first bundle is asked
    /// for twice; the test checks the cap, the per-path wait and the synchronous cache path.
    /// </summary>
    [Fact]
    public void BundleLoadsRunSixAtATimeOncePerPathAndACachedBundleAnswersAtOnce()
    {
        ResourceManager rm = Start();
        List<string> got = new List<string>();
        for (int i = 0; i < 7; i++) TestFiles.WriteBundle("Model/m" + i, "m" + i + ".prefab.json", "{ \"name\": \"m\" }");
        // i starts at -1 and Math.Max maps both -1 and 0 to m0, so m0 is requested twice before m1
        // to m6.
        for (int i = -1; i < 7; i++)
        {
            string name = "m" + Math.Max(i, 0);
            GameObject holder = new GameObject(name);
            // The success callback records which holder the loaded object was parented under,
            // which shows each answer reached the holder that asked for it.
            rm.LoadGameObjectBundle(holder, "Model/" + name, name, (o, p) => got.Add(name + " under " + ((GameObject)o).transform.parent.name), p => got.Add(name + " failed"));
        }
        // Only six loads start: m0 to m5. The seventh path, m6, and the repeated m0 queue behind
        // them, and no callback fires before a frame runs.
        Assert.Equal(6, rm.LoadCount());
        Assert.Empty(got);
        PlayerLoop.RunFrame();
        // One frame finishes the first six loads, and their callbacks arrive in request order.
        Assert.Equal(new[] { "m0 under m0", "m1 under m1", "m2 under m2", "m3 under m3", "m4 under m4", "m5 under m5" }, got);
        // Now m6 loads, and the second ask for m0, which waited for the first, holds its lock.
        Assert.Equal(2, rm.LoadCount());
        // The second frame drains the queue, so m0's second request is answered from the bundle
        // the first request loaded, after m6 has started.
        PlayerLoop.RunFrame();
        Assert.True(rm.IsLoadFinish());
        Assert.Equal(new[] { "m0 under m0", "m6 under m6" }, got.GetRange(6, 2));

        // Once m1 is loaded, requests are answered before any frame runs. An asset that is present
        // calls success, and an asset name missing from the cached bundle calls failure. A path
        // with no bundle file calls failure as well.
        got.Clear();
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/m1", "m1", (o, p) => got.Add("cached"), p => got.Add("failed"));
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/m1", "nothing", (o, p) => got.Add("cached"), p => got.Add("no asset"));
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/none", "none", (o, p) => got.Add("loaded"), p => got.Add("no bundle"));
        Assert.Equal(new[] { "cached", "no asset", "no bundle" }, got);

        // A second start (a scene reload) keeps the live manager.
        Make<AppStart>("AppStart");
        // One frame lets the second AppStart start up; the test checks that the singleton stays
        // the same object rather than being replaced.
        Frames(1);
        Assert.Same(rm, ResourceManager.Instance);
    }

    /// <summary>
    /// Builds update files as a nine-byte payload, a version and a CRC. It checks the bad-CRC,
    /// not-newer, newer and forced cases in turn.
    /// </summary>
    [Fact]
    public void CsharpUpdatePassingItsCrcIsWrittenWhenNewerOrForcedAndAsksForARestart()
    {
        ResourceManager rm = Start();
        // A unique temporary folder is used, so a leftover Csharp_Update.dll cannot make the first
        // File.Exists check pass.
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir + "/files");
        // The update goes to /data/data/<identifer>/files/Csharp_Update.dll.
        AppGame.Instance.identifer = "../.." + dir;
        string path = dir + "/files/Csharp_Update.dll";
        // The layout is the ASCII payload, then the version, then the CRC, each written by
        // BitConverter in host byte order.
        Func<uint, uint, byte[]> update = (version, crc) =>
        {
            List<byte> data = new List<byte>(System.Text.Encoding.ASCII.GetBytes("123456789"));
            data.AddRange(BitConverter.GetBytes(version));
            data.AddRange(BitConverter.GetBytes(crc));
            return data.ToArray();
        };
        const uint crc = 0xCBF43926; // CRC-32 of "123456789"

        // A CRC that is one off is rejected. A valid CRC whose version equals the local version is
        // not newer. Neither call creates the file.
        rm.ApplyCsharpUpdate(update(500, crc + 1));
        rm.ApplyCsharpUpdate(update((uint)rm.m_localCsharpVersion, crc));
        Assert.False(File.Exists(path));
        // Version 500 with a valid CRC is written byte for byte and raises a MessageBox. Clicking
        // its OK is what sends the restart request to the plugin.
        rm.ApplyCsharpUpdate(update(500, crc));
        Assert.Equal(update(500, crc), File.ReadAllBytes(path));
        MessageBox box = UnityEngine.Object.FindObjectOfType<MessageBox>();
        Assert.True(UICamera.Click(box.btnOK));
        Assert.True(AppGame.Instance.m_UnityPlugin.RestartRequests > 0);

        // With the force flag set, version 1 is written as well; the flag is then cleared both in
        // memory and in the saved GameSetting.json.
        GameSetting.Instance.m_bForceUpdateDll = true;
        rm.ApplyCsharpUpdate(update(1, crc));
        Assert.Equal(update(1, crc), File.ReadAllBytes(path));
        Assert.False(GameSetting.Instance.m_bForceUpdateDll);
        Assert.Contains("\"m_bForceUpdateDll\":false", File.ReadAllText(ResourcePath.GetPersistentPath() + "GameSetting.json"));
    }

    [Fact]
    public void ReadingTheCsharpVersionLogsTheVersionReadAndClosesAShortFile()
    {
        ResourceManager rm = Start();
        List<string> log = new List<string>();
        Application.LogCallback record = (text, trace, type) => log.Add(text);
        Application.logMessageReceived += record;
        // GetCsharpVersion is private, so it is called through reflection with the file path as
        // its only argument.
        MethodInfo read = typeof(ResourceManager).GetMethod("GetCsharpVersion", BindingFlags.Instance | BindingFlags.NonPublic);
        string path = ResourcePath.GetPersistentPath() + "Csharp_Update.dll";
        try
        {
            // Twelve bytes: the four bytes 77,0,0,0 sit just before the last four, and they are
            // read back as version 77.
            File.WriteAllBytes(path, new byte[] { 9, 9, 9, 9, 77, 0, 0, 0, 1, 2, 3, 4 });
            Assert.Equal(77u, read.Invoke(rm, new object[] { path }));
            Assert.Contains("InitLocalCsharp local version77", log);
            // A four-byte file is too short to hold a version, and reading it yields 0.
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4 });
            Assert.Equal(0u, read.Invoke(rm, new object[] { path }));
            // Opening the file with FileShare.None only succeeds if no handle is still open on it,
            // so this checks that the short read closed the file.
            new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }
        finally { Application.logMessageReceived -= record; }
    }

    /// <summary>
    /// Four bundles are loaded, and two of them are released by destroying their holders. The test
    /// then checks the three-minute unload delay, that only one bundle unloads per tick, and that
    /// ClearAllWaitAssetBundle unloads everything waiting at once.
    /// </summary>
    [Fact]
    public void BundlesLetGoUnloadAfterThreeMinutesOneATickOrAllAtOnce()
    {
        ResourceManager rm = Start();
        string[] names = { "a", "b", "c", "d" };
        List<GameObject> holders = new List<GameObject>();
        foreach (string name in names)
        {
            TestFiles.WriteBundle("Model/" + name, name + ".prefab.json", "{}");
            holders.Add(new GameObject(name));
            rm.LoadGameObjectBundle(holders[holders.Count - 1], "Model/" + name, name, null, null);
        }
        // All four loads fit under the six-load cap, so one frame finishes them.
        PlayerLoop.RunFrame();
        // Destroying a holder releases its bundle into the wait list; the next frame processes the
        // release.
        UnityEngine.Object.Destroy(holders[0]);
        UnityEngine.Object.Destroy(holders[1]);
        PlayerLoop.RunFrame();
        // After 100 seconds both released bundles are still held.
        PlayerLoop.RunFrame(100f);
        Assert.True(rm.HasResourcebundle("Model/a") && rm.HasResourcebundle("Model/b"));
        // At 181 seconds, a crosses the 180-second mark and unloads, but b stays even though it is
        // also overdue. The next one-second tick then unloads b, so at most one waiting bundle
        // goes per tick.
        PlayerLoop.RunFrame(81f);
        Assert.False(rm.HasResourcebundle("Model/a"));
        Assert.True(rm.HasResourcebundle("Model/b"));
        PlayerLoop.RunFrame(1f);
        Assert.False(rm.HasResourcebundle("Model/b"));

        // A holder let go and used again is not waiting any more.
        holders[2].GetComponent<AssetBundleRefHolder>().UnLoadAssetBundle();
        rm.LoadGameObjectBundle(new GameObject("again"), "Model/c", "c", null, null);
        UnityEngine.Object.Destroy(holders[3]);
        PlayerLoop.RunFrame();
        // ClearAllWaitAssetBundle unloads every waiting bundle at once, so d goes but c, which is
        // back in use, stays.
        rm.ClearAllWaitAssetBundle();
        Assert.True(rm.HasResourcebundle("Model/c"));
        Assert.False(rm.HasResourcebundle("Model/d"));
        Assert.True(rm.IsHasAssetbundle("Model/c"));
    }

    [Fact]
    public void SceneBundlesLoadAndLookUpsFindViewsAtlasesPathsAndPlayers()
    {
        ResourceManager rm = Start();
        TestFiles.WriteBundle("Scene/town", "town.unity", "scene");
        List<string> scenes = new List<string>();
        LoadSceneProcessor loaded = new LoadSceneProcessor { _callBack = b => scenes.Add(b == null ? "none" : b.name) };
        // town has a bundle and is queued. cave has none, so its callback fires at once with null,
        // which is why "none" is recorded before "town".
        rm.LoadScene("town", loaded);
        rm.LoadScene("cave", loaded);
        Assert.Equal(new[] { "none" }, scenes);
        PlayerLoop.RunFrame();
        Assert.Equal(new[] { "none", "town" }, scenes);

        // A one-row table makes the bundle path dir + path, giving "Player/" +
        // "35001_player_pilitang" for id 35001.
        ResourceNodeInfo.mTemplateList = DataManager.LoadTable<ResourceNodeInfo>("id\tdir\tpath\n35001\tPlayer/\t35001_player_pilitang");
        Assert.Equal("Player/35001_player_pilitang", rm.GetBundlePath(35001));
        Assert.Equal("Player/35001_player_pilitang", DataManager.GetAssetOrBundlePathById(35001));
        // An id with no row yields an empty string rather than an error.
        Assert.Equal("", DataManager.GetAssetOrBundlePathById(7));
        // The player prefab is placed under BuiltIn/Player in Resources. GetPlayerGameObject for
        // CLASS_XINGGUAN finds it through the 35001 row.
        Directory.CreateDirectory(Path.Combine(Resources.root, "BuiltIn/Player"));
        File.WriteAllText(Path.Combine(Resources.root, "BuiltIn/Player/35001_player_pilitang.prefab.json"), "{}");
        Assert.Equal("35001_player_pilitang", rm.GetPlayerGameObject(PlayerClass.CLASS_XINGGUAN).name);

        // Views come from Resources until the view bundle is loaded.
        Assert.Equal("BubblingBox", rm.GetGui("BubblingBox").name);
        // Before the uiatlas bundle is loaded, the atlas lookup returns null.
        Assert.Null(rm.GetAltas("Atlas/Common"));
        TestFiles.WriteBundle("Gui/gui", "BubblingBox.prefab.json", "{ \"components\": [ { \"type\": \"UIPanel\" } ] }");
        TestFiles.WriteBundle("Gui/uiatlas", "Common.prefab.json", "{ \"components\": [ { \"type\": \"UIAtlas\" } ] }");
        // After both bundles load, GetGui returns the bundle's prefab, recognisable by its
        // UIPanel. "Atlas/Common" and "Common.prefab" both resolve to the atlas bundle's Common
        // entry.
        rm.LoadObjectBundle("Gui/gui", null, null);
        rm.LoadObjectBundle("Gui/uiatlas", null, null);
        PlayerLoop.RunFrame();
        Assert.NotNull(((GameObject)rm.GetGui("BubblingBox")).GetComponent<UIPanel>());
        Assert.IsType<UIAtlas>(rm.GetAltas("Atlas/Common"));
        Assert.NotNull(rm.GetAtlasPrefab("Common.prefab"));
    }

    [Fact]
    public void UiEffectsAndTexturesComeFromBundlesResourcesOrTheWeb()
    {
        ResourceManager rm = Start();
        TestFiles.WriteBundle("Effect/sfx_star", "sfx_star.prefab.json", "{ \"children\": [ { \"name\": \"spark\", \"components\": [ { \"type\": \"ParticleSystem\" }, "
            + "{ \"type\": \"MeshRenderer\", \"fields\": { \"sharedMaterials\": [ \"Particles/Add\" ] } } ] } ] }");
        // A soft-clipped panel 200 by 100 in size, centred on the origin.
        UIPanel panel = Make<UIPanel>("Panel", p => { p.clipping = UIPanel.Clipping.SoftClip; p.baseClipRegion = new Vector4(0f, 0f, 200f, 100f); });
        GameObject container = new GameObject("Sfx");
        container.transform.parent = panel.transform;
        // SetRenderQueue targets a widget at depth 4, and the effect is created under the same
        // container.
        SetRenderQueue queue = container.AddComponent<SetRenderQueue>();
        queue.Target = container.AddComponent<UIWidget>();
        queue.Target.depth = 4;
        rm.CreateUISfxFromBundle(container, "Effect/sfx_star", true, true);
        // Two frames pass: one for the bundle load and one for setting up the spawned effect.
        Frames(2);
        GameObject spark = container.transform.Find("sfx_star(Clone)/spark").gameObject;
        Assert.Equal(LayerMask.NameToLayer("GUILayer"), spark.layer);
        Assert.NotNull(spark.GetComponent<UISfxClip>());
        Material material = spark.GetComponent<Renderer>().sharedMaterial;
        Assert.Equal(3005, material.renderQueue);
        // The clip range is the panel region as min and max corners: 200 wide and 100 high about
        // 0,0, which gives -100, -50, 100, 50.
        Assert.Equal(new Vector4(-100f, -50f, 100f, 50f), material.GetVector("_ClipRange"));

        // There are four textures from four sources: a 64-wide bundle, a 16-wide Resources file, a
        // 128-wide web asset bundle, and a web png the server does not have.
        TestFiles.WriteBundle("Texture/banner", "banner.png", TestFiles.Png(64, 32));
        Directory.CreateDirectory(Path.Combine(Resources.root, "Textures"));
        File.WriteAllBytes(Path.Combine(Resources.root, "Textures/logo.png"), TestFiles.Png(16, 8));
        UITexture[] textures = new UITexture[4];
        List<string> got = new List<string>();
        for (int i = 0; i < 4; i++) textures[i] = new GameObject("t" + i).AddComponent<UITexture>();
        using (LocalWeb server = new LocalWeb())
        {
            server.Files["/sun.assetbundle"] = TestFiles.Bundle("sun.png", TestFiles.Png(128, 128));
            LoadFinishedProcessor.LoadFinishedCallback show = (o, p) => got.Add(p.assetName + " " + (o == null ? "none" : ((Texture)o).width.ToString()));
            rm.LoadUITexture(textures[0], "banner", show);
            rm.LoadUITexture(textures[1], "Textures/logo", show);
            rm.LoadWebTexture(textures[2], server.Root + "sun.assetbundle", show);
            rm.LoadWebTexture(textures[3], server.Root + "moon.png", show);
            // Loads finish asynchronously in any order, so the test polls until four callbacks
            // arrive, and the results are compared after an ordinal sort.
            Assert.True(Packets.Until(() => got.Count == 4), string.Join(", ", got));
        }
        Assert.Equal(new[] { "banner 64", "logo 16", "moon none", "sun 128" }, got.OrderBy(g => g, StringComparer.Ordinal));
        Assert.Equal(64, textures[0].mainTexture.width);
        Assert.Equal(128, textures[2].mainTexture.width);
        // The texture downloaded from the web is also saved under WebTexture in the persistent
        // folder.
        Assert.True(File.Exists(ResourcePath.GetPersistentPath() + "WebTexture/sun.assetbundle"));
    }

    [Fact]
    public void ShadowsGoBackToAPoolOfTwentyUnderTheCacheRoot()
    {
        ResourceManager rm = Start();
        List<GameObject> shadows = new List<GameObject>();
        // 21 shadows are taken and all are freed. The pool keeps 20 under _CacheRoot and destroys
        // the 21st, which Unity's == null check reports as gone.
        for (int i = 0; i < 21; i++) shadows.Add(rm.GetShadowGo());
        foreach (GameObject shadow in shadows) rm.FreeShadowGo(shadow);
        PlayerLoop.RunFrame();
        Assert.Equal(20, AppGame.Instance._CacheRoot.transform.childCount);
        Assert.True(shadows[20] == null);
        // The next request reuses the last pooled shadow and activates it again.
        GameObject again = rm.GetShadowGo();
        Assert.Same(shadows[19], again);
        Assert.True(again.activeSelf);
    }
}
