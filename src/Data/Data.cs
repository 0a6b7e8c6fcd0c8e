/*
 * Loads the catalogue from a JSON resource embedded in the assembly, then wires its flat, id-based
 * records into an object graph. Reload replaces Object with a freshly deserialized RootObject and
 * runs PostLoad. PostLoad builds id lookups, turns comma-separated ability id strings into ability
 * lists, sets parent references and back-links, and attaches a per-record data object from
 * DbHelper, or a new empty one. Its stages depend on order: piece abilities before packs, levels
 * before locations, and locations before minikits and rescue characters. Clear instead installs an
 * empty catalogue and links nothing.
 */
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Objects;
using Newtonsoft.Json;

namespace ObsaVik.Dimensions.Data
{
    public class Data
    {
        /// <summary>
        /// Set only by Clear and Reload, and null until one of them has run.
        /// </summary>
        public RootObject Object { get; private set; }

        public void Clear()
        {
            // Every list starts empty and non-null, so code that walks the catalogue sees zero
            // items rather than null.
            Object = new RootObject
            {
                abilities = new System.Collections.Generic.List<Extended.AbilityEx>(),
                affiliates = new System.Collections.Generic.List<Extended.AffiliateEx>(),
                adventure_worlds = new System.Collections.Generic.List<Extended.AdventureWorldEx>(),
                franchises = new System.Collections.Generic.List<Extended.FranchiseEx>(),
                info = new System.Collections.Generic.List<Extended.InfoEx>(),
                levels = new System.Collections.Generic.List<Extended.LevelEx>(),
                locations = new System.Collections.Generic.List<Extended.LocationEx>(),
                minikits = new System.Collections.Generic.List<Extended.MiniKitEx>(),
                packs = new System.Collections.Generic.List<Extended.PackEx>(),
                piece_types = new System.Collections.Generic.List<Extended.PieceTypeEx>(),
                pieces = new System.Collections.Generic.List<Extended.PieceEx>(),
                red_bricks = new System.Collections.Generic.List<Extended.RedBrickEx>(),
                releases = new System.Collections.Generic.List<Extended.ReleaseEx>(),
                repair_locations = new System.Collections.Generic.List<Extended.RepairLocationEx>(),
                rescue_characters = new System.Collections.Generic.List<Extended.RescueCharacterEx>(),
                types = new System.Collections.Generic.List<Extended.TypeEx>(),
                version = new Extended.VersionEx()
            };
        }

        /// <summary>
        /// Replaces the catalogue from the bundled data file, then links it. An exception from
        /// linking is passed on to the caller.
        /// </summary>
        public void Reload()
        {
            // If loading throws, the previous catalogue stays. If PostLoad throws, Object already
            // holds the new, partly linked catalogue.
            Object = LoadDataFromAsset();
            try
            {
                PostLoad();
            }
            catch (System.Exception)
            {
                throw;
            }
        }

        Task<RootObject> LoadDataFromFile()
        {
            return null;
        }

        /// <summary>
        /// Reads the whole embedded JSON text and deserializes it without touching Object, so the
        /// returned graph is unlinked.
        /// </summary>
        public RootObject LoadDataFromAsset()
        {
            var stopwatch = new Stopwatch();
            try
            {
                var assembly = GetType().GetTypeInfo().Assembly;
                string resourceName = "ObsaVik.Dimensions.Assets.data.json";
                // A missing resource makes GetManifestResourceStream return null, and the
                // StreamReader constructor then throws.
                using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                {
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        string json = reader.ReadToEnd();
                        stopwatch.Mark("LoadDataFromAsset - StreamRead");

                        // Json.NET fills only the properties it finds in the JSON, so linked
                        // properties such as Abilities or Pack stay unset until PostLoad.
                        return JsonConvert.DeserializeObject<RootObject>(json);
                    }
                }
            }
            finally
            {
                // Runs on success and on exception, so this mark is reached even when reading or
                // deserializing fails.
                stopwatch.Mark("LoadDataFromAsset - End");
            }
        }

        /// <summary>
        /// Turns a comma-separated id string into the matching instances from abilityHash, in token
        /// order. Null or empty input gives a new empty list, never null. Example: "4,12" yields
        /// [abilityHash[4], abilityHash[12]], and "4,4" yields the same instance twice. int.Parse
        /// accepts surrounding spaces, so "4, 12" also works. An empty token, as in "4,,12", throws
        /// FormatException, and an id with no entry throws KeyNotFoundException.
        /// </summary>
        System.Collections.Generic.List<Extended.AbilityEx> ConvertToAbilities(string ability_ids, System.Collections.Generic.Dictionary<int, Extended.AbilityEx> abilityHash)
        {
            if (string.IsNullOrEmpty(ability_ids))
            {
                return new System.Collections.Generic.List<Extended.AbilityEx>(0);
            }

            var tokenisedAbilities = ability_ids.Split(',');
            var abilities = new System.Collections.Generic.List<Extended.AbilityEx>(tokenisedAbilities.Length);
            foreach (var abilityId in tokenisedAbilities)
            {
                var id = int.Parse(abilityId);
                abilities.Add(abilityHash[id]);
            }

            return abilities;
        }

