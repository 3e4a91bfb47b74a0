/*
 * Holds the display data for one fashion item in a UI list: its ids, the colours it comes in, an
 * expiry time per colour, and whether it is owned and in use.
 */
using System.Collections.Generic;
using UnityEngine;
using ZalleVik;

public class FashionStruct : UIItemData {
    public uint                          m_nFashionId;               //时装id
    public List<int>                 m_ListColors = new List<int>() ; //颜色列表
    public string                     m_nColorIds;                       //时装色值
    public Dictionary<int, uint> m_DicAgingTime = new Dictionary<int, uint>();   //时装色值失效 Key 色值 Value时间
    public string                     m_AgingTime;                    //失效时间
    public uint                         m_IconID;			            //时装图标ID
    public uint                         m_nEquipId;                     //装备id
    public bool                        isUse;                                  //是否在使用
    public bool                        bHave;                                //是否拥有
    /// <summary>
    /// Resets the item for reuse. The colour list and expiry map are emptied in place rather than
    /// replaced, while m_IconID and m_nEquipId keep their old values.
    /// </summary>
    public void Clear()
    {
        m_nFashionId = 0;
        m_nColorIds = null;
        m_AgingTime = null;
        m_ListColors.Clear();
        m_DicAgingTime.Clear();
        isUse = false;
        bHave = false;
    }
}
