/*
 * A tagged value for the script runtime: a Token kind plus separate float, string and int slots
 * that exist side by side. No accessor checks that it matches the kind. As a struct it is copied
 * on assignment, so changing a token fetched from a list leaves the list entry unchanged.
 */
using UnityEngine;

public struct AutomatToken
{
    public enum Token
    {
        OPERATOR = 0,
        COMPARATOR,
        FUNCTION,
        NUMBER,
        STRING,
        PARAM,
        PTR,		
        CHANGE_ANSWER, // 状态转移，返回下标
        INVALID,
        INTEGER
    }

    /// <summary>
    /// default(AutomatToken) skips this constructor and zero-fills, which gives type OPERATOR
    /// rather than INVALID.
    /// </summary>
    public AutomatToken(Token t = Token.INVALID)
    {
        type = t;
        numValue = 0.0f;
        strValue = null;
        integer = 0;
    }

    public bool IsNumber()
    {
        return type == Token.NUMBER;
    }

    public bool IsString()
    {
        return type == Token.STRING;
    }

    public bool IsPTR()
    {
        return type == Token.PTR;
    }

    public bool IsInteger()
    {
        return type == Token.INTEGER;
    }

    public bool IsValid()
    {
        return type != Token.INVALID;
    }


    public float number
    {
        get
        {
            return numValue;
        }
        set
        {
            numValue = value;
        }
    }
    public string str
    {
        get
        {
            return strValue;
        }
        set
        {
            strValue = value;
        }
    }
    public int Integer
    {
        get
        {
            return integer;
        }
        set
        {
            integer = value;
        }
    }
    public Token type;

    private float numValue;
    private string strValue;
    private int integer;
};