        /// <summary>
        /// Links the freshly deserialized catalogue in place. A dictionary lookup with an unknown
        /// id throws KeyNotFoundException, which ends linking at that point. Stages that read links
        /// depend on earlier stages having set them.
        /// </summary>
        void PostLoad()
        {
            var stopwatch = new Stopwatch();


            // Caches formatted release text by raw date, so packs that share a release date parse
            // it only once.
            var formattedDateLookup = new System.Collections.Generic.Dictionary<string, string>();

            // Build dictionaries for linking
            var typeDictionary = Object.types.ToDictionary(x => x.id);
            // ToDictionary throws ArgumentException on a duplicate id, so ids must be unique
            // within each list. The values are the same instances held in Object, so links set
            // through a dictionary are visible from the lists.
            var abilityDictionary = Object.abilities.ToDictionary(x => x.id);
            var franchiseDictionary = Object.franchises.ToDictionary(x => x.id);
            var adventureWorldDictionary = Object.adventure_worlds.ToDictionary(x => x.id);
            var levelDictionary = Object.levels.ToDictionary(x => x.id);
            var locationDictionary = Object.locations.ToDictionary(x => x.id);

            // Load data objects
            var itemDataDictionary = DbHelper.Instance.GetItems().ToDictionary(x => x.ItemId);
            // Keyed by each record's own id column; a catalogue record with no match gets a new
            // empty record further down, so every Data is non-null after linking.
            var redBrickDictionary = DbHelper.Instance.GetRedBricks().ToDictionary(x => x.RedBrickId);
            var repairLocationDictionary = DbHelper.Instance.GetRepairLocations().ToDictionary(x => x.RepairLocationId);
            var miniKitDictionary = DbHelper.Instance.GetMiniKits().ToDictionary(x => x.MiniKitId);
            var rescueCharacterDictionary = DbHelper.Instance.GetRescueCharacters().ToDictionary(x => x.RescueCharacterId);
            var levelDataDictionary = DbHelper.Instance.GetLevels().ToDictionary(x => x.LevelId);

            stopwatch.Mark("Data.PostLoad - Dictionaries done");

            // Must run before the pack loop, which walks each piece's three ability lists.
            foreach (var piece in Object.pieces)
            {
                piece.Abilities = ConvertToAbilities(piece.ability_ids, abilityDictionary);
                piece.Abilities_Level_2 = ConvertToAbilities(piece.ability_ids_level_2, abilityDictionary);
                piece.Abilities_Level_3 = ConvertToAbilities(piece.ability_ids_level_3, abilityDictionary);
            }

            stopwatch.Mark("Data.PostLoad - Pieces done");

            foreach (var pack in Object.packs)
            {
                // A pack owns every piece whose item_id equals the pack id, and FindAll scans the
                // whole piece list once per pack.
                pack.Pieces = new System.Collections.Generic.List<Extended.PieceEx>(Object.pieces.FindAll(x => x.item_id == pack.id));
                pack.Abilities = new System.Collections.Generic.List<Extended.AbilityEx>();
                foreach (var piece in pack.Pieces)
                {
                    piece.Pack = pack;
                    // Find returns null when no piece type has this id, so Type is left null
                    // rather than throwing.
                    piece.Type = Object.piece_types.Find(x => x.id == piece.type_id);
                    // Union drops repeats across the three level lists. All entries come from
                    // abilityDictionary, so an ability listed at two levels is one instance and is
                    // visited once per piece.
                    foreach (var ability in piece.Abilities.Union(piece.Abilities_Level_2).Union(piece.Abilities_Level_3))
                    {
                        ability.Pieces.Add(piece);
                        // A pack is added to an ability only for the pack's first piece that has
                        // it, so ability.Packs and pack.Abilities each hold a pairing once.
                        if (pack.Abilities.Exists(x => x.id == ability.id) == false)
                        {
                            pack.Abilities.Add(ability);
                            ability.Packs.Add(pack);
                        }
                    }
                }

                // Throws KeyNotFoundException for an unknown type_id, unlike piece.Type above,
                // which falls back to null.
                pack.Type = typeDictionary[pack.type_id];

                pack.Franchise = franchiseDictionary[pack.franchise_id];
                pack.Franchise.Packs.Add(pack);

                pack.Fullname = pack.name;
                // Removes every occurrence of the type name and keeps the surrounding spaces.
                // Example: "Alpha Pack" with type name "Pack" becomes "Alpha ", while Fullname
                // keeps "Alpha Pack". An empty type name makes Replace throw ArgumentException.
                pack.name = pack.name.Replace(pack.Type.name, "");
                // A release_string present in the data is kept. Otherwise release_date must be
                // eight digits in year, month, day order, or ParseExact throws FormatException.
                // The output follows the current culture's short date pattern, so the text varies
                // with locale.
                if (string.IsNullOrEmpty(pack.release_string))
                {
                    if (formattedDateLookup.ContainsKey(pack.release_date) == false)
                    {
                        formattedDateLookup.Add(pack.release_date, System.DateTime.ParseExact(pack.release_date, "yyyyMMdd", null).ToString("d"));
                    }
                    pack.release_string = formattedDateLookup[pack.release_date];
                }

                // Link extended data
                pack.Data = itemDataDictionary.ContainsKey(pack.id) ? itemDataDictionary[pack.id] : new ItemDb { ItemId = pack.id };
            }

            stopwatch.Mark("Data.PostLoad - Packs done");

            foreach (var redBrick in Object.red_bricks)
            {
                // Sets only the forward link; no list on the adventure world collects red bricks,
                // unlike repair locations below.
                redBrick.AdventureWorld = adventureWorldDictionary[redBrick.adventure_world_id];

                // Link extended data
                redBrick.Data = redBrickDictionary.ContainsKey(redBrick.id) ? redBrickDictionary[redBrick.id] : new RedBrickDb { RedBrickId = redBrick.id };
            }
            stopwatch.Mark("Data.PostLoad - Red bricks done");

            foreach (var level in Object.levels)
            {
                level.Franchise = franchiseDictionary[level.franchise_id];
                // Each call builds a new list, so levels never share an ability list with pieces
                // or worlds.
                level.CompletionAbilities = ConvertToAbilities(level.completion_ability_ids, abilityDictionary);

                // Link extended data
                level.Data = levelDataDictionary.ContainsKey(level.id) ? levelDataDictionary[level.id] : new LevelDb { LevelId = level.id };
            }

            stopwatch.Mark("Data.PostLoad - Levels done");

            foreach (var location in Object.locations)
            {
                // Appends to Level.Locations; the minikit and rescue loops later reach levels
                // through location.Level.
                location.Level = levelDictionary[location.level_id];
                location.Level.Locations.Add(location);
            }

            stopwatch.Mark("Data.PostLoad - Locations done");

            foreach (var miniKit in Object.minikits)
            {
                // locationDictionary holds the instances whose Level was just set, so a minikit
                // can reach its level through Location.Level.
                miniKit.Location = locationDictionary[miniKit.location_id];
                miniKit.Location.MiniKits.Add(miniKit);

                // Link extended data
                miniKit.Data = miniKitDictionary.ContainsKey(miniKit.id) ? miniKitDictionary[miniKit.id] : new MiniKitDb { MiniKitId = miniKit.id };

            }

            stopwatch.Mark("Data.PostLoad - Mini-kits done");
            
            foreach (var rescueCharacter in Object.rescue_characters)
            {
                rescueCharacter.Location = locationDictionary[rescueCharacter.location_id];
                // Needs Location.Level from the location loop. When several rescue characters
                // resolve to one level, the last one in list order is kept.
                rescueCharacter.Location.Level.RescueCharacter = rescueCharacter;
                rescueCharacter.RequiredAbilities = ConvertToAbilities(rescueCharacter.required_ability_ids, abilityDictionary);

                if (rescueCharacter.RequiredAbilities?.Count>1)
                {
                    // The list is this character's own copy, so sorting it affects no other
                    // record. Ordinal comparison orders by code point, so uppercase sorts first:
                    // "Zip" precedes "apple".
                    rescueCharacter.RequiredAbilities.Sort((a, b) => string.CompareOrdinal(a.name, b.name));
                }

                // Link extended data
                rescueCharacter.Data = rescueCharacterDictionary.ContainsKey(rescueCharacter.id) ? rescueCharacterDictionary[rescueCharacter.id] : new RescueCharacterDb { RescueCharacterId = rescueCharacter.id };
            }

            stopwatch.Mark("Data.PostLoad - Rescue characters done");

            foreach (var repairLocation in Object.repair_locations)
            {
                repairLocation.AdventureWorld = adventureWorldDictionary[repairLocation.adventure_world_id];
                // Back-links each repair location into its world's RepairLocations list, in list
                // order.
                repairLocation.AdventureWorld.RepairLocations.Add(repairLocation);

                // Link extended data
                repairLocation.Data = repairLocationDictionary.ContainsKey(repairLocation.id) ? repairLocationDictionary[repairLocation.id] : new RepairLocationDb { RepairLocationId = repairLocation.id };
            }

            stopwatch.Mark("Data.PostLoad - Repair locations done");

            // Red bricks and repair locations already reference these instances, so the name
            // change below is also seen through them.
            foreach (var adventureWorld in Object.adventure_worlds)
            {
                adventureWorld.Fullname = adventureWorld.name;
                adventureWorld.Franchise = franchiseDictionary[adventureWorld.franchise_id];
                // Removes every "Adventure World" occurrence and keeps the surrounding spaces:
                // "Alpha Adventure World" becomes "Alpha ", and Fullname holds the unaltered name.
                adventureWorld.name = adventureWorld.name.Replace("Adventure World", "");
                adventureWorld.CompletionAbilities = ConvertToAbilities(adventureWorld.completion_ability_ids, abilityDictionary);
            }

            stopwatch.Mark("Data.PostLoad - Adventure worlds done");

            stopwatch.Mark("Data.PostLoad - End");
        }
    }
}
