/*
 * Accumulates scaled time: each Update adds Speed times the step. With Speed 0.5 a step of 0.02
 * adds 0.01, and Speed 0 holds the time still. Time starts at 0 and can be set directly to restart
 * it.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

using FloatList = System.Collections.Generic.List<float>;
using IntList = System.Collections.Generic.List<int>;
using BoolList = System.Collections.Generic.List<bool>;

using FloatDict = System.Collections.Generic.Dictionary<System.String, System.Single>;
using StringList = System.Collections.Generic.List<System.String>;

public class ScriptTimer
{
    public ScriptTimer()
    {
        m_fTime = 0.0f;
        m_fSpeed = 1.0f;
    }

    public void Update(float dt)
    {
        m_fTime += m_fSpeed * dt;
    }

    public float Speed
    {
        get { return m_fSpeed; }
        set { m_fSpeed = value; }
    }

    public float Time
    {
        get { return m_fTime; }
        set { m_fTime = value; }
    }

    private float m_fSpeed;
    private float m_fTime;

    public enum ScriptTimerType
    {
        ST_SINGLE = 0,		//非累计计时器
        ST_TOTAL,			//累计计时器
        ST_END
    };

};
