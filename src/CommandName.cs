/// <summary>
/// eCount is implicitly 8, the number of commands before it.
/// </summary>
public enum CommandName
{
    /// <summary>
	/// ok.
	/// </summary>
    eOK = 0,

	/// <summary>
	/// take back.
	/// </summary>
    eCancel = 1,

	/// <summary>
	/// to get.
	/// </summary>
    eReceive = 2,

	/// <summary>
	/// busy
	/// </summary>
    eCool = 3,

    eLearn = 4,

    eLevelUp = 5,

    eBuy = 6,

    eAck = 7,
    
    eCount,
}
