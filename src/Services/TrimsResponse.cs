/*
 * Shapes for the trims.php JSON that VehicleApiClient.GetTrimsAsync deserializes. TrimsResponse
 * echoes the year, make and base model with a count, and each TrimInfo builds a one-line label
 * from its own fields.
 */
using System.Collections.Generic;

namespace WelveFen.Services
{
    public class TrimsResponse
    {
        public string? year { get; set; }
        public string? make { get; set; }
        public string? base_model { get; set; }
        public List<TrimInfo>? available_trims { get; set; }
        public int count { get; set; }
    }

    public class TrimInfo
    {
        public string? model { get; set; }
        public string? displ { get; set; }
        public string? cylinders { get; set; }
        public string? trany { get; set; }
        public string? drive { get; set; }

        /// <summary>
        /// Puts the model first, then an em dash and the non-blank specs joined by commas. For
        /// example, model "LX", displ "2.4", cylinders "4" and drive "FWD" give "LX — 2.4L, 4 cyl,
        /// FWD". Blank fields are skipped, so a trim with every field blank yields an empty string.
        /// </summary>
        public string DisplayText
        {
            get
            {
                var parts = new List<string>();
                if (!string.IsNullOrWhiteSpace(model))
                    parts.Add(model);

                var specs = new List<string>();
                if (!string.IsNullOrWhiteSpace(displ))
                    specs.Add($"{displ}L");
                if (!string.IsNullOrWhiteSpace(cylinders))
                    specs.Add($"{cylinders} cyl");
                if (!string.IsNullOrWhiteSpace(trany))
                    specs.Add(trany);
                if (!string.IsNullOrWhiteSpace(drive))
                    specs.Add(drive);

                if (specs.Count > 0)
                    parts.Add($"— {string.Join(", ", specs)}");

                return string.Join(" ", parts);
            }
        }

        /// <summary>
        /// Anything that formats a trim as text gets the same label as DisplayText.
        /// </summary>
        public override string ToString() => DisplayText;
    }
}
