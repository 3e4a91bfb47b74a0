/*
 * Holds combat log entries in one shared list. Each entry is dropped once its defender's
 * controller can be found and more than its display delay has passed since its timer. Callers
 * build a CombatLog and pass it to AddCombatLog. Update, called repeatedly, scans the list and
 * removes entries that are ready.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatLog
{
    public int m_attackResult = 0;
    public int m_damage = 0;
    public ObjGUID m_defender;
    public ObjGUID m_attacker;
    public ObjGUID m_attackerReal;
    /// <summary>
    /// Milliseconds on the Time.time clock, compared with the current time in Update; entries with
    /// a zero timer count time from game start.
    /// </summary>
    public uint m_infoshowTimer = 0;
    public uint m_infoshowDelay = 0;
    public uint m_spellId = 0;
    public int m_effectId = 0;
    public long m_finalHP = 0;
    public COMBAT_SHOW_INFO info = new COMBAT_SHOW_INFO();
}

public class CombatLogMgr
{
    public CombatLogMgr()
    {
        m_list = new List<CombatLog>();
    }

    public static CombatLogMgr Instance
    {
        get
        {
            return m_Instance;
        }
    }

    public void Init()
    {
        m_list.Clear();
    }

    public void DeInit()
    {
        if (m_list != null)
            m_list.Clear();
    }

    public void AddCombatLog(CombatLog log)
    {
        if (log == null)
            return;
        m_list.Add(log);
    }

    public void Update()
    {
        for (int i = 0; i < m_list.Count; ++i)
        {
            // An entry whose defender has no controller stays in the list however long its delay
            // has passed.
            LocatableController controler = AppGame.Instance.GetLocatableController(m_list[i].m_defender);
            // The subtraction is unsigned, so a timer later than now wraps to a huge value.
            uint uTimer = (uint)(Time.time * 1000) - m_list[i].m_infoshowTimer;
            if (controler != null && uTimer > m_list[i].m_infoshowDelay)
            {
                m_list.RemoveAt(i);
                // Stepping i back keeps the scan on the element that RemoveAt slid into slot i, so
                // no entry is skipped.
                --i;
            }
        }
    }


    static public CombatLogMgr m_Instance = new CombatLogMgr();

    List<CombatLog> m_list;
}
