using System.Collections.Generic;

namespace WelveFen.Models
{
    public class MessageResponse
    {
        public string? user { get; set; }
        /// <summary>
        /// since and max_oid are long, the same type as AppSettingsModel.LastOID.
        /// </summary>
        public long since { get; set; }
        public long max_oid { get; set; }
        
        /// <summary>
        /// Number of messages in this response
        /// </summary>
        public int count { get; set; }

        /// <summary>
        /// This is null when the key is absent. Nothing checks count against the list length.
        /// </summary>
        public List<MessageModel>? messages { get; set; }
    }
}
