/*
 * Shapes for the vin.php JSON that LookupVinAsync deserializes: a top-level result holding the
 * decoded vehicle, a compatibility match, a variant count and an error string.
 */
namespace WelveFen.Services
{
    // Exact vin.php response shape
    public class VinResult
    {
        public string? vin { get; set; }
        /// <summary>
        /// Both nested objects are nullable, so a reply that carries only an error field still
        /// deserializes.
        /// </summary>
        public VinDecoded? decoded { get; set; }
        public VinCompatibilityMatch? compatibility_match { get; set; }
        public int total_vehicle_variants_found { get; set; }
        public string? error { get; set; }
    }

    public class VinDecoded
    {
        public string? year { get; set; }
        public string? make { get; set; }
        public string? model { get; set; }
        /// <summary>
        /// Unlike VinCompatibilityMatch.displ, this is a nullable number. A quoted value here makes
        /// deserialization throw, and LookupVinAsync then returns null.
        /// </summary>
        public double? engine_liters { get; set; }
        public string? cylinders { get; set; }
        public string? transmission_style { get; set; }
        public string? drive_type { get; set; }
    }

    public class VinCompatibilityMatch
    {
        public string? year { get; set; }
        public string? make { get; set; }
        public string? model { get; set; }
        public string? displ { get; set; }
        public string? cylinders { get; set; }
        public string? trany { get; set; }
        public string? drive { get; set; }
        public string? fuelType { get; set; }
        public string? VClass { get; set; }
    }
}
