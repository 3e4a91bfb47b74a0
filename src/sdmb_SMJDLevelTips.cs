/*
 * Shows a floating banner with the layer number, slides it from a start to an end position, counts
 * down on a timer sprite and then closes itself. OnOpen loads the total duration, show time plus
 * fly time, into the shared AppGame.Instance.m_MapFreezeTime. Update counts that value down each
 * frame, so any code that zeroes it, as the unlock-move event does, ends the banner early. Phase 0
 * is the countdown, and phase 1 closes the form on the following frame.
 */
using System;
using ZalleVik;
using MPEventId = System.UInt32;
using UnityEngine;

public class sdmb_SMJDLevelTips : Form
{
    public UILabel LevelTip;
    public Vector3 LevelTipStartPos;
    public Vector3 LevelTipEndPos;

    public UISprite Timer;
    int m_CurPhase = 0;
    int m_level;

    public float m_disappearTime = 1.0f;
    public float m_showTime = 4.0f;
    public float m_stopTime = 0.5f;
    public float m_Height = 100.0f;
    public float m_FlyTime = 1.0f;
    /// <summary>
    /// Editor context-menu helpers that store the label's current local position as the animation
    /// start or end point.
    /// </summary>
    [ContextMenu("RefreshStartPos")]
    public void RefreshStartPos()
    {
        LevelTipStartPos = LevelTip.gameObject.transform.localPosition;
    }
    [ContextMenu("RefreshEndPos")]
    public void RefreshEndPos()
    {
        LevelTipEndPos = LevelTip.gameObject.transform.localPosition;
    }

    public override FormType GetFormType()
    {
        return FormType.FORM_TYPE_SDMB_SHIMENJINDI_LEVEL_TIPS_VIEW;
    }

    public override void SetupArg(FormParamter p)
    {
        base.SetupArg(p);
        // Missing arguments fall back to the layer after ChallengeLevel, 4 seconds of display and
        // 1 second of flight.
        m_level = p.mArg0 != null ? (int)p.mArg0 : (int)Hero.MyHero.m_ShiMenJinDiInfo.ChallengeLevel + 1;
        m_showTime = p.mArg1 != null ? (float)p.mArg1 : 4.0f;
        m_FlyTime = p.mArg2 != null ? (float)p.mArg2 : 1.0f;
    }

    protected override void OnOpen()
    {
        base.OnOpen();

        transform.localPosition = new Vector3(0,0,0);

        // A UIPanel is added if absent, so the banner can be drawn at depth 10000 with full alpha.
        if (gameObject.GetComponent<UIPanel>() == null)
        {
            gameObject.AddComponent<UIPanel>();
        }
        UIPanel panel = gameObject.GetComponent<UIPanel>();
        panel.alpha = 1;
        panel.depth = 10000;
        AppGame.Instance.m_MapFreezeTime = m_showTime+m_FlyTime;

        m_CurPhase = 0;
        LevelTip.gameObject.SetActive(true);
        LevelTip.text = StringBuilderManager.Format(DataManager.GetStringLangById(17025), m_level);
        LevelTip.MakePixelPerfect();
        LevelTip.gameObject.transform.localPosition = LevelTipStartPos;
        Timer.gameObject.SetActive(false);
    }
	
	protected override void Update()
    {
        if (m_CurPhase == 0)
        {
            AppGame.Instance.m_MapFreezeTime -= Time.deltaTime;
            if (AppGame.Instance.m_MapFreezeTime < 0)
            {
                m_CurPhase = 1;
            }
            else
            {
                // While the remaining time is above m_showTime the label is in flight. With show 4
                // and fly 1, remaining 4.5 gives lerp (5 - 4.5) / 1 = 0.5, halfway between the two
                // positions.
                if (AppGame.Instance.m_MapFreezeTime > m_showTime)
                {
                    float lerp = ((m_showTime + m_FlyTime) - AppGame.Instance.m_MapFreezeTime) / m_FlyTime;
                    LevelTip.gameObject.transform.localPosition = Vector3.Lerp(LevelTipStartPos,LevelTipEndPos,lerp);
                }
                else
                {
                    LevelTip.gameObject.transform.localPosition = Vector3.Lerp(LevelTipStartPos, LevelTipEndPos, 1.0f);
                }

                // Adding 0.5 before the uint cast rounds to the nearest second, so 3.6 becomes 4.
                // That number is used as the timer sprite name.
                uint second = (uint)(AppGame.Instance.m_MapFreezeTime + 0.5);
                Timer.gameObject.SetActive(true);
                Timer.spriteName = second.ToString();
                Timer.MakePixelPerfect();
            }
        }
        else
        {
            this.SafeClose();
        }

    }

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        base.OnMPEventHandler(args);
        if (args.Type == MPETypes.PLAYER_SHIMENJIDI_UNLOCK_MOVE)
        {
            // Zeroing the shared freeze time makes the next Update go below zero and switch to
            // phase 1, so the banner closes early.
            AppGame.Instance.m_MapFreezeTime = 0f;
        }
    }
}
