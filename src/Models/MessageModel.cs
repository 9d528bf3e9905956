namespace WelveFen.Models
{
    public class MessageModel
    {
        /// <summary>
        /// oid is long, the same type as AppSettingsModel.LastOID.
        /// </summary>
        public long oid { get; set; }
        public string? msgfrom { get; set; }
        public string? msgto { get; set; }
        public string? msg { get; set; }
        /// <summary>
        /// The date is kept as text, as the server sends it.
        /// </summary>
        public string? dt { get; set; }
        public bool isread { get; set; }
        public bool isflag { get; set; }
    }
}
