/*
 * Builds a fixed, in-memory tree of filament choices and exposes it as one alphabetised list. The
 * tree runs from brand to material group to sub-type to named colour with a hex value. It is built
 * once, when the Catalog property is initialised, by calling the private builder methods below.
 * Each builder returns either brand-specific groups or the large generic tree from
 * GetUltraMaterials. Colour palettes come from small factory methods that build a new list on
 * every call, so no two sub-types share a colour list instance.
 */
using System.Collections.Generic;
using System.Linq;

namespace SpoolStack.Models
{
    /// <summary>
    /// Static, so the catalog lives for the life of the process and every caller sees the same one;
    /// no member of this class replaces it after initialisation.
    /// </summary>
    public static class BrandCatalog
    {
        /// <summary>
        /// Built once by the static initialiser, before first use of the class. The entries are
        /// sorted with OrderBy on Name using the default comparer, which follows the current
        /// culture. In typical cultures that puts the lower-case-first eSUN among the E brands, not
        /// after all capitals as an ordinal sort would. The setter is private, but the List itself
        /// is mutable, so any caller that adds, removes or reorders brands changes what every other
        /// caller sees. A new brand only needs an entry here, because its position in this literal
        /// does not affect the final order.
        /// </summary>
        public static List<BrandEntry> Catalog { get; private set; } = new List<BrandEntry>
        {
            new BrandEntry { Name = "3DXTech", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Amolen", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Anycubic", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Atomic Filament", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Bambu Lab", Materials = GetBambuLabMaterials() },
            new BrandEntry { Name = "BASF Forward AM", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "ColorFabb", Materials = GetColorFabbMaterials() },
            new BrandEntry { Name = "Creality", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Devil Design", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Elegoo", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Eryone", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "eSUN", Materials = GeteSUNMaterials() },
            new BrandEntry { Name = "Extrudr", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Fiberlogy", Materials = GetFiberlogyMaterials() },
            new BrandEntry { Name = "Fillamentum", Materials = GetFillamentumMaterials() },
            new BrandEntry { Name = "Flashforge", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "FormFutura", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "GEEETECH", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Hatchbox", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "MatterHackers", Materials = GetMatterHackersMaterials() },
            new BrandEntry { Name = "Overture", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Polymaker", Materials = GetPolymakerMaterials() },
            new BrandEntry { Name = "Priline", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Proto-pasta", Materials = GetProtoPastaMaterials() },
            new BrandEntry { Name = "Prusament", Materials = GetPrusamentMaterials() },
            new BrandEntry { Name = "SainSmart", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Smart Materials 3D", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Spectrum Filaments", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "SUNLU", Materials = GetUltraMaterials() },
            new BrandEntry { Name = "Ultimaker", Materials = GetUltraMaterials() }
        }.OrderBy(b => b.Name).ToList();

        /// <summary>
        /// Bambu Lab's tree has three groups: PLA, PETG, and an Engineering group holding ABS, ASA,
        /// nylon, PC and TPU. Sub-types offered in the full basic range call GetBambuBasicColors,
        /// so they all list the same nine colours, while the special finishes carry only the one to
        /// three colours written inline.
        /// </summary>
        private static List<MaterialEntry> GetBambuLabMaterials()
        {
            // The two translucent entries use an eight-digit hex string while every other colour
            // here uses six, so whatever turns Hex into a displayed colour must handle both
            // lengths. The same hex can also appear under different names: #FDFDFD is both Jade
            // White and Tough White, so Hex alone does not identify a colour.
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA Basic", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "PLA Matte", Colors = GetBambuMatteColors() },
                    new SubTypeEntry { Name = "PLA Silk", Colors = new List<FilamentColor> { new FilamentColor{Name="Gold", Hex="#FFD700"}, new FilamentColor{Name="Silver", Hex="#C0C0C0"}, new FilamentColor{Name="Copper", Hex="#B87333"} } },
                    new SubTypeEntry { Name = "PLA Metal", Colors = new List<FilamentColor> { new FilamentColor{Name="Iron Grey", Hex="#4A4A4A"} } },
                    new SubTypeEntry { Name = "PLA Marble", Colors = new List<FilamentColor> { new FilamentColor{Name="Marble White", Hex="#E0E0E0"} } },
                    new SubTypeEntry { Name = "PLA Galaxy", Colors = new List<FilamentColor> { new FilamentColor{Name="Galaxy Black", Hex="#0C0C0C"} } },
                    new SubTypeEntry { Name = "PLA Sparkle", Colors = new List<FilamentColor> { new FilamentColor{Name="Sparkle Blue", Hex="#1976D2"} } },
                    new SubTypeEntry { Name = "PLA Translucent", Colors = new List<FilamentColor> { new FilamentColor{Name="Transparent Clear", Hex="#A0FFFFFF"} } },
                    new SubTypeEntry { Name = "PLA-CF (Carbon Fiber)", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#212121"} } },
                    new SubTypeEntry { Name = "PLA Tough", Colors = new List<FilamentColor> { new FilamentColor{Name="Tough White", Hex="#FDFDFD"}, new FilamentColor{Name="Tough Black", Hex="#1A1A1B"} } },
                    new SubTypeEntry { Name = "PLA Aero", Colors = new List<FilamentColor> { new FilamentColor{Name="White", Hex="#FFFFFF"} } }
                }},
                new MaterialEntry { Name = "PETG", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PETG Basic", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "PETG High Flow (HF)", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "PETG Translucent", Colors = new List<FilamentColor> { new FilamentColor{Name="Translucent Clear", Hex="#A0FFFFFF"} } },
                    new SubTypeEntry { Name = "PETG-CF (Carbon Fiber)", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#212121"} } }
                }},
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "ABS", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "ASA", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "PAHT-CF (Nylon)", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#1A1A1A"} } },
                    new SubTypeEntry { Name = "PA6-CF", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#1A1A1A"} } },
                    new SubTypeEntry { Name = "PC (Polycarbonate)", Colors = new List<FilamentColor> { new FilamentColor{Name="White", Hex="#FFFFFF"} } },
                    new SubTypeEntry { Name = "TPU 95A", Colors = GetBambuBasicColors() },
                    new SubTypeEntry { Name = "TPU High Flow", Colors = GetBambuBasicColors() }
                }}
            };
        }

        /// <summary>
        /// Bambu's nine-colour palette, used by PLA Basic, PETG Basic, PETG HF, ABS, ASA and both
        /// TPU sub-types. The expression body runs on each call, so each of those sub-types gets
        /// its own list and editing one leaves the others unchanged.
        /// </summary>
        private static List<FilamentColor> GetBambuBasicColors() => new List<FilamentColor> {
            new FilamentColor{Name="Jade White (10100)", Hex="#FDFDFD"},
            new FilamentColor{Name="Black (10101)", Hex="#1A1A1B"},
            new FilamentColor{Name="Red (10200)", Hex="#D32F2F"},
            new FilamentColor{Name="Orange (10300)", Hex="#FF6D00"},
            new FilamentColor{Name="Yellow (10400)", Hex="#FFD600"},
            new FilamentColor{Name="Green (10500)", Hex="#00AE42"},
            new FilamentColor{Name="Blue (10600)", Hex="#1976D2"},
            new FilamentColor{Name="Purple (10700)", Hex="#7B1FA2"},
            new FilamentColor{Name="Grey (10103)", Hex="#757575"}
        };

        /// <summary>
        /// Five-colour palette used only by Bambu's PLA Matte sub-type; it returns a new list on
        /// each call.
        /// </summary>
        private static List<FilamentColor> GetBambuMatteColors() => new List<FilamentColor> {
            new FilamentColor{Name="Ivory White (11100)", Hex="#F4F1EA"},
            new FilamentColor{Name="Charcoal (11101)", Hex="#2C2C2C"},
            new FilamentColor{Name="Scarlet Red (11200)", Hex="#C62828"},
            new FilamentColor{Name="Marine Blue (11600)", Hex="#1E3A5F"},
            new FilamentColor{Name="Grass Green (11500)", Hex="#4B6F44"}
        };

        /// <summary>
        /// eSUN's tree has a PLA group, an Engineering group holding PETG, ABS, ASA and a nylon
        /// carbon-fibre grade, and a Flexible group with two TPU hardnesses. Most sub-types draw on
        /// GetESunStandardColors. The textured and composite PLAs and the carbon-fibre nylon carry
        /// a single inline colour.
        /// </summary>
        private static List<MaterialEntry> GeteSUNMaterials()
        {
            // PETG sits under Engineering here, whereas Bambu Lab and Prusament give PETG its own
            // group, so grouping spools by material name yields different group names per brand.
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA Plus (+)", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "PLA Plus High Speed", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "PLA Matte", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "PLA Silk", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "PLA Marble", Colors = new List<FilamentColor> { new FilamentColor{Name="Marble", Hex="#E0E0E0"} } },
                    new SubTypeEntry { Name = "PLA Wood", Colors = new List<FilamentColor> { new FilamentColor{Name="Wood", Hex="#D2B48C"} } },
                    new SubTypeEntry { Name = "PLA Twinkling", Colors = new List<FilamentColor> { new FilamentColor{Name="Twinkling Black", Hex="#2C2C2C"} } },
                    new SubTypeEntry { Name = "LW-PLA (Lightweight)", Colors = new List<FilamentColor> { new FilamentColor{Name="Natural", Hex="#F5F5DC"} } }
                }},
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PETG", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "ABS Plus (+)", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "ABS Plus High Speed", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "ASA", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "ePA-CF (Nylon Carbon Fiber)", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#1A1A1A"} } }
                }},
                new MaterialEntry { Name = "Flexible", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "TPU 95A", Colors = GetESunStandardColors() },
                    new SubTypeEntry { Name = "TPU 87A", Colors = GetESunStandardColors() }
                }}
            };
        }

        /// <summary>
        /// eSUN's eight-colour palette, used by ten of its sub-types. Its black is #1A1A1A, not the
        /// #1A1A1B in Bambu's palette, so matching colours across brands by exact hex treats the
        /// two as different.
        /// </summary>
        private static List<FilamentColor> GetESunStandardColors() => new List<FilamentColor> {
            new FilamentColor{Name="Cold White", Hex="#FDFDFD"},
            new FilamentColor{Name="Black", Hex="#1A1A1A"},
            new FilamentColor{Name="Fire Red", Hex="#D50000"},
            new FilamentColor{Name="Peak Green", Hex="#00C853"},
            new FilamentColor{Name="Blue", Hex="#1E88E5"},
            new FilamentColor{Name="Yellow", Hex="#FDD835"},
            new FilamentColor{Name="Silver", Hex="#C0C0C0"},
            new FilamentColor{Name="Grey", Hex="#808080"}
        };

        /// <summary>
        /// Prusament's tree mixes brand-specific inline colours, for PLA Standard, both PETG
        /// sub-types, ASA and the PC blends, with the generic twelve-colour GetStandardColors
        /// palette for PLA Matte, PLA Silk and PVB.
        /// </summary>
        private static List<MaterialEntry> GetPrusamentMaterials()
        {
            // Prusa Orange and Jet Black are written out again in each sub-type that offers them,
            // so changing one of their hex values means editing every occurrence.
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA Standard", Colors = new List<FilamentColor> { new FilamentColor{Name="Prusa Orange", Hex="#FF6100"}, new FilamentColor{Name="Galaxy Black", Hex="#0C0C0C"} } },
                    new SubTypeEntry { Name = "PLA Matte", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PLA Silk", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "PETG", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PETG Standard", Colors = new List<FilamentColor> { new FilamentColor{Name="Jet Black", Hex="#1A1A1A"}, new FilamentColor{Name="Signal White", Hex="#FDFDFD"} } },
                    new SubTypeEntry { Name = "PETG Carbon Fiber", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#1A1A1A"} } }
                }},
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "ASA", Colors = new List<FilamentColor> { new FilamentColor{Name="Prusa Orange", Hex="#FF6100"}, new FilamentColor{Name="Jet Black", Hex="#1A1A1A"} } },
                    new SubTypeEntry { Name = "PC Blend (Polycarbonate)", Colors = new List<FilamentColor> { new FilamentColor{Name="Natural", Hex="#FDFDFD"} } },
                    new SubTypeEntry { Name = "PC Blend Carbon Fiber", Colors = new List<FilamentColor> { new FilamentColor{Name="Black", Hex="#1A1A1A"} } },
                    new SubTypeEntry { Name = "PVB", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// Polymaker is grouped by product line rather than by polymer: the material level holds
        /// line names such as PolyLite, and the polymer appears at the sub-type level. Nothing in
        /// the tree enforces what each level means, so code that reads the material name as a
        /// polymer family gets these line names instead. Every sub-type uses the generic palette.
        /// </summary>
        private static List<MaterialEntry> GetPolymakerMaterials()
        {
            // Four lines with thirteen sub-types in all, so this brand contributes 13 × 12 = 156
            // colour entries.
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PolyLite", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PLA Pro", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PETG", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ABS", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ASA", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "PolyTerra", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA Matte (Eco)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PLA Scented", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PLA Marble", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "PolyFlex", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "TPU 95A", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "TPU 90A", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "PolyMax", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA High Strength", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PETG High Strength", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PC High Performance", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// Fiberlogy's tree has PLA, Engineering and Flexible groups, twelve sub-types in all, each
        /// on the generic twelve-colour palette, giving 144 colour entries.
        /// </summary>
        private static List<MaterialEntry> GetFiberlogyMaterials()
        {
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "Easy PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Impact PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Mineral PLA", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PETG", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ABS", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ASA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Nylon PA12", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Nylon PA12-CF", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "CPE HT", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Flexible", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "FiberFlex 40D", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "FiberFlex 30D", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "MattFlex 40D", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// MatterHackers is split into two product series, and PLA, PETG and ABS appear in both. A
        /// sub-type name is therefore unique only within its material group, not within the brand.
        /// </summary>
        private static List<MaterialEntry> GetMatterHackersMaterials()
        {
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "Build Series", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PETG", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ABS", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "TPU", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Pro Series", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PETG", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ABS", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Tough / Nylon", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// Proto-pasta's tree has an HTPLA group and a Specialty group, five sub-types in all, each
        /// on the generic palette.
        /// </summary>
        private static List<MaterialEntry> GetProtoPastaMaterials()
        {
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "HTPLA (High Temp)", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "Matte / Standard", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Metallic / Glitter", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Specialty", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "Composite (Iron/Copper)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Carbon Fiber PLA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Conductive PLA", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// ColorFabb's tree has three groups, two of which hold a single sub-type. Several sub-type
        /// names join alternatives with a slash, so one entry covers the names on both sides of it.
        /// </summary>
        private static List<MaterialEntry> GetColorFabbMaterials()
        {
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA-PHA", SubTypes = new List<SubTypeEntry> { new SubTypeEntry { Name = "Standard", Colors = GetStandardColors() } } },
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "XT / nGen (PETG+)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PA-CF / HT", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Lightweight", SubTypes = new List<SubTypeEntry> { new SubTypeEntry { Name = "LW-PLA / LW-ASA", Colors = GetStandardColors() } } }
            };
        }

        /// <summary>
        /// Fillamentum's tree has two groups and four sub-types, all on the generic palette; TPU
        /// sits under Engineering here rather than in a Flexible group.
        /// </summary>
        private static List<MaterialEntry> GetFillamentumMaterials()
        {
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA Extrafill", SubTypes = new List<SubTypeEntry> { new SubTypeEntry { Name = "Standard / Silk", Colors = GetStandardColors() } } },
                new MaterialEntry { Name = "Engineering", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "CPE (PETG+)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "ABS / ASA", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Flexfill (TPU)", Colors = GetStandardColors() }
                }}
            };
        }

        /// <summary>
        /// Same generic tree as GetUltraMaterials, rebuilt on every call.
        /// </summary>
        private static List<MaterialEntry> GetInlandMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetAtomicMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetFlashForgeMaterials() => GetUltraMaterials();

        /// <summary>
        /// Generic material tree used by every brand without its own builder, which is 21 of the 30
        /// entries in Catalog. Each call builds the whole tree from scratch. That comes to about
        /// 1,750 colour entries per call, created 21 times while the catalog initialises, and the
        /// brands never share any list or entry.
        /// </summary>
        private static List<MaterialEntry> GetUltraMaterials()
        {
            // Thorough list of all "possible things it may be" (Finishes/Tones)
            var finishes = new List<string> { 
                "Matte", "Silk", "Silk+ / Dual-Color Silk", "Transparent / Translucent", "Glossy", "Satin", 
                "Galaxy / Glitter / Sparkle", "Marble", "Rainbow / Multicolor", "Dual-Tone / Dichroic (Co-extrusion)",
                "Triple-Tone / Trichroic", "Fluorescent / Neon", "Color-Changing (Heat or UV activated)",
                "Frosted", "Carbon Fiber Finish", "Rough / Texture (Pebble)", "Metallic (Shine)", "Pastel", "Skin / Flesh Tones"
            };

            // Local function that expands one base polymer into a Standard sub-type followed by
            // one sub-type per finish, in the order of the finishes list. With 19 finishes it
            // returns 20 entries. For "PLA" the names run "PLA Standard", "PLA Matte", "PLA Silk"
            // and so on, through "PLA Skin / Flesh Tones".
            List<SubTypeEntry> GetFinishes(string baseName)
            {
                // Standard is added before the finishes so it is always the first sub-type of
                // these groups, and each entry gets its own GetStandardColors list.
                var list = new List<SubTypeEntry> { new SubTypeEntry { Name = $"{baseName} Standard", Colors = GetStandardColors() } };
                // Select is lazy, but AddRange enumerates it at once, so the returned list is
                // fully built and holds no deferred query over finishes.
                list.AddRange(finishes.Select(f => new SubTypeEntry { Name = $"{baseName} {f}", Colors = GetStandardColors() }));
                return list;
            }

            // Fourteen groups, six of which (PLA, PLA+, ABS, PETG, ASA and PET) are expanded
            // through GetFinishes; the rest list their sub-types by hand. Those six alone give 6 ×
            // 20 = 120 of the 148 sub-types, and at twelve colours each they supply 1,440 of the
            // roughly 1,750 colour entries. The group name and the GetFinishes base differ: the
            // group "PLA+ / Pro" produces sub-types named "PLA+ Matte" and so on.
            return new List<MaterialEntry> {
                new MaterialEntry { Name = "PLA (Polylactic Acid)", SubTypes = GetFinishes("PLA") },
                new MaterialEntry { Name = "PLA+ / Pro", SubTypes = GetFinishes("PLA+") },
                new MaterialEntry { Name = "ABS (Acrylonitrile Butadiene Styrene)", SubTypes = GetFinishes("ABS") },
                new MaterialEntry { Name = "PETG (Polyethylene Terephthalate Glycol)", SubTypes = GetFinishes("PETG") },
                new MaterialEntry { Name = "ASA (Acrylonitrile Styrene Acrylate)", SubTypes = GetFinishes("ASA") },
                new MaterialEntry { Name = "TPU / TPE (Flexible)", SubTypes = new List<SubTypeEntry> { 
                    new SubTypeEntry { Name = "TPU 95A", Colors = GetStandardColors() }, 
                    new SubTypeEntry { Name = "TPU 85A", Colors = GetStandardColors() }, 
                    new SubTypeEntry { Name = "TPU 82A", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "TPE Flexible", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Metallic TPU", Colors = GetStandardColors() }
                } },
                new MaterialEntry { Name = "Nylon (PA - Polyamide)", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PA6 Standard", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PA12 Standard", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Nylon Carbon Fiber", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Nylon Glass Fiber", Colors = GetStandardColors() }
                } },
                new MaterialEntry { Name = "PC (Polycarbonate)", SubTypes = new List<SubTypeEntry> { 
                    new SubTypeEntry { Name = "Standard PC", Colors = GetStandardColors() }, 
                    new SubTypeEntry { Name = "PC-ABS Blend", Colors = GetStandardColors() }, 
                    new SubTypeEntry { Name = "PC-CF (Carbon Fiber)", Colors = GetStandardColors() } 
                } },
                new MaterialEntry { Name = "PET", SubTypes = GetFinishes("PET") },
                new MaterialEntry { Name = "PVA (Water Soluble)", SubTypes = new List<SubTypeEntry> { new SubTypeEntry { Name = "Natural", Colors = new List<FilamentColor> { new FilamentColor{Name="Natural", Hex="#F5F5DC"} } } } },
                new MaterialEntry { Name = "HIPS (High Impact Polystyrene)", SubTypes = new List<SubTypeEntry> { new SubTypeEntry { Name = "Standard", Colors = GetStandardColors() } } },
                new MaterialEntry { Name = "Specialty Fills", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "Wood-fill", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Metal-fill (Copper)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Metal-fill (Bronze)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Metal-fill (Steel)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Carbon Fiber Reinforced", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Glass Fiber Reinforced", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Glow-in-the-dark", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "Marble-fill", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "High Performance", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "PEI (Ultem)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PEEK", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PEKK", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PP (Polypropylene)", Colors = GetStandardColors() },
                    new SubTypeEntry { Name = "PVB", Colors = GetStandardColors() }
                }},
                new MaterialEntry { Name = "Misc", SubTypes = new List<SubTypeEntry> {
                    new SubTypeEntry { Name = "Cleaning Filament", Colors = new List<FilamentColor> { new FilamentColor{Name="Natural", Hex="#F5F5DC"} } }
                }}
            };
        }

        /// <summary>
        /// Generic twelve-colour palette behind every GetFinishes sub-type and most sub-types of
        /// the smaller brands. Several names join alternatives with a slash but keep a single hex,
        /// so Grey, Silver and Steel all map to #808080.
        /// </summary>
        private static List<FilamentColor> GetStandardColors() => new List<FilamentColor>
        {
            new FilamentColor { Name = "Black", Hex = "#1A1A1A" },
            new FilamentColor { Name = "White", Hex = "#FFFFFF" },
            new FilamentColor { Name = "Grey / Silver / Steel", Hex = "#808080" },
            new FilamentColor { Name = "Red", Hex = "#E53935" },
            new FilamentColor { Name = "Blue / Navy", Hex = "#1E88E5" },
            new FilamentColor { Name = "Green / Emerald", Hex = "#43A047" },
            new FilamentColor { Name = "Yellow / Gold", Hex = "#FDD835" },
            new FilamentColor { Name = "Orange / Copper", Hex = "#FB8C00" },
            new FilamentColor { Name = "Purple / Magenta", Hex = "#8E24AA" },
            new FilamentColor { Name = "Pink / Rose", Hex = "#D81B60" },
            new FilamentColor { Name = "Brown / Wood", Hex = "#795548" },
            new FilamentColor { Name = "Teal / Cyan", Hex = "#00838F" }
        };





        /// <summary>
        /// Each of these helpers is a thin alias that returns a freshly built generic tree from
        /// GetUltraMaterials.
        /// </summary>
        private static List<MaterialEntry> GetSunluMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> Get3DExtruderMaterials() => GetUltraMaterials();

        private static List<MaterialEntry> GetExtrudrMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetAnycubicMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetCrealityMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetFormFuturaMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetElegooMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetHatchboxMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetOvertureMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetDevilDesignMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetKingroonMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetGeeetechMaterials() => GetUltraMaterials();
        private static List<MaterialEntry> GetGenericMaterials() => GetUltraMaterials();
    }
}
