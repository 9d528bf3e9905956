namespace WelveFen.Models
{
    public class SendResponse
    {
        public bool ok { get; set; }
        /// <summary>
        /// The server's reason when ok is false.
        /// </summary>
        public string? error { get; set; }
    }
}
