using System.IO;
using UnityEngine;

/// <summary>Views that only tests open: written beside the shipped ones, where FormManager loads them by name.</summary>
static class TestViews
{
    public static void Write(string name, string json)
    {
        string dir = Path.Combine(Resources.root, "UI");
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, name + ".prefab.json"), json);
    }
}
