using System;

/// <summary>
/// The player's display choices, saved with GameSetting.
/// </summary>
[Serializable]
public class PlayerSetting
{
    /// <summary>Hide the effects of other players.</summary>
    public bool m_bHideVFX;
}
