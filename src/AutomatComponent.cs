/*
 * Runs script-driven state machines on a Unity object: m_auAutomatData holds a stack of Automat
 * instances, and only the last one is advanced, on a heartbeat of about half a second rather than
 * every frame. Each beat counts down the ten timers. RunAutomat then enters any pending state,
 * runs its update and picks the next state through CheckTransitions, which evaluates transition
 * conditions. Conditions and state instructions are byte code that Execute decodes, caching
 * decoded operands per instruction, and evaluates on the shared paramStack through HandleOp,
 * HandleCmp and HandleFunc. An automat that reaches a state named exit is removed, so the one
 * beneath it resumes.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class AutomatComponent : MonoBehaviour
{
    /// <summary>
    /// Script id that Update loads on the first beat when bTest is set and nothing is loaded; it is
    /// cleared afterwards, so it loads once. LoadAutomat(uint) also records the id here.
    /// </summary>
    public uint m_nScriptID;
    public bool bTest = false;

    /// <summary>
    /// Set in Awake after the timers exist. While false, beats still reset the counter but run no
    /// automat.
    /// </summary>
    public bool m_bUpdateable = false;
    /// <summary>
    /// Counts the tokens pushed through PushToken while bEnableCount is set; EnableCount and
    /// DisableCount both reset it to 0.
    /// </summary>
    public int nCountNum = 0;
    public bool bEnableCount = false;
    
    public void EnableCount()
    {
        bEnableCount = true;
        nCountNum = 0;
    }

    public void DisableCount()
    {
        bEnableCount = false;
        nCountNum = 0;
    }

    public int CountNum()
    {
        return nCountNum;
    }
    
    /// <summary>
    /// Milliseconds accumulated toward the next beat. It starts from the same random value stored
    /// in m_nHeartBeatStart, so the difference between the two is the real time elapsed.
    /// </summary>
    private int m_nHeartBeatCount = 0;
    private int m_nHeartBeatStart = 0;
    /// <summary>
    /// Stack of loaded automats. Only the last entry runs, and removing it resumes the previous
    /// one.
    /// </summary>
    private List<Automat> m_auAutomatData = new List<Automat>();
    /// <summary>
    /// Evaluation stack shared by all instructions; Execute empties it after each instruction.
    /// </summary>
    private List<AutomatToken> paramStack = new List<AutomatToken>();

    /// <summary>
    /// Number of timer slots. SetupTimer ignores ids at or above it, and IsTimerArrived reports
    /// them as arrived.
    /// </summary>
    private static uint k_timer_count = 10;
    private AutomatTimer[] m_timer = new AutomatTimer[k_timer_count];

    /// <summary>
    /// One call record reused for every function call; HandleFunc clears it first.
    /// </summary>
    private CallFunc _callFunc = new CallFunc();
    /// <summary>
    /// Milliseconds the counter must exceed before a beat runs.
    /// </summary>
    private int m_nHeartBeat = 500;

    public static void Bind_All_Func()
    {

    }
    /// <summary>
    /// Removes automats from the end until one is left when saveFirst is true, or none otherwise.
    /// With nothing loaded it does nothing.
    /// </summary>
    public void UnloadAutomat(bool saveFirst)
    {
        int nSaveCount = 0;
        if (saveFirst)
            nSaveCount = 1;

        while (m_auAutomatData.Count > nSaveCount)
        {
            m_auAutomatData.RemoveAt(m_auAutomatData.Count - 1);
        }
    }

    public void UnloadAutomat()
    {
        UnloadAutomat(false);
    }

    /// <summary>
    /// Script id 0 is ignored. The new automat is appended, so it becomes the one Update runs, and
    /// any automats below it wait until it exits. Example: with [A, B] loaded, LoadAutomat(7, true,
    /// true) leaves [A, new].
    /// </summary>
    public void LoadAutomat(uint nScriptId, bool unload, bool saveFirst)
    {
        if (nScriptId == 0)
            return;

        if (unload)
            UnloadAutomat(saveFirst);

        Automat automatData = new Automat(this);
        automatData.Load(nScriptId);
        m_auAutomatData.Add(automatData);
    }

    /// <summary>
    /// Replaces everything above the first automat with the new one and remembers the id.
    /// </summary>
    public void LoadAutomat(uint nScriptId)
    {
        m_nScriptID = nScriptId;
        LoadAutomat(nScriptId, true, true);
    }

    /// <summary>
    /// Timers must exist before the first beat reads them, so beats stay off until this has run.
    /// </summary>
    public void Awake()
    {
        for (int i = 0; i < m_timer.Length; ++i)
        {
            m_timer[i] = new AutomatTimer();
        }

        m_bUpdateable = true;
    }

    public void ResetEnterLeave()
    {
    }

    // 更新AI的timer
    public void UpdateTimer(int deltaMs)
    {
        // A timer counts down only while it is at 0 or more. Once it reaches 0 or below it is
        // flagged arrived, and after going negative it stops counting. Example: 300 ms with a 390
        // ms step becomes -90 and is arrived.
        for (int i = 0; i < m_timer.Length; ++i)
        {
            if (m_timer[i].m_timer >= 0)
            {
                m_timer[i].m_timer -= deltaMs;
                if (m_timer[i].m_timer <= 0)
                {
                    m_timer[i].m_bArrived = true;
                }
            }
        }
    }

    public void Update()
    {
        // Frame time is truncated to whole milliseconds.
        int ms = (int)(Time.deltaTime * 1000.0f);
        m_nHeartBeatCount += ms;

        if (m_nHeartBeatCount > m_nHeartBeat && m_bUpdateable)
        {
            if (bTest && m_nScriptID != 0 && m_auAutomatData.Count == 0)
            {
                LoadAutomat(m_nScriptID);
                m_nScriptID = 0;
            }
            // Timers get the time since the counter restarted, not the restart offset.
            UpdateTimer(m_nHeartBeatCount - m_nHeartBeatStart);
            // Runs the last automat until it returns 0. A 1 removes it and runs the one beneath in
            // the same beat, a -1 runs whichever automat is now last, and the loop ends when the
            // list is empty.
            while (m_auAutomatData.Count > 0)
            {
                int result = RunAutomat(m_auAutomatData[m_auAutomatData.Count - 1]);
                if (result == 0)
                {
                    break;
                }
                else if (result == -1)
                {
                }
                else if (result == 1)
                {
                    m_auAutomatData.RemoveAt(m_auAutomatData.Count - 1);
                }
            }
        }

        if (m_nHeartBeatCount > m_nHeartBeat)
        {
            ResetEnterLeave();
            // Counter and start are reset to the same random value even when m_bUpdateable is
            // false. Example: start 120 means the next beat fires once the count passes 500; if it
            // reaches 510, the timers get 390.
            m_nHeartBeatCount = m_nHeartBeatStart = AutomatCommon.RandomInt(0, 300);
        }
    }

    /// <summary>
    /// Returns 0 when the automat waits for the next beat, 1 when it is in its exit state and
    /// should be removed, and -1 when running instructions left a different automat last in the
    /// list. A pending state is entered first: the destructor callback of the old state, the
    /// instructions of the new state, then its constructor callback.
    /// </summary>
    public int RunAutomat(Automat automat, int chained = 0)
    {
        if (automat.m_pNextState != null)
        {
            UpdateState(automat.m_pState, AutomatCommon.UpdateMode.STATE_DTOR);
            ExecuteInstructions(automat.m_pNextState);
            automat.m_pState = automat.m_pNextState;
            automat.m_pNextState = null;
            UpdateState(automat.m_pState, AutomatCommon.UpdateMode.STATE_CTOR);
        }
        else
        {

        }

        if (automat != m_auAutomatData[m_auAutomatData.Count - 1])
        {
            return -1;
        }

        // The name match ignores case, so Exit or EXIT also ends the automat.
        if (automat.m_pState != null && String.Compare(automat.m_pState.m_strName, "exit", true) == 0)
        {
            return 1;
        }

        UpdateState(automat.m_pState, AutomatCommon.UpdateMode.STATE_UPDATE);
        // The chosen state is stored as pending and is entered at the start of the next RunAutomat
        // call, either here or on a later beat.
        AutomatState target = automat.m_pNextState = CheckTransitions(automat.m_pState);

        // A transition back to the current state is not followed now. It stays pending, so that
        // state is left and re-entered on the next beat.
        if (target != null && target != automat.m_pState && chained < automat.m_pData.m_arrayStates.Count)
        {
            // A change to a different state is entered within this same call, so a chain of true
            // transitions is followed without waiting for a beat. A chain longer than the states
            // goes round a loop, which goes on from the pending state on the next beat.
            return RunAutomat(automat, chained + 1);
        }

        return 0;
    }

    /// <summary>
    /// Returns 0 for any type.
    /// </summary>
    public float GetTimer(int type)
    {
        return 0.0f;
    }

    public void UpdateState(AutomatState state, AutomatCommon.UpdateMode mode)
    {
        // ********** State (entry/exit) Callback ***********  
    }

    /// <summary>
    /// Runs each instruction of the state in order and returns the value the last one leaves. A
    /// state with no instructions gives an INVALID token.
    /// </summary>
    private AutomatToken ExecuteInstructions(AutomatState state)
    {
        AutomatToken token= new AutomatToken(AutomatToken.Token.INVALID);
        for (int i = 0; i < state.m_nNumInstructions; i++)
        {
            token = Execute(state.m_arrayInstructions[i]);
        }

        return token;
    }

    /// <summary>
    /// A number is true when Convert.ToInt32 rounds it, halves to even, to a nonzero int: 0.4 and
    /// 0.5 give false, 0.6 and 1.5 give true. Integer tokens are true when nonzero. Anything else
    /// leaves the transition untaken.
    /// </summary>
    public AutomatState CheckTransitions(Transition t)
    {
        AutomatToken token = Execute(t.m_condition);
        if (token.IsNumber() && Convert.ToInt32(token.number) != 0)
        {
             return t.m_target;
        }
        else if (token.IsInteger() && token.Integer != 0)
        {
             return t.m_target;
        }

        return null;
    }

    /// <summary>
    /// Resolves a state to the state it should move to, or null to stay. Junction and decision
    /// targets are not returned themselves but resolved through their own transitions; if that
    /// gives null, the search goes on with the next transition.
    /// </summary>
    public AutomatState CheckTransitions(AutomatState state)
    {
        if (state == null) return null;

        if (state.m_bDecisionState)
        {
            // Evaluate all instructions and then all transitions, looking for a match
            AutomatToken tok = ExecuteInstructions(state);
            // The decision is the value of the last instruction cast to int (2.7 becomes 2), or -1
            // when it is INVALID. The state's instructions, including any function calls among
            // them, run again on every check.
            int decision = tok.IsValid() ? (tok.IsNumber() ? (int)tok.number : tok.Integer) : -1;

            for (int i = 0; i < state.m_nNumTransitions; i++)
            {
                Transition t = state.m_arrayTransitions[i];
                AutomatToken condition = Execute(t.m_condition);
                AutomatState target = null;
                // Here each condition is a value, not a test. The first transition whose value
                // equals the decision is taken, and an INVALID condition counts as 0.
                int wantedDecision = condition.IsValid() ? (condition.IsNumber() ? (int)condition.number : condition.Integer) : 0;
                if (decision == wantedDecision)
                {
                    target = t.m_target;

                    if (target.m_bJunctionState || target.m_bDecisionState)
                    {
                        target = CheckTransitions(target);
                    }

                }

                if (target != null) return target;
            }
        }
        else
        {
            // Evaluate transitions until you find one that is true,
            // then actually perform the transition
            for (int i = 0; i < state.m_nNumTransitions; i++)
            {
                AutomatState target = CheckTransitions(state.m_arrayTransitions[i]);
                if (target != null)
                {
                    if (target.m_bJunctionState || target.m_bDecisionState)
                    {
                        target = CheckTransitions(target);
                        if (target != null) return target;
                    }
                    else
                        return target;
                }
            }
        }

        return null;
    }

    /// <summary>
    /// top is the stack's top and below the value beneath it, so MINUS gives top minus below and
    /// DIVIDE gives top over below.
    /// </summary>
    public void HandleOp(int op)
    {
        float top = PopNumber();
        float result = 0;

        // Unary operators pop only one value. OP_NOT rounds first, so 0.4 negates to 1, while
        // OP_AND and OP_OR use Convert.ToBoolean, where any nonzero value, 0.4 included, is true.
        if (op == (int)AutomatCommon.EInstr.OP_UADD)
            result = top;
        else if (op == (int)AutomatCommon.EInstr.OP_USUB)
            result = -top;
        else if (op == (int)AutomatCommon.EInstr.OP_NOT)
            result = (Convert.ToInt32(top) == 0) ? 1 : 0;
        else
        {
            // Binary operators pop a second value. With 7 pushed and then 3, top is 3, so OP_SUB
            // gives 3 - 7 = -4.
            float below = PopNumber();
            switch (op)
            {
                case (int)AutomatCommon.EInstr.OP_ADD:
                    result = top + below;
                    break;
                case (int)AutomatCommon.EInstr.OP_SUB:
                    result = top - below;
                    break;
                case (int)AutomatCommon.EInstr.OP_MUL:
                    result = top * below;
                    break;
                case (int)AutomatCommon.EInstr.OP_DIV:
                    result = top / below;
                    break;
                case (int)AutomatCommon.EInstr.OP_MOD:
                    // Both operands are rounded to int, so a divisor that rounds to 0 throws
                    // DivideByZeroException, whereas OP_DIV on floats gives infinity or NaN.
                    result = Convert.ToInt32(top) % Convert.ToInt32(below);
                    break;
                case (int)AutomatCommon.EInstr.OP_AND:
                    result = (Convert.ToBoolean(top) && Convert.ToBoolean(below)) ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.OP_OR:
                    result = (Convert.ToBoolean(top) || Convert.ToBoolean(below)) ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.OP_BITAND:
                    // Bitwise operators work on the rounded ints and push the result back as a
                    // float.
                    result = Convert.ToInt32(top) & Convert.ToInt32(below);
                    break;
                case (int)AutomatCommon.EInstr.OP_BITOR:
                    result = Convert.ToInt32(top) | Convert.ToInt32(below);
                    break;
                case (int)AutomatCommon.EInstr.OP_BITXOR:
                    result = Convert.ToInt32(top) ^ Convert.ToInt32(below);
                    break;
                // An unknown binary code still consumes two values and pushes 0.
                default:
                    break;
            }
        }

        // Exactly one value is pushed back, replacing the one or two that were popped.
        PushNumber(result);
    }

    /// <summary>
    /// Pops allargc entries into the shared call record and runs it against this component. A PARAM
    /// token names a keyword argument whose value is the token below it, and the pair counts once
    /// toward allargc. Other tokens are positional and are added in pop order, last pushed first.
    /// </summary>
    public void HandleFunc(string funcName, int allargc, int fnIdx)
    {
        _callFunc.Clear();
        _callFunc.funcName = funcName;
        while (allargc != 0)
        {
            allargc--;
            AutomatToken tok = PopToken();
            if (tok.type == AutomatToken.Token.PARAM)
            {
                AutomatToken val = PopToken();
                _callFunc.kwargc_names[_callFunc.kwargc] = tok.str;
                _callFunc.kwargcs.Add(val);
                _callFunc.kwargc++;
            }
            else
            {
                _callFunc.argcs.Add(tok);
                _callFunc.argc++;
            }
        }

        _callFunc.Execute(this);
    }

    /// <summary>
    /// Compares the top value (tok1) against the one below it: with 3 pushed and then 5, CMP_LT
    /// tests 5 &lt; 3 and pushes 0. Only two numbers or two strings are compared; mixed or other
    /// types push 0.
    /// </summary>
    public void HandleCmp(int cmp)
    {
        AutomatToken tok1 = PopToken();
        AutomatToken tok2 = PopToken();
        float result = 0;

        if (tok1.type == AutomatToken.Token.NUMBER && tok2.type == AutomatToken.Token.NUMBER)
        {
            float num1 = tok1.number;
            float num2 = tok2.number;

            switch (cmp)
            {
                case (int)AutomatCommon.EInstr.CMP_EQ:
                    result = num1 == num2 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_NEQ:
                    result = num1 != num2 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_LT:
                    result = num1 < num2 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_LTE:
                    result = num1 <= num2 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_GT:
                    result = num1 > num2 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_GTE:
                    result = num1 >= num2 ? 1 : 0;
                    break;
                default:
                    break;
            }
        }
        else if (tok1.type == AutomatToken.Token.STRING && tok2.type == AutomatToken.Token.STRING)
        {
            // String.Compare without options compares culture-sensitively and case-sensitively.
            int compare = String.Compare(tok1.str, tok2.str);
            switch (cmp)
            {
                case (int)AutomatCommon.EInstr.CMP_EQ:
                    result = compare == 0 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_NEQ:
                    result = compare != 0 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_LT:
                    result = compare < 0 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_LTE:
                    result = compare <= 0 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_GT:
                    result = compare > 0 ? 1 : 0;
                    break;
                case (int)AutomatCommon.EInstr.CMP_GTE:
                    result = compare >= 0 ? 1 : 0;
                    break;
                default:
                    break;
            }
        }

        PushNumber(result);
    }

    public float PopNumber()
    {
        return PopToken().number;
    }

    public void PushToken(AutomatToken tok)
    {
        if (bEnableCount)
            nCountNum = nCountNum + 1;
        paramStack.Add(tok);
    }

    /// <summary>
    /// Popping an empty stack returns a new INVALID token instead of failing, and PopNumber then
    /// returns that token's number.
    /// </summary>
    public AutomatToken PopToken()
    {
        AutomatToken tok = new AutomatToken(AutomatToken.Token.INVALID);

        if (paramStack.Count > 0)
        {
            tok = paramStack[paramStack.Count - 1];
            paramStack.RemoveAt(paramStack.Count - 1);
        }

        return tok;
    }

    /// <summary>
    /// Each Push helper builds, pushes and returns its token, so Execute can keep it in
    /// InstructionOp.m_token and push it again.
    /// </summary>
    public AutomatToken PushString(string val)
    {
        AutomatToken retVal = new AutomatToken(AutomatToken.Token.INVALID);
        retVal.type = AutomatToken.Token.STRING;
        retVal.str = val;
        PushToken(retVal);
        return retVal;
    }

    public AutomatToken PushParam(string val)
    {
        AutomatToken retVal = new AutomatToken(AutomatToken.Token.INVALID);
        retVal.type = AutomatToken.Token.PARAM;
        retVal.str = val;
        PushToken(retVal);
        return retVal;
    }
    public AutomatToken PushNumber(float val)
    {
        AutomatToken retVal = new AutomatToken(AutomatToken.Token.INVALID);
        retVal.type = AutomatToken.Token.NUMBER;
        retVal.number = val;
        PushToken(retVal);
        return retVal;
    }
    /// <summary>
    /// Decodes one byte-coded instruction as 4-byte words, each passed through AutomatCommon.Swap
    /// with the host's endianness. Operands after an opcode are decoded only the first time and
    /// cached in ins.insopMap under the offset just past the opcode, with their byte length as
    /// m_stride; later runs reuse them and skip those bytes. Returns the value left on top, or
    /// INVALID.
    /// </summary>
    AutomatToken Execute(Instruction ins, byte[] valueByte, int length)
    {
        bool sysIsBig = AutomatCommon.IsBigEndian();

        int idx = 0;
        while (idx < valueByte.Length)
        {
            // A word matching no handled opcode is skipped as a single word.
            int tok = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
            idx += 4;
            InstructionOp insop = null;
            ins.insopMap.TryGetValue(idx, out insop);

            if (tok >= (int)AutomatCommon.EInstr.OP_FIRST_OP && tok <= (int)AutomatCommon.EInstr.OP_LAST_OP) // Operators
            {
                HandleOp(tok);
            }
            else if (tok >= (int)AutomatCommon.EInstr.CMP_FIRST_CMP && tok <= (int)AutomatCommon.EInstr.CMP_LAST_CMP) // Comparisons
            {
                HandleCmp(tok);
            }
            else if (tok == (int)AutomatCommon.EInstr.FUNC) // Function call (string)
            {
                // Layout after the opcode: one skipped word, the argument count, the name length,
                // then the name bytes, with a leading underscore dropped. Example: length 8 with
                // an underscore gives a stride of 4+4+4+1+7 = 20.
                if (insop == null)
                {
                    insop = new InstructionOp();
                    Int32 orgstride = idx;
                    idx += 4;
                    insop.m_argcNum = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    Int32 tokenlen = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    if (tokenlen > 0 && valueByte[idx] == '_')
                    {
                        tokenlen -= 1;
                        idx += 1;
                    }
                    byte[] funcNameByte = new byte[tokenlen];
                    System.Array.Copy(valueByte, idx, funcNameByte, 0, tokenlen);
                    insop.m_funcName = System.Text.Encoding.ASCII.GetString(funcNameByte).TrimEnd('\0');
                    idx += tokenlen;
                    insop.m_stride = idx - orgstride;
                    ins.insopMap.Add(orgstride, insop);
                }
                else
                {
                    idx += insop.m_stride;
                }
                HandleFunc(insop.m_funcName, insop.m_argcNum, -1);
            }
            else if (tok == (int)AutomatCommon.EInstr.FAST_FUNC) // Function call (a call index that can be cached)
            {
                // Same layout as FUNC, except that the first word is kept as m_funcId and passed
                // on to HandleFunc.
                if (insop == null)
                {
                    insop = new InstructionOp();
                    Int32 orgstride = idx;
                    insop.m_funcId = BitConverter.ToInt32(valueByte, idx);
                    idx += 4;
                    insop.m_argcNum = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    Int32 tokenlen = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    if (tokenlen > 0 && valueByte[idx] == '_')
                    {
                        tokenlen -= 1;
                        idx += 1;
                    }
                    byte[] funcNameByte = new byte[tokenlen];
                    System.Array.Copy(valueByte, idx, funcNameByte, 0, tokenlen);
                    idx += tokenlen;
                    insop.m_funcName = System.Text.Encoding.ASCII.GetString(funcNameByte).TrimEnd('\0');
                    insop.m_stride = idx - orgstride;
                    ins.insopMap.Add(orgstride, insop);
                }
                else
                {
                    idx += insop.m_stride;
                }
                HandleFunc(insop.m_funcName, insop.m_argcNum, insop.m_funcId);
            }
            else if (tok == (int)AutomatCommon.EInstr.CONSTANT) // Value (float)
            {
                // A constant is one 4-byte float after the opcode; on later runs the cached token
                // is pushed again.
                if (insop != null)
                {
                    PushToken(insop.m_token);
                }
                else
                {
                    insop = new InstructionOp();
                    insop.m_token = PushNumber(AutomatCommon.Swap(BitConverter.ToSingle(valueByte, idx), sysIsBig));
                    insop.m_stride = 4;
                    ins.insopMap.Add(idx, insop);
                }
                idx += insop.m_stride;
            }
            else if (tok == (int)AutomatCommon.EInstr.PARAM) // Param (string)
            {
                // PARAM and STRING carry a length word followed by that many ASCII bytes, with
                // trailing NULs trimmed; the stride covers both.
                if (insop == null)
                {
                    insop = new InstructionOp();
                    ins.insopMap.Add(idx, insop);
                    Int32 tokenlen = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    byte[] paramPerformByte = new byte[tokenlen];
                    System.Array.Copy(valueByte, idx, paramPerformByte, 0, tokenlen);
                    idx += tokenlen;
                    insop.m_token = PushParam(System.Text.Encoding.ASCII.GetString(paramPerformByte).TrimEnd('\0'));
                    insop.m_stride = 4 + tokenlen;
                }
                else
                {
                    PushToken(insop.m_token);
                    idx += insop.m_stride;
                }
            }
            else if (tok == (int)AutomatCommon.EInstr.STRING) // Value (string)
            {
                if (insop == null)
                {
                    insop = new InstructionOp();
                    ins.insopMap.Add(idx, insop);
                    Int32 tokenlen = AutomatCommon.Swap(BitConverter.ToInt32(valueByte, idx), sysIsBig);
                    idx += 4;
                    byte[] tokenByte = new byte[tokenlen];
                    System.Array.Copy(valueByte, idx, tokenByte, 0, tokenlen);                    
                    idx += tokenlen;
                    insop.m_token = PushString(System.Text.Encoding.ASCII.GetString(tokenByte).TrimEnd('\0'));
                    insop.m_stride = 4 + tokenlen;
                }
                else
                {
                    PushToken(insop.m_token);
                    idx += insop.m_stride;
                }
            }


        }

        AutomatToken ret = new AutomatToken(AutomatToken.Token.INVALID);
        if (paramStack.Count > 0)
        {
            ret = PopToken();
        }

        // Clearing here keeps any leftovers of one instruction from reaching the next.
        paramStack.Clear();
        return ret;
    }

    AutomatToken Execute(Instruction ins)
    {
        return Execute(ins, ins.m_strData, ins.m_nInstructionLength);
    }

    /// <summary>
    /// Out-of-range ids read as arrived, so waiting on them never blocks.
    /// </summary>
    public bool IsTimerArrived(uint id)
    {
        bool ret = true;
        if (id < k_timer_count)
        {
            ret = m_timer[id].m_bArrived;
        }

        return ret;
    }

    /// <summary>
    /// Out-of-range ids are ignored. Even 0 ms needs one beat of counting down before
    /// IsTimerArrived reports true.
    /// </summary>
    public void SetupTimer(uint id, int ms)
    {
        if (id < k_timer_count)
        {
            m_timer[id].m_timer = ms;
            m_timer[id].m_bArrived = false;
        }
    }
}
