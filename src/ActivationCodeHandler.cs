/*
 * Handles activation-code redemption in two server round trips. SendActivationCode sends the code,
 * and the reply is parsed by HandleVerifyActivationCode. On success it stores a name, parallel
 * item id and count lists, and four money amounts in the public fields, then raises
 * ACTIVITY_CODE_SUCC. SendActivationCodeObtainBenefit sends the claim request, and the reply
 * carries only an error code. On success HandleObtainBenefit pops reward bubbles from whatever the
 * last successful verify stored, so the verify reply must arrive first. Both replies route
 * non-success codes through one shared error-prompt method.
 */
using ZalleVik;
using System.Collections.Generic;
using UnityEngine;

public class ActivationCodeHandler
{
    /// <summary>
    /// Money amounts from the last successful verify, one slot per money type, read in slot order
    /// from the packet.
    /// </summary>
    public uint[]       moneys = new uint[MONEY_TYPE_MAX_NUM];

    /// <summary>
    /// Number of item rewards read from the last verify; it bounds the loops over ids and nums.
    /// </summary>
    public uint         benefitCount; // optional items
    public string       name = string.Empty;

    /// <summary>
    /// ids and nums are parallel lists: entry i is item ids[i] with count nums[i].
    /// </summary>
    public List<uint>   ids = new List<uint>();
    public List<uint>   nums = new List<uint>();

    GameSession         m_GameSession;
    /// <summary>
    /// Sizes the moneys array and fixes how many money values each verify reply carries.
    /// </summary>
    const uint          MONEY_TYPE_MAX_NUM = 4;

    public ActivationCodeHandler(GameSession gameSession)
    {
        m_GameSession = gameSession;
        InitHandler();
    }

    /// <summary>
    /// Uses += so any handler already registered for these opcodes keeps running alongside these.
    /// </summary>
    public void InitHandler()
    {
        m_GameSession._handles[1501] += HandleVerifyActivationCode;
        m_GameSession._handles[1503] += HandlObtainBenefitActivationCode;
    }

    /// <summary>
    /// Shows exactly one bubble for each code passed in; any code not listed, including unknown
    /// ones, falls back to a generic message.
    /// </summary>
    public void HandleVerifyActivationCodeError(uint errorCode)
    {
        switch (errorCode)
        {
            case (uint)ActivationCodeError.ActivationCodeFatalError:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000350u), true);
                break;
            case (uint)ActivationCodeError.ActivationCodeNotExist:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000351u), true);
                break;
            case (uint)ActivationCodeError.ActivationCodeBatchIsUsed:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000352u), true);
                break;
            case (uint)ActivationCodeError.ActivationCodeIsUsed:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000353u), true);
                break;
            case (uint)ActivationCodeError.ActivationCodeBagFull:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000142u), true);
                break;
            default:
                PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetStringLangById(400000354u), true);
                break;
        }
    }

    /// <summary>
    /// The reply layout is an error code, then name, item count, count pairs of (id, num), and
    /// finally four money values.
    /// </summary>
    public void HandleVerifyActivationCode(NetPacket recvPacket)
    {
        uint errorCode;
        recvPacket.Read(out errorCode);
        if (errorCode != (uint)ActivationCodeError.ActivationCodeSucess)
        {
            HandleVerifyActivationCodeError(errorCode);
            return;
        }

        // The lists are cleared only after a success code, so a failed verify leaves the previous
        // result in place.
        ids.Clear();
        nums.Clear();

        recvPacket.Read(out name);
        recvPacket.Read(out benefitCount);

        for (int i = 0; i < benefitCount; i++)
        {
            uint id;
            recvPacket.Read(out id);
            ids.Add(id);

            uint num;
            recvPacket.Read(out num);
            nums.Add(num);
        }

        // Reads straight into the existing array slots, overwriting the values from the previous
        // verify.
        for (int i = 0; i < MONEY_TYPE_MAX_NUM; i++)
        {
            recvPacket.Read(out moneys[i]);
        }

        MPEventManager.Instance.AddNewEvent(MPETypes.ACTIVITY_CODE_SUCC);
    }

    /// <summary>
    /// The claim reply is only an error code; the rewards shown come from the fields filled by the
    /// preceding successful verify.
    /// </summary>
    public void HandlObtainBenefitActivationCode(NetPacket recvPacket)
    {
        uint errorCode;
        recvPacket.Read(out errorCode);
        if (errorCode != (uint)ActivationCodeError.ActivationCodeSucess)
        {
            HandleVerifyActivationCodeError(errorCode);
            return;
        }

        PromptBoxMgr.Instance.PopPromtpBubblingBox(DataManager.GetCommomState(StateName.eReceiveSuccess), true);

        // Folds money slot 0 into slot 1 before display. For example, moneys {5, 10, 0, 3} becomes
        // {5, 15, 0, 3}, and the loop then shows 15 of currency type 2 and 3 of type 4.
        moneys[1] += moneys[0];

        // Slot i is named as CurrencyType i+1; slots holding zero produce no bubble.
        for (int i = 1; i < MONEY_TYPE_MAX_NUM; i++)
        {
            if (moneys[i] > 0)
            {
                PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(20032u), moneys[i], DataManager.GetCurrencyTypeName((CurrencyType)(i + 1))), true);
            }
        }

        for (int i = 0; i < benefitCount; i++)
        {
            PromptBoxMgr.Instance.PopPromtpBubblingBox(StringBuilderManager.Format(DataManager.GetStringLangById(20032u), nums[i], DataManager.GetItemName(ids[i])), true);
        }
    }

    /// <summary>
    /// A null code or one longer than 64 characters returns without sending anything.
    /// </summary>
    public void SendActivationCode(string code)
    {
        if (code == null || code.Length > 64)
        {
            return;
        }

        NetPacket packet = NetPacket.CreateNetPacket(1500, 0);
        packet.InitMemory();
        packet.Write(code);
        m_GameSession.SendPacket(packet);
    }

    /// <summary>
    /// Only a null code is rejected here; there is no length limit on this path.
    /// </summary>
    public void SendActivationCodeObtainBenefit(string code)
    {
        if (code == null)
        {
            return;
        }

        NetPacket packet = NetPacket.CreateNetPacket(1502, 0);
        packet.InitMemory();
        packet.Write(code);
        m_GameSession.SendPacket(packet);
    }
}
