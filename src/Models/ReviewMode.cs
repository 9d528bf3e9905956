namespace WelveFen.Models;

/// <summary>
/// Review flow mode - determines how invoices are processed and sent
/// </summary>
public enum ReviewMode
{
    /// <summary>
    /// Standard review: Submit → SAT → Review → Send
    /// </summary>
    Review = 0,

    /// <summary>
    /// Direct from SAT: Submit → SAT → Auto-send (no confirmation)
    /// </summary>
    Direct = 1,

    /// <summary>
    /// Send immediately: Submit → SAT → Confirmation email (no wait)
    /// </summary>
    Send = 2,

    /// <summary>
    /// Flagged report: Review only unmatched sales invoices by date range for discrepancy detection
    /// </summary>
    Flagged = 3
}
