/*
 * Reads a compiled automaton from a MemoryStream into AutomatData, its list of AutomatState, and
 * each state's Instructions and Transitions. AutomatData creates every state first and only then
 * loads them in order, so a transition can point at any state by index, including one loaded
 * later. Each Instruction keeps its raw byte code together with insopMap, a cache of decoded
 * operands filled while it runs.
 */
using UnityEngine;
using System;
using System.Runtime.CompilerServices;

/// <summary>
/// Decoded operands of one opcode, cached per instruction: the function name, argument count and
/// id, or the pushed token, plus m_stride, the operand bytes to skip on later runs.
/// </summary>
public class InstructionOp
{
    public string m_funcName;
    public Int32 m_argcNum;
    public Int32 m_funcId;
    public Int32 m_stride;
    public AutomatToken m_token;
}

public class Instruction
{
    public Int32 m_nInstructionLength;
    public byte[] m_strData;
    public byte[] m_strInstruction;
    /// <summary>
    /// Filled lazily by AutomatComponent.Execute and keyed by the byte offset just after each
    /// opcode.
    /// </summary>
    public System.Collections.Generic.Dictionary<int, InstructionOp> insopMap = new System.Collections.Generic.Dictionary<int, InstructionOp>();

    /// <summary>
    /// Reads the length, then exactly that many bytes of byte code, then m_strInstruction with the
    /// length ReadString reads itself.
    /// </summary>
    public void Load(System.IO.MemoryStream memorystream)
    {
        AutomatCommon.ReadInt32(memorystream, out m_nInstructionLength);
        AutomatCommon.ReadString(memorystream, out m_strData, m_nInstructionLength);
        AutomatCommon.ReadString(memorystream, out m_strInstruction);
    }
}

public class Transition
{
    public AutomatState m_target;
    public Instruction m_condition;

    public Transition()
    {
        m_condition = new Instruction();
    }

    public void Load(AutomatData file, System.IO.MemoryStream memorystream)
    {
        Int32 targetId;
        AutomatCommon.ReadInt32(memorystream, out targetId);
        // The index works for any state because AutomatData creates all states before loading any
        // of them.
        m_target = file.m_arrayStates[targetId];
        m_condition.Load(memorystream);
    }
}

public class AutomatState
{
    public uint m_nFileID;
    public string m_strName;
    public bool m_bJunctionState;
    public bool m_bDecisionState;
    public Int32 m_nNumInstructions;
    public Int32 m_nNumTransitions;
    public System.Collections.Generic.List<Instruction> m_arrayInstructions;
    public System.Collections.Generic.List<Transition> m_arrayTransitions;

    public AutomatState()
    {
        m_arrayInstructions = new System.Collections.Generic.List<Instruction>();
        m_arrayTransitions = new System.Collections.Generic.List<Transition>();
    }

    public void Load(AutomatData file, System.IO.MemoryStream memorystream)
    {
        m_nFileID = file.FileID;
        byte[] nameByte;
        AutomatCommon.ReadString(memorystream, out nameByte);
        Int32 stateType;
        AutomatCommon.ReadInt32(memorystream, out stateType);
        // Type 1 marks a junction and type 2 a decision state; any other value is a plain state.
        m_bJunctionState = stateType == 1 ? true : false;
        m_bDecisionState = stateType == 2 ? true : false;

        AutomatCommon.ReadInt32(memorystream, out m_nNumInstructions);
        for (int i = 0; i < m_nNumInstructions; ++i)
        {
            Instruction ins = new Instruction();
            ins.Load(memorystream);
            m_arrayInstructions.Add(ins);
        }

        AutomatCommon.ReadInt32(memorystream, out m_nNumTransitions);
        for (int i = 0; i < m_nNumTransitions; ++i)
        {
            Transition t = new Transition();
            t.Load(file, memorystream);
            m_arrayTransitions.Add(t);
        }

        // Trailing NULs are trimmed so that names compare equal to exit or Entry.
        m_strName = System.Text.Encoding.ASCII.GetString(nameByte).TrimEnd('\0');
    }
};

public class AutomatData
{
    uint m_nFileID = 0;

    byte[] m_strFileName;
    Int32 m_nNumStates;
    public System.Collections.Generic.List<AutomatState> m_arrayStates;

    public AutomatData()
    {
        m_arrayStates = new System.Collections.Generic.List<AutomatState>();
    }
    public uint FileID
    {
        get
        {
            return m_nFileID;
        }
    }

    public void Load(System.IO.MemoryStream memorystream, uint fileid)
    {
        m_nFileID = fileid;

        Int32 AUTO_CLEVER, data_size;
        AutomatCommon.ReadInt32(memorystream, out AUTO_CLEVER);
        AutomatCommon.ReadInt32(memorystream, out data_size);

        AutomatCommon.ReadString(memorystream, out m_strFileName);
        AutomatCommon.ReadInt32(memorystream, out m_nNumStates);

        // Two passes: the first creates placeholders so that transitions loaded in the second can
        // refer to any state.
        for (Int32 i = 0; i < m_nNumStates; ++i)
        {
            AutomatState state = new AutomatState();
            m_arrayStates.Add(state);
        }

        for (Int32 i = 0; i < m_nNumStates; ++i)
        {
            m_arrayStates[i].Load(this, memorystream);
        }
    }

    /// <summary>
    /// Returns the first state named Entry, ignoring case, or null if there is none.
    /// </summary>
    public AutomatState GetEntryState()
    {
        string entryStateName = "Entry";

        for (Int32 i = 0; i < m_nNumStates; i++)
        {
            if (String.Compare(entryStateName, m_arrayStates[i].m_strName, true) == 0)
            {
                return m_arrayStates[i];
            }
        }
        return null;
    }
}
