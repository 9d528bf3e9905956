/*
 * One member's row as stored: code, name, city and state, all nullable.
 */
namespace WelveFen.Models
{
    public class MemberModel
    {
        public string? code { get; set; }
        public string? name { get; set; }
        public string? city { get; set; }
        public string? state { get; set; }
    }
}
