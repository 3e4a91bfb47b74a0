/// <summary>
/// KRT_NONE is 0, the value an unset field of this type takes.
/// </summary>
internal enum KeyRewardType
    {
        KRT_NONE = 0,
        KRT_DOWNREWARD = 1
    }
