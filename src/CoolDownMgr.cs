/*
 * Tracks cooldowns in milliseconds of Time.time: one global cooldown plus dictionaries for spells,
 * items, spell categories and item categories. AddCoolDownEx builds a CoolDown and routes it
 * through two delegate tables, first by type and then by subtype, into the matching map. Spell and
 * item entries are keyed by id, and category entries by key. Each Update advances every cooldown,
 * moves those with nothing left into a shared finished map, removes them from their source map,
 * and then empties the finished map. Instance stays null until a CoolDownMgr component's Awake
 * runs.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// One cooldown whose progress advances only when Update is called, so GetRemainTime reports the
/// full m_nTime until the first Update.
/// </summary>
public class CoolDown
{
    public CoolDown(uint nType, uint nSubType, uint nKey, uint nTime, uint nRemainTime, uint nId)
    {
        m_nType = nType;
        m_nSubType = nSubType;
        m_nKey = nKey;
        m_nTime = (int)nTime;
        m_nId = nId;

        m_nDeltaTime = 0;
        m_nRemainTime = (int)nRemainTime;

        //设置开始时间
        m_nStartTime = (int)(Time.time * 1000);

        //如果nTime比较大，还要考虑开始时间
        if (m_nTime > m_nRemainTime)
        {
            // A partly elapsed cooldown is backdated so that its end keeps the given remaining
            // time, e.g. nTime 5000, nRemainTime 2000 at now 10000 gives start 7000 and end 12000.
            m_nStartTime -= (m_nTime - m_nRemainTime);
        }

        //设置结束时间
        m_nEndTime = m_nStartTime + m_nTime;
    }

    //获取剩余时间
    public uint GetRemainTime()
    {
        if (m_nTime > m_nDeltaTime)
        {
            return (uint)(m_nTime - m_nDeltaTime);
        }

        return 0;
    }

    //通知观察者
    public bool IsNeedNotifyObserver()
    {
        //通用技能冷却和全局冷却，结束时不需要通知界面
        bool bNeedNotify = (m_nType != (uint)CooldownTypes.COOLDOWN_TYPE_GLOBAL && m_nSubType == (uint)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL);
        return bNeedNotify;
    }

    public void Update()
    {
        // Once the remaining time reaches zero it stays there, because nothing below runs again.
        if (GetRemainTime() <= 0)
        {
            return;
        }

        int nCurr = (int)(Time.time * 1000);

        if (m_nEndTime >= m_nStartTime)
        {
            if (nCurr >= m_nEndTime)
            {
                // Clamping the elapsed time to m_nTime makes GetRemainTime return exactly 0
                // instead of going past the end.
                m_nDeltaTime = m_nTime;
            }
            else
            {
                m_nDeltaTime = nCurr - m_nStartTime;
            }
        }
        else
        {
            //是否超溢出
            if ((nCurr < m_nStartTime) && nCurr >= m_nEndTime)
            {
                m_nDeltaTime = m_nTime;
            }
            else
            {
                if (nCurr > m_nStartTime)
                {
                    m_nDeltaTime = nCurr - m_nStartTime;
                }
                else
                {
                    if (m_nEndTime >= nCurr)
                    {
                        m_nDeltaTime = 65535 - m_nStartTime + (m_nEndTime - nCurr);
                    }
                    else
                    {
                        m_nDeltaTime = m_nTime;
                    }
                }
            }
        }
    }

    //类型
    public uint m_nType;
    //子类型
    public uint m_nSubType;
    //类型的枚举
    public uint m_nKey;
    //类型对应的时间
    public int m_nTime;
    //typeID
    public uint m_nId;


    /// <summary>
    /// Elapsed milliseconds, 0 to m_nTime; GetRemainTime subtracts it from m_nTime.
    /// </summary>
    public int m_nDeltaTime;
    public int m_nStartTime;
    public int m_nEndTime;
    /// <summary>
    /// Remaining time as given at creation; GetRemainTime works from m_nDeltaTime instead.
    /// </summary>
    public int m_nRemainTime;
}

/// <summary>
/// Component that owns every cooldown table; its Update must run each frame for cooldowns to
/// expire.
/// </summary>
public class CoolDownMgr : MonoBehaviour
{
    //主类型的处理
    public delegate void t_handler_ptr(CoolDown pCoolDown);
    /// <summary>
    /// The initializer must hold exactly COOLDOWN_TYPE_NUM entries, or the array creation does not
    /// compile.
    /// </summary>
    public t_handler_ptr[] m_handlerType = new t_handler_ptr[(int)CooldownTypes.COOLDOWN_TYPE_NUM] { null, null, null };

    //子类型的SPELL的处理 -1, 技能， - 2. 物品
    public t_handler_ptr[] m_handlerSubTypeSpell = new t_handler_ptr[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL_MAX] { null, null };

    //子类型的CATEGORY处理  -1 技能， -2 物品
    public t_handler_ptr[] m_handlerSubTypeCategory = new t_handler_ptr[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL_MAX] { null, null };


    /// <summary>
    /// Each instance registers its own handlers in its own arrays, so an add reaches only the
    /// manager it is made on.
    /// </summary>
    public CoolDownMgr()
    {
        //注册处理
        m_handlerType[(int)CooldownTypes.COOLDOWN_TYPE_SPELL] += Handler_AddSpell;
        // Adding to a null slot yields a delegate that holds just that handler.
        m_handlerType[(int)CooldownTypes.COOLDOWN_TYPE_CATEGORY] += Handler_AddCategory;
        m_handlerType[(int)CooldownTypes.COOLDOWN_TYPE_GLOBAL] += Handler_AddGlobal;

        m_handlerSubTypeSpell[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL] += Handler_AddSpell_Spell;
        m_handlerSubTypeSpell[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_ITEM] += Handler_AddSpell_Item;

        m_handlerSubTypeCategory[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL] += Handler_AddCategory_Spell;
        m_handlerSubTypeCategory[(int)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_ITEM] += Handler_AddCategory_Item;
    }


    public static CoolDownMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    void Awake()
    {
        // The last CoolDownMgr to awaken becomes the one Instance returns.
        m_Instance = this;
    }


    public void Update()
    {
        //更新全局冷却
        if (m_pGlobalCoolDown != null)
        {
            m_pGlobalCoolDown.Update();

            // The global cooldown is dropped here directly and never passes through the finished
            // map.
            if (m_pGlobalCoolDown.GetRemainTime() == 0)
            {
                m_pGlobalCoolDown = null;
            }
        }

        uint dt = ((uint)Time.deltaTime * 1000);

        //同步数据
        UPDATE_COOL_DOWN_MAP(m_mapSpell, dt, m_mapFinished);
        // All four maps write into one finished map by their own keys, so a spell and an item with
        // the same id end up as a single finished entry.
        UPDATE_COOL_DOWN_MAP(m_mapItem, dt, m_mapFinished);
        UPDATE_COOL_DOWN_MAP(m_mapSpellCategory, dt, m_mapFinished);
        UPDATE_COOL_DOWN_MAP(m_mapItemCategory, dt, m_mapFinished);

        //处理完成的
        DoCoolDownFinish();
    }

    public void AddCoolDownEx(uint nType, uint nSubType, uint nKey, uint nTime, uint nRemainTime, uint nId)
    {
        //类型是否有效
        if (nType < 0 || nType >= (uint)CooldownTypes.COOLDOWN_TYPE_NUM || nSubType < 0 || nSubType >= (uint)COOLDOWN_SPELL_SUBTYPE.COOLDOWN_SPELL_MAX)
        {
            // Out-of-range input is dropped silently, which also keeps the later handler-array
            // indexing in range.
            return;
        }

        //创建冷却
        CoolDown pCoolDown = new CoolDown(nType, nSubType, nKey, nTime, nRemainTime, nId);
        if (pCoolDown == null)
        {
            return;
        }

        //调用处理
        m_handlerType[nType].Invoke(pCoolDown);
    }

    public void AddCoolDown(uint nType, uint nSubType, uint nKey, uint nTime, uint nId)
    {
        // Passing nTime as the remaining time means no backdating: the cooldown starts now.
        AddCoolDownEx(nType, nSubType, nKey, nTime, nTime, nId);
    }

    public void RemoveSpellCoolDown(uint nId)
    {
        if (m_mapSpell.ContainsKey(nId))
        {
            // Marking it fully elapsed lets the next Update move it to the finished map and out of
            // m_mapSpell.
            m_mapSpell[nId].m_nDeltaTime = m_mapSpell[nId].m_nTime;
        }
    }

    public bool GetCoolDownSpell(uint nId, out CoolDown pCoolDown)
    {
        pCoolDown = null;
        CoolDown pCool = null;
        if (m_mapSpell.ContainsKey(nId))
        {
            pCool = m_mapSpell[nId];
            if (pCool.GetRemainTime() > 0)
            {
                pCoolDown = pCool;
            }
        }

        // True on every path; whether a cooldown is active shows only in pCoolDown being non-null.
        return true;
    }


    public void ClearAllCoolDown()
    {
        m_pGlobalCoolDown = null;

        CLEAR_COOL_DOWN_MAP(m_mapSpell);
        CLEAR_COOL_DOWN_MAP(m_mapItem);
        CLEAR_COOL_DOWN_MAP(m_mapSpellCategory);
        CLEAR_COOL_DOWN_MAP(m_mapItemCategory);
        CLEAR_COOL_DOWN_MAP(m_mapFinished);
    }

    private void DoCoolDownFinish()
    {
        if (m_mapFinished.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<uint, CoolDown> param in m_mapFinished)
        {
            if (param.Value.IsNeedNotifyObserver())
            {
            }
        }

        // Finished entries live only until the end of the Update that produced them.
        m_mapFinished.Clear();
    }

    //主类型的处理
    private void Handler_AddGlobal(CoolDown pCoolDown)
    {
        //以时间大的优先
        if (m_pGlobalCoolDown == null || ((m_pGlobalCoolDown != null) && m_pGlobalCoolDown.GetRemainTime() < pCoolDown.m_nTime))
        {
            // A new global cooldown wins only if its full length exceeds what is left of the
            // current one, e.g. 300 left versus a new 500 replaces it, while 500 left versus 500
            // keeps the old one.
            m_pGlobalCoolDown = pCoolDown;
        }
        else
        {
            return;
        }
    }

    private void Handler_AddSpell(CoolDown pCoolDown)
    {
        // The subtype index is in range because AddCoolDownEx checked it before dispatch.
        m_handlerSubTypeSpell[pCoolDown.m_nSubType].Invoke(pCoolDown);
    }

    private void Handler_AddCategory(CoolDown pCoolDown)
    {
        m_handlerSubTypeCategory[pCoolDown.m_nSubType].Invoke(pCoolDown);
    }

    //子类型的OST_SPELL的处理
    private void Handler_AddSpell_Spell(CoolDown pCoolDown)
    {
        ADD_COOL_DOWN_TO_MAP(m_mapSpell, pCoolDown, pCoolDown.m_nId);
    }

    private void Handler_AddSpell_Item(CoolDown pCoolDown)
    {
        ADD_COOL_DOWN_TO_MAP(m_mapItem, pCoolDown, pCoolDown.m_nId);
    }

    //子类型CATEGORY的处理
    private void Handler_AddCategory_Spell(CoolDown pCoolDown)
    {
        // Category maps are keyed by m_nKey, so one category entry covers every id that shares
        // that key.
        ADD_COOL_DOWN_TO_MAP(m_mapSpellCategory, pCoolDown, pCoolDown.m_nKey);
    }

    public void Handler_AddCategory_Item(CoolDown pCoolDown)
    {
        ADD_COOL_DOWN_TO_MAP(m_mapItemCategory, pCoolDown, pCoolDown.m_nKey);
    }

    private void ADD_COOL_DOWN_TO_MAP(Dictionary<uint, CoolDown> theMap, CoolDown pCoolDown, uint nKey)
    {
        if (theMap.ContainsKey(nKey))
        {
            CoolDown pCool = theMap[nKey];
            // Same rule as the global cooldown: an existing entry with 1200 left beats a new 1000
            // and stays.
            if ((pCool.GetRemainTime() < pCoolDown.m_nTime))
            {
                theMap[nKey] = pCoolDown;
            }
        }
        else
        {
            theMap[nKey] = pCoolDown;
        }
    }

    private void CLEAR_COOL_DOWN_MAP(Dictionary<uint, CoolDown> theMap)
    {
        theMap.Clear();
    }

    private void UPDATE_COOL_DOWN_MAP(Dictionary<uint, CoolDown> theMap, uint dt, Dictionary<uint, CoolDown> mapFinished)
    {
        if (theMap.Count == 0)
        {
            return;
        }

        foreach (KeyValuePair<uint, CoolDown> param in theMap)
        {
            // Update must run before the check so the remaining time reflects the current clock.
            param.Value.Update();
            if (param.Value.GetRemainTime() == 0)
            {
                mapFinished[param.Key] = param.Value;
                // Keys are gathered first, since removing from a Dictionary while iterating it
                // with foreach throws InvalidOperationException.
                m_TmpKeys.Add(param.Key);
            }
        }

        if (m_TmpKeys.Count > 0)
        {
            foreach (var key in m_TmpKeys)
            {
                theMap.Remove(key);
            }
            // m_TmpKeys is shared by all four maps, so it must be empty before the next map is
            // scanned.
            m_TmpKeys.Clear();
        }
    }



    //单个冷却环境
    CoolDown m_pGlobalCoolDown;

    // 3种冷却法则的MAP表
    Dictionary<uint, CoolDown> m_mapSpell = new Dictionary<uint, CoolDown>();
    Dictionary<uint, CoolDown> m_mapItem = new Dictionary<uint, CoolDown>();
    Dictionary<uint, CoolDown> m_mapSpellCategory = new Dictionary<uint, CoolDown>();
    Dictionary<uint, CoolDown> m_mapItemCategory = new Dictionary<uint, CoolDown>();
    Dictionary<uint, CoolDown> m_mapFinished = new Dictionary<uint, CoolDown>();

    // 临时key
    List<uint> m_TmpKeys = new List<uint>();

    /// <summary>
    /// Stays null until Awake, so Instance returns null before then.
    /// </summary>
    static public CoolDownMgr m_Instance = null;
}
