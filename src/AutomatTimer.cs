/*
 * Holds an integer timer value and an arrived flag, which start at 0 and false.
 */
using System;

using UShortDict = System.Collections.Generic.Dictionary<System.UInt16, System.UInt16>;
using StringDict = System.Collections.Generic.Dictionary<System.String, System.String>;
using System.Timers;

public class AutomatTimer
{
    public AutomatTimer()
    {
        m_timer = 0;
        m_bArrived = false;
    }

    public int m_timer;
    public bool m_bArrived;
};
