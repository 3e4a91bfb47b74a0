using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

/// <summary>
/// Pops short prompt bubbles (the "PromptBubblingBox" view): each rises and fades out over 2.5 s
/// (BubblingBox.ShowBox) and then goes back to the form cache. A new prompt starts one row below
/// those still showing; at most MAX_COUNT show at once, the oldest giving way.
/// </summary>
public class PromptBoxMgr : MonoBehaviour
{
    public const string PROMPT_VIEW = "PromptBubblingBox";
    private const int MAX_COUNT = 3;
    private const int ROW_HEIGHT = 40;

    private static PromptBoxMgr mInstance;

    private List<BubblingBox> mBoxes = new List<BubblingBox>();
    private List<string> mTexts = new List<string>();

    public static PromptBoxMgr Instance
    {
        get
        {
            return mInstance;
        }
    }

    private void Awake()
    {
        mInstance = this;
    }

    /// <summary>
    /// Shows text in a bubble. With bNoRepeat the text is not shown again while a bubble with the
    /// same text is still showing.
    /// </summary>
    public void PopPromtpBubblingBox(string text, bool bNoRepeat = false)
    {
        if (string.IsNullOrEmpty(text) || (bNoRepeat && mTexts.Contains(text)))
        {
            return;
        }
        if (mBoxes.Count >= MAX_COUNT)
        {
            Retire(mBoxes[0]);
        }
        BubblingBox box = FormManager.Instance.GetFreeInCache(PROMPT_VIEW) as BubblingBox;
        if (box == null)
        {
            return;
        }
        box.Open();
        int pos = -ROW_HEIGHT * mBoxes.Count;
        box.transform.localPosition = new Vector3(0f, pos, 0f);
        box.ShowBox(text, pos);
        box.GetComponent<TweenAlpha>().SetOnFinished(() => Retire(box));
        mBoxes.Add(box);
        mTexts.Add(text);
    }

    /// <summary>The text of string id in the language table, as PopPromtpBubblingBox.</summary>
    public void PopPromtpBubblingBoxById(uint id, bool bNoRepeat = false)
    {
        PopPromtpBubblingBox(DataManager.GetStringLangById(id), bNoRepeat);
    }

    private void Retire(BubblingBox box)
    {
        int index = mBoxes.IndexOf(box);
        if (index < 0)
        {
            return;
        }
        mBoxes.RemoveAt(index);
        mTexts.RemoveAt(index);
        box.Close();
    }
}
