/*
 * Settings holder with a code, an auth key and a last OID value; the strings default to empty and
 * the number to zero.
 */
namespace WelveFen.Models
{
    public class AppSettingsModel
    {
        public string Code { get; set; } = "";
        public string AuthKey { get; set; } = "";
        public long LastOID { get; set; } = 0;
    }
}
