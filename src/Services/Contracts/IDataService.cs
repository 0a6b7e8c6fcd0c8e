/*
 * Async data access for packs, abilities, affiliates, red bricks, levels, adventure worlds and
 * pieces, returning the extended Ex models.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;

using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Services.Contracts
{
    public interface IDataService
    {
        #region Pack Methods

        /// <summary>
        /// Filtering uses a predicate, and ordering uses a Comparison delegate of the kind
        /// List&lt;T&gt;.Sort accepts.
        /// </summary>
        Task<List<PackEx>> FindPacks(Func<PackEx, bool> predicate, Comparison<PackEx> sortComparer);
        Task<List<AbilityEx>> FindAbilities(Comparison<AbilityEx> sortComparer);
        Task<int> GetPackCount();
        Task<AffiliateEx> GetAffiliateById(int affiliateId);

        #endregion

        #region RedBrick Methods

        Task<List<RedBrickEx>> FindRedBricks(Comparison<RedBrickEx> sortComparer);

        Task<List<LevelEx>> FindLevels(Comparison<LevelEx> sortComparer);

        Task<List<AdventureWorldEx>> FindAdventureWorlds(Comparison<AdventureWorldEx> sortComparer);

        /// <summary>
        /// Unlike the other finders, this one returns pieces as an IEnumerable rather than a List.
        /// </summary>
        Task<IEnumerable<PieceEx>> FindPieces(Func<PieceEx, bool> predicate, Comparison<PieceEx> sortComparer);

        #endregion
    }
}
