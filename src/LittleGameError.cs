/// <summary>
/// Result codes 5000 and 5001. A zero value, or any other value, is undeclared.
/// </summary>
internal enum LittleGameError
    {
        E_LGE_SUCCESS = 5000,
        E_LGE_TIMES_OUT = 5001,
    }
