/*
 * Checks how Filament formats its weight and that the static BrandCatalog is ordered and nested so
 * that no entry shares a list with another.
 */
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using SpoolStack.Models;
using Xunit;

namespace SpoolStack.Tests
{
    public class ModelTests
    {
        [Fact]
        public void WeightDisplayShowsKilogramsFromOneThousandGrams()
        {
            CultureInfo previous = CultureInfo.CurrentCulture;
            // en-US fixes the decimal separator as "."; the finally block restores the previous
            // culture so other tests are unaffected.
            CultureInfo.CurrentCulture = new CultureInfo("en-US");
            try
            {
                // 1250 grams shows as "1.25kg", while 750, under 1000, stays in grams.
                Assert.Equal("1.25kg", new Filament { Weight = 1250 }.WeightDisplay);
                Assert.Equal("750g", new Filament { Weight = 750 }.WeightDisplay);
            }
            finally
            {
                CultureInfo.CurrentCulture = previous;
            }
        }

        [Fact]
        public void CatalogIsSortedAsTheModalListsIt()
        {
            var names = BrandCatalog.Catalog.Select(b => b.Name).ToList();

            Assert.Equal("3DXTech", names[0]);
            // eSUN falling between Eryone and Extrudr means the sort ignores case; an ordinal sort
            // would put lowercase names after every uppercase one.
            int esun = names.IndexOf("eSUN");
            Assert.Equal("Eryone", names[esun - 1]);
            Assert.Equal("Extrudr", names[esun + 1]);
        }

        [Fact]
        public void CatalogResolvesBrandMaterialSubTypeToColoursWithNoSharedLists()
        {
            var colours = BrandCatalog.Catalog.First(b => b.Name == "Bambu Lab")
                .Materials.First(m => m.Name == "PLA")
                .SubTypes.First(s => s.Name == "PLA Basic").Colors;

            Assert.Equal(9, colours.Count);
            Assert.Equal("Jade White (10100)", colours[0].Name);

            var lists = new List<object>();
            foreach (BrandEntry brand in BrandCatalog.Catalog)
            {
                lists.Add(brand.Materials);
                foreach (MaterialEntry material in brand.Materials)
                {
                    lists.Add(material.SubTypes);
                    lists.AddRange(material.SubTypes.Select(s => s.Colors));
                }
            }
            // Counting distinct references shows no list object is reused, so changing one entry's
            // list cannot alter another's.
            Assert.Equal(lists.Count, lists.Distinct(ReferenceEqualityComparer.Instance).Count());
        }
    }
}
