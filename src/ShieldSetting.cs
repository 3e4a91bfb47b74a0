/// <summary>
/// Each setting is its own bit (1, 2, 4, 8), so settings can be combined.
/// </summary>
public enum ShieldSetting
{
	SST_NOGANG = 1,
	SST_NOSTRAINGER,
	SST_NOFRIEND = 4,
	SST_NOSFX = 8
}
