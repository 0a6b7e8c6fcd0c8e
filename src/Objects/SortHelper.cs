/*
 * Builds Comparison delegates that sort each kind of list by the chosen SortBy. Each option
 * compares one key, and Then breaks ties by trimmed, case-insensitive name. A type falls back to
 * name alone for any option it does not handle. Flag options use First, so flagged items sort
 * ahead. Pieces reuse the pack comparison on each piece's pack.
 */
using System;
using ObsaVik.Dimensions.Data;
using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Objects
{
    /// <summary>
    /// The comparisons behind each list's sort options. Every order falls back to the name, so
    /// items that tie keep a stable, readable order.
    /// </summary>
    public static class SortHelper
    {
        public static Comparison<PackEx> GetComparisonForPack(SortBy sortBy)
        {
            switch (sortBy)
            {
                case SortBy.Number:
                    return (a, b) => Then(a.number.CompareTo(b.number), a.name, b.name);
                case SortBy.Franchise:
                    // string.Compare orders a null name before any text, so packs with no
                    // franchise come first.
                    return (a, b) => Then(ByName(a.Franchise?.name, b.Franchise?.name), a.name, b.name);
                case SortBy.Owned:
                    // A pack with no saved data counts as not owned, because a null State is not
                    // equal to Owned.
                    return (a, b) => Then(First(a.Data?.State == State.Owned, b.Data?.State == State.Owned), a.name, b.name);
                case SortBy.Wishlist:
                    return (a, b) => Then(First(a.Data?.State == State.Wishlist, b.Data?.State == State.Wishlist), a.name, b.name);
                default:
                    return (a, b) => ByName(a.name, b.name);
            }
        }

        public static Comparison<PieceEx> GetComparisonForPiece(SortBy sortBy)
        {
            switch (sortBy)
            {
                case SortBy.PackName:
                    return (a, b) => Then(ByName(a.Pack?.name, b.Pack?.name), a.name, b.name);
                case SortBy.Number:
                case SortBy.Franchise:
                case SortBy.Owned:
                case SortBy.Wishlist:
                    // The pack comparison is built once per requested sort, not on every
                    // comparison call.
                    var packComparison = GetComparisonForPack(sortBy);
                    return (a, b) => Then(packComparison(a.Pack, b.Pack), a.name, b.name);
                default:
                    return (a, b) => ByName(a.name, b.name);
            }
        }

        public static Comparison<AbilityEx> GetComparisonForAbility(SortBy sortBy)
        {
            switch (sortBy)
            {
                case SortBy.Owned:
                    // HasPackIn scans the ability's packs on every comparison, so the cost grows
                    // with pack count times comparisons.
                    return (a, b) => Then(First(a.HasPackIn(State.Owned), b.HasPackIn(State.Owned)), a.name, b.name);
                case SortBy.Wishlist:
                    return (a, b) => Then(First(a.HasPackIn(State.Wishlist), b.HasPackIn(State.Wishlist)), a.name, b.name);
                default:
                    return (a, b) => ByName(a.name, b.name);
            }
        }

        public static Comparison<RedBrickEx> GetComparisonForRedBrick(SortBy sortBy)
        {
            switch (sortBy)
            {
                case SortBy.Franchise:
                    return (a, b) => Then(ByName(a.AdventureWorld?.Franchise?.name, b.AdventureWorld?.Franchise?.name), a.name, b.name);
                case SortBy.Bought:
                    // Bought and Found are separate keys. Under Bought, a brick that is only found
                    // ranks with the unmarked bricks.
                    return (a, b) => Then(First(a.Data?.State == RedBrickState.Bought, b.Data?.State == RedBrickState.Bought), a.name, b.name);
                case SortBy.Found:
                    return (a, b) => Then(First(a.Data?.State == RedBrickState.Found, b.Data?.State == RedBrickState.Found), a.name, b.name);
                default:
                    return (a, b) => ByName(a.name, b.name);
            }
        }

        public static Comparison<LevelEx> GetComparisonForLevel(SortBy sortBy)
        {
            // Franchise is the only key levels have; every other option sorts by name.
            if (sortBy == SortBy.Franchise)
                return (a, b) => Then(ByName(a.Franchise?.name, b.Franchise?.name), a.name, b.name);
            return (a, b) => ByName(a.name, b.name);
        }

        public static Comparison<AdventureWorldEx> GetComparisonForAdventureWorld(SortBy sortBy)
        {
            if (sortBy == SortBy.Franchise)
                return (a, b) => Then(ByName(a.Franchise?.name, b.Franchise?.name), a.name, b.name);
            return (a, b) => ByName(a.name, b.name);
        }

        private static int ByName(string a, string b)
        {
            // Names are trimmed first, so a leading or trailing space does not change the order.
            // Null sorts before any name.
            return string.Compare(a?.Trim(), b?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Items with the flag come first.
        /// </summary>
        private static int First(bool a, bool b)
        {
            // The comparison is reversed: with a true and b false, false.CompareTo(true) is -1, so
            // a sorts first.
            return b.CompareTo(a);
        }

        private static int Then(int result, string nameA, string nameB)
        {
            // A nonzero key result decides the order; only a tie falls through to the names.
            return result != 0 ? result : ByName(nameA, nameB);
        }
    }
}
