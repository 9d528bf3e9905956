/*
 * Plain data holder for one event: an id, a date string and a description.
 */
namespace WelveFen.Models
{
    public sealed class EventModel
    {
        public int eventid { get; set; }

        public string? eventdate { get; set; }

        public string? eventdescr { get; set; }
    }
}
