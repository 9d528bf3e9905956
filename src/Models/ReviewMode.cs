namespace WelveFen.Models;

/// <summary>
/// Review mode - determines which stored messages a review window lists
/// </summary>
public enum ReviewMode
{
    /// <summary>
    /// All messages
    /// </summary>
    Review = 0,

    /// <summary>
    /// Messages sent by or to this yard's code, none from or to SYS
    /// </summary>
    Direct = 1,

    /// <summary>
    /// Unread messages to this yard's code, none from or to SYS (the "Inbox (Unread)" button)
    /// </summary>
    Send = 2,

    /// <summary>
    /// Flagged messages
    /// </summary>
    Flagged = 3
}
