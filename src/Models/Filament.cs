/*
 * Holds one spool record with its kind, cost, weight and state, plus two read-only strings built
 * from those values for display.
 */
using System;

namespace SpoolStack.Models
{
    public class Filament
    {
        public int Id { get; set; }
        public string Name { get; set; } = string.Empty;
        public string Material { get; set; } = "PLA";
        public string SubType { get; set; } = "Basic";
        public string Brand { get; set; } = "Bambulab";
        public string ColorHex { get; set; } = "#FFFFFF";
        public double Price { get; set; }
        public double Weight { get; set; } // in grams
        public DateTime DateAdded { get; set; } = DateTime.Now;
        public bool IsFinished { get; set; } = false;

        public string MaterialFull => $"{Material} {SubType} · {Brand}";
        /// <summary>
        /// From 1000 g up it shows kilograms: 1250 gives "1.25kg", 750 gives "750g".
        /// </summary>
        public string WeightDisplay => Weight >= 1000 ? $"{(Weight / 1000.0):G}kg" : $"{Weight:G}g";
    }
}
