using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class ResourceManagerTests : Scene
{
    static ResourceManager Start()
    {
        TestFiles.NewPersistentFolder();
        Make<AppStart>("AppStart");
        return ResourceManager.Instance;
    }

    [Fact]
    public void BundleLoadsRunSixAtATimeOncePerPathAndACachedBundleAnswersAtOnce()
    {
        ResourceManager rm = Start();
        List<string> got = new List<string>();
        for (int i = 0; i < 7; i++) TestFiles.WriteBundle("Model/m" + i, "m" + i + ".prefab.json", "{ \"name\": \"m\" }");
        for (int i = -1; i < 7; i++)
        {
            string name = "m" + Math.Max(i, 0);
            GameObject holder = new GameObject(name);
            rm.LoadGameObjectBundle(holder, "Model/" + name, name, (o, p) => got.Add(name + " under " + ((GameObject)o).transform.parent.name), p => got.Add(name + " failed"));
        }
        Assert.Equal(6, rm.LoadCount());
        Assert.Empty(got);
        PlayerLoop.RunFrame();
        Assert.Equal(new[] { "m0 under m0", "m1 under m1", "m2 under m2", "m3 under m3", "m4 under m4", "m5 under m5" }, got);
        // Now m6 loads, and the second ask for m0, which waited for the first, holds its lock.
        Assert.Equal(2, rm.LoadCount());
        PlayerLoop.RunFrame();
        Assert.True(rm.IsLoadFinish());
        Assert.Equal(new[] { "m0 under m0", "m6 under m6" }, got.GetRange(6, 2));

        got.Clear();
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/m1", "m1", (o, p) => got.Add("cached"), p => got.Add("failed"));
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/m1", "nothing", (o, p) => got.Add("cached"), p => got.Add("no asset"));
        rm.LoadGameObjectBundle(new GameObject("h"), "Model/none", "none", (o, p) => got.Add("loaded"), p => got.Add("no bundle"));
        Assert.Equal(new[] { "cached", "no asset", "no bundle" }, got);
    }

    [Fact]
    public void CsharpUpdatePassingItsCrcIsWrittenWhenNewerOrForcedAndAsksForARestart()
    {
        ResourceManager rm = Start();
        string dir = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        Directory.CreateDirectory(dir + "/files");
        // The update goes to /data/data/<identifer>/files/Csharp_Update.dll.
        AppGame.Instance.identifer = "../.." + dir;
        string path = dir + "/files/Csharp_Update.dll";
        Func<uint, uint, byte[]> update = (version, crc) =>
        {
            List<byte> data = new List<byte>(System.Text.Encoding.ASCII.GetBytes("123456789"));
            data.AddRange(BitConverter.GetBytes(version));
            data.AddRange(BitConverter.GetBytes(crc));
            return data.ToArray();
        };
        const uint crc = 0xCBF43926; // CRC-32 of "123456789"

        rm.ApplyCsharpUpdate(update(500, crc + 1));
        rm.ApplyCsharpUpdate(update((uint)rm.m_localCsharpVersion, crc));
        Assert.False(File.Exists(path));
        rm.ApplyCsharpUpdate(update(500, crc));
        Assert.Equal(update(500, crc), File.ReadAllBytes(path));
        MessageBox box = UnityEngine.Object.FindObjectOfType<MessageBox>();
        Assert.True(UICamera.Click(box.btnOK));
        Assert.True(AppGame.Instance.m_UnityPlugin.RestartRequests > 0);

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
        MethodInfo read = typeof(ResourceManager).GetMethod("GetCsharpVersion", BindingFlags.Instance | BindingFlags.NonPublic);
        string path = ResourcePath.GetPersistentPath() + "Csharp_Update.dll";
        try
        {
            File.WriteAllBytes(path, new byte[] { 9, 9, 9, 9, 77, 0, 0, 0, 1, 2, 3, 4 });
            Assert.Equal(77u, read.Invoke(rm, new object[] { path }));
            Assert.Contains("InitLocalCsharp local version77", log);
            File.WriteAllBytes(path, new byte[] { 1, 2, 3, 4 });
            Assert.Equal(0u, read.Invoke(rm, new object[] { path }));
            new FileStream(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None).Close();
        }
        finally { Application.logMessageReceived -= record; }
    }
}
