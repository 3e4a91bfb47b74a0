/*
 * Shows gang league history: opening clears the cached round count and requests history from the
 * server, and each history event received while the form is active refreshes the gang list. The
 * round list is rebuilt only when more rounds are reported than already listed, newest first, with
 * the current round selected.
 */
using ZalleVik;
using System.Collections.Generic;

public class sdmb_GangLeagueHistoryRecordView : AnimationForm
{
    public static sdmb_GangLeagueHistoryRecordView mInstance;

    public UIItemGrid m_gridHistoryTimes;

    public UIItemGrid m_gridGangInfo;

    public UIScrollView m_svHistoryTimes;

    /// <summary>
    /// Highest round count already listed; zeroed in Open so any reply with at least one round
    /// rebuilds the list.
    /// </summary>
    private uint maxTime;

    public override FormType GetFormType()
    {
        return FormType.FROM_TYPE_SDMB_GANGLEAGUE_HISTORYRECORD;
    }

    protected override void Awake()
    {
        base.Awake();
        mInstance = this;
    }

    private void RefreshHistory(uint nMaxTimes)
    {
        List<UIItemData> initDataProvider = m_gridHistoryTimes.InitDataProvider;
        // Counts down so slot 0 holds the newest round: with 3 rounds the slots hold 3, 2, 1.
        for (uint round = nMaxTimes; round > 0; round--)
        {
            initDataProvider.Add(new GangLeagueHistoryTimesData(round));
        }
        m_gridHistoryTimes.DataProvider = initDataProvider;
    }

    private void RefreshData(GangLeagueHistoryInfo historyInfo)
    {
        if (historyInfo.nMaxTimes > maxTime)
        {
            RefreshHistory(historyInfo.nMaxTimes);
            // Slot index counts back from the newest round: max 3, current 2 gives slot 1.
            m_gridHistoryTimes.SelectItemSlot((int)(historyInfo.nMaxTimes - historyInfo.nCurInfoTimes));
            maxTime = historyInfo.nMaxTimes;
        }
        m_gridGangInfo.DataProvider = historyInfo.m_listGangInfo;
    }

    protected override void OnReset()
    {
        base.OnReset();
    }

    public override void Open()
    {
        maxTime = 0;
        m_svHistoryTimes.ResetPosition();
        SendGetHistoryInfo();
        base.Open();
    }

    public void SendGetHistoryInfo(uint nTimes = 0)
    {
        Hero.MyHero.GameServerSession.m_GangLeagueHandler.SendGetGangLeagueHistoryInfo((int)nTimes);
    }

    protected override void OnMPEventHandler(MPEventArgs args)
    {
        if (!base.gameObject.activeSelf)
        {
            return;
        }
        switch (args.Type)
        {
            case MPETypes.GANGLEAGUE_MPE_HISTORY_INFO:
                RefreshData(args.Params[0] as GangLeagueHistoryInfo);
                break;
        }
    }

    public void OnClickClose()
    {
        Close();
    }
}
