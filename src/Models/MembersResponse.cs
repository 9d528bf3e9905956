/*
 * Data holder for a member list reply: a q string, a count and a nullable list of MemberModel
 * entries.
 */
using System.Collections.Generic;

namespace WelveFen.Models
{
    public class MembersResponse
    {
        public string? q { get; set; }
        public int count { get; set; }
        public List<MemberModel>? members { get; set; }
    }
}
