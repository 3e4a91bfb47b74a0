using ZalleVik;

/// <summary>
/// Mail tab of the friends window.
/// </summary>
public class sdmb_MailView : TableForm
{
    /// <summary>
    /// An attachment of a mail: money (isMoney: money_type, money), or an attachment of attachType 1
    /// (attachId an item id or a currency type) or 0 (an item: attachSlot its item id, attachId its
    /// guid's sidUID), with its count and whether it is valuable.
    /// </summary>
    public class MailAttachment : UIItemData
    {
        public bool isMoney;
        public uint money_type;
        public int money;
        public uint attachType;
        public ulong attachId;
        public uint attachSlot;
        public int attachCount;
        public bool isValuable;
    }
}
