using UnityEngine;

/// <summary>
/// Row of a conversation: a time separator, a message from the contact (left, with the contact's
/// class icon) or one from the hero (right, with his). Rows stack downwards from the top of the
/// conversation; ChatItem keeps how tall the conversation is.
/// </summary>
public class sdmb_ContactChatSlot : MonoBehaviour
{
    /// <summary>The height of the conversation laid out so far: the next row goes below it.</summary>
    public class ChatItem
    {
        public static float s_Height;

        /// <summary>A new conversation starts at the top.</summary>
        public static void ResetHeight()
        {
            s_Height = 0f;
        }
    }

    public UILabel m_time;
    public GameObject m_other;
    public UILabel m_otherText;
    public UISprite m_otherClass;
    public GameObject m_mine;
    public UILabel m_mineText;
    public UISprite m_mineClass;

    private float m_height;

    /// <summary>
    /// Shows the row: both guids null is a separator showing content as the time; otherwise the
    /// message is the hero's when he sent it. The row goes below the conversation; with updatePos
    /// the scroll view shows the newest rows.
    /// </summary>
    public void Initialize(uint contactClass, ObjGUID guidFrom, ObjGUID guidTo, string content, bool updatePos)
    {
        bool isTime = guidFrom == ObjGUID.ObjGUID_NULL && guidTo == ObjGUID.ObjGUID_NULL;
        bool isMine = !isTime && guidFrom == Hero.MyHero.Guid;
        m_time.gameObject.SetActive(isTime);
        m_other.SetActive(!isTime && !isMine);
        m_mine.SetActive(isMine);

        UILabel label = isTime ? m_time : (isMine ? m_mineText : m_otherText);
        label.text = content;
        if (isMine)
        {
            m_mineClass.spriteName = IconSet.Instance.GetNewMenPaiIconCheckStr((uint)Hero.MyHero.Class);
        }
        else if (!isTime)
        {
            m_otherClass.spriteName = IconSet.Instance.GetNewMenPaiIconCheckStr(contactClass);
        }

        m_height = label.height;
        transform.localPosition = new Vector3(transform.localPosition.x, -ChatItem.s_Height, transform.localPosition.z);
        ChatItem.s_Height += m_height;

        if (updatePos)
        {
            UIScrollView scrollView = NGUITools.FindInParents<UIScrollView>(gameObject);
            if (scrollView != null && scrollView.shouldMoveVertically)
            {
                scrollView.SetDragAmount(0f, 1f, false);
            }
        }
    }

    /// <summary>This row leaves the conversation: the rows after it move up by its height.</summary>
    public void DecreaseHeight()
    {
        ChatItem.s_Height -= m_height;
        Transform parent = transform.parent;
        for (int i = 0; i < parent.childCount; i++)
        {
            Transform row = parent.GetChild(i);
            if (row != transform)
            {
                row.localPosition += new Vector3(0f, m_height, 0f);
            }
        }
    }
}
