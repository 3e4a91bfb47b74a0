/*
 * Shared UI test helpers: Make builds a slot with filled widget fields, Show puts data in a slot
 * and runs one frame so it redraws, and Prompt reads the newest prompt text.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using ZalleVik;

/// <summary>Item cells built in code for the tests that have no view of their own: one child per widget field.</summary>
static class Cells
{
    public static T Make<T>() where T : UIItemSlot
    {
        GameObject go = new GameObject(typeof(T).Name);
        // The object stays inactive while its fields are filled, so the slot's Awake and OnEnable
        // run only at SetActive(true), with every widget already in place.
        go.SetActive(false);
        T slot = go.AddComponent<T>();
        // DeclaredOnly leaves fields inherited from UIItemSlot without a child, and fields that
        // are neither GameObject nor Component stay unset.
        foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
        {
            GameObject child = new GameObject(f.Name);
            child.transform.SetParent(go.transform, false);
            if (f.FieldType == typeof(GameObject)) f.SetValue(slot, child);
            else if (typeof(Component).IsAssignableFrom(f.FieldType)) f.SetValue(slot, child.AddComponent(f.FieldType));
        }
        go.SetActive(true);
        return slot;
    }

    public static void Show(UIItemSlot slot, UIItemData data)
    {
        if (slot.nIndex < 0) slot.nIndex = 0;
        slot.SetItemData(data);
        slot.Dirty(true);
        PlayerLoop.RunFrame();
    }

    public static string Prompt()
    {
        // Only active boxes are searched, so this returns null when no prompt is showing.
        BubblingBox box = FormManager.Instance.GetComponentsInChildren<BubblingBox>().LastOrDefault(b => b.name == PromptBoxMgr.PROMPT_VIEW);
        return box == null ? null : box.tipsLabel.text;
    }
}
