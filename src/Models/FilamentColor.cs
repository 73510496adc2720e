/*
 * Plain data holders for a catalogue of filament colours grouped by brand; every name starts empty
 * and every list starts as an empty list, so callers can add entries without null checks.
 */
using System.Collections.Generic;

namespace SpoolStack.Models
{
    public class FilamentColor
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>
        /// Defaults to white when no colour is given.
        /// </summary>
        public string Hex  { get; set; } = "#FFFFFF";
    }

    public class SubTypeEntry
    {
        public string Name { get; set; } = string.Empty;
        public List<FilamentColor> Colors { get; set; } = new();
    }

    public class MaterialEntry
    {
        public string Name { get; set; } = string.Empty;
        public List<SubTypeEntry> SubTypes { get; set; } = new();
    }

    public class BrandEntry
    {
        public string Name { get; set; } = string.Empty;
        /// <summary>Nested structure: Brand → Materials → SubTypes → Colors.</summary>
        public List<MaterialEntry> Materials { get; set; } = new();

    }
}
