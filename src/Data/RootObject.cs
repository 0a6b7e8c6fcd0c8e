/*
 * Top-level shape of the catalogue JSON: one list per record kind plus a version object, each
 * typed as a class from the Extended namespace. Json.NET fills these from the embedded data file
 * by matching property names to JSON keys, and Data.PostLoad then links the list items to each
 * other in place. Data.Clear sets every list to an empty one instead. A key absent from the JSON
 * leaves its property null, and PostLoad walks most of these lists, so those keys need to be
 * present.
 */
using System.Collections.Generic;
using ObsaVik.Dimensions.Data.Extended;
using AbilityEx = ObsaVik.Dimensions.Data.Extended.AbilityEx;
using AdventureWorldEx = ObsaVik.Dimensions.Data.Extended.AdventureWorldEx;
using AffiliateEx = ObsaVik.Dimensions.Data.Extended.AffiliateEx;
using FranchiseEx = ObsaVik.Dimensions.Data.Extended.FranchiseEx;
using InfoEx = ObsaVik.Dimensions.Data.Extended.InfoEx;
using LevelEx = ObsaVik.Dimensions.Data.Extended.LevelEx;
using LocationEx = ObsaVik.Dimensions.Data.Extended.LocationEx;
using MiniKitEx = ObsaVik.Dimensions.Data.Extended.MiniKitEx;
using PackEx = ObsaVik.Dimensions.Data.Extended.PackEx;
using PieceEx = ObsaVik.Dimensions.Data.Extended.PieceEx;
using PieceTypeEx = ObsaVik.Dimensions.Data.Extended.PieceTypeEx;
using RedBrickEx = ObsaVik.Dimensions.Data.Extended.RedBrickEx;
using ReleaseEx = ObsaVik.Dimensions.Data.Extended.ReleaseEx;
using RepairLocationEx = ObsaVik.Dimensions.Data.Extended.RepairLocationEx;
using RescueCharacterEx = ObsaVik.Dimensions.Data.Extended.RescueCharacterEx;
using TypeEx = ObsaVik.Dimensions.Data.Extended.TypeEx;
using VersionEx = ObsaVik.Dimensions.Data.Extended.VersionEx;

namespace ObsaVik.Dimensions.Data
{
    public class RootObject
    {
        public List<AbilityEx> abilities { get; set; }
        public List<AdventureWorldEx> adventure_worlds { get; set; }
        public List<AffiliateEx> affiliates { get; set; }
        public List<FranchiseEx> franchises { get; set; }
        public List<InfoEx> info { get; set; }
        public List<LevelEx> levels { get; set; }
        public List<LocationEx> locations { get; set; }
        public List<MiniKitEx> minikits { get; set; }
        public List<PackEx> packs { get; set; }
        public List<PieceEx> pieces { get; set; }
        public List<PieceTypeEx> piece_types { get; set; }
        public List<RedBrickEx> red_bricks { get; set; }
        public List<ReleaseEx> releases { get; set; }
        public List<RepairLocationEx> repair_locations { get; set; }
        public List<RescueCharacterEx> rescue_characters { get; set; }
        public List<TypeEx> types { get; set; }
        /// <summary>
        /// A single object rather than a list; Clear sets it to a new VersionEx.
        /// </summary>
        public VersionEx version { get; set; }
    }
}
