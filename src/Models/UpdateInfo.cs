/*
 * Data holder for update details: a version, a download URL and release notes, all nullable
 * strings.
 */
namespace WelveFen.Models
{
    public class UpdateInfo
    {
        public string? version { get; set; }
        public string? downloadUrl { get; set; }
        public string? releaseNotes { get; set; }
    }
}
