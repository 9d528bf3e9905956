/*
 * Plain data holder for one link: an id, an address string and a description.
 */
namespace WelveFen.Models
{
    public sealed class LinkModel
    {
        public int httplinkid { get; set; }
        public string? httpaddr { get; set; }
        public string? httpdescr { get; set; }
    }
}
