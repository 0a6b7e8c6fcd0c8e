/*
 * Lazily builds and reloads one Data.Data object, then hands its lists to callers, filtered and
 * sorted as requested. GetData moves _state from None to Initializing while Reload runs, then to
 * Initialized, or to Error if Reload throws. After an error, the next call clears the data and
 * retries. Every public query awaits GetData first, and ClearData resets the state so the next
 * query loads a fresh object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using ObsaVik.Dimensions.Services.Contracts;
using ObsaVik.Dimensions.Data.Extended;

namespace ObsaVik.Dimensions.Services
{
    public class DataService : IDataService
    {
        private Data.Data _data;
        private enum State
        {
            None,
            Initializing,
            Initialized,
            Error,
        }
        private State _state;

        static DateTime _lastUpdateChecked = DateTime.MinValue;

        public DataService()
        {
            // The task is not awaited. GetData reaches no await on a first load, so Reload runs
            // synchronously inside the constructor, and any exception it throws stays in the
            // discarded task with _state left at Error.
            GetData();
        }

        private async Task<Data.Data> GetData()
        {
            //We will wait until the initialization is done before delivering the data
            if (_state != State.Initialized)
            {
                if (_state == State.Error)
                {
                    ClearData();
                }

                // _data is assigned before Reload, so a non-null value here while not Initialized
                // means a load is in progress. The caller then polls every 100 ms until the state
                // leaves Initializing and returns that same object.
                if (_data != null)
                {
                    while (_state == State.Initializing)
                    {
                        await Task.Delay(100);
                    }
                    return _data;
                }

                _state = State.Initializing;

                _data = new Data.Data();

                try
                {
                    _data.Reload();
                }
                catch
                {
                    _state = State.Error;
                    throw;
                }

                _state = State.Initialized;
            }

            return _data;
        }

        public async Task<List<PackEx>> FindPacks(Func<PackEx, bool> predicate, Comparison<PackEx> sortComparer)
        {
            var list = (await GetData()).Object.packs.Where(predicate).ToList();
            list.Sort(sortComparer);
            return list;
        }

        public async Task<List<AbilityEx>> FindAbilities(Comparison<AbilityEx> sortComparer)
        {
            // FindPacks and FindPieces sort a new filtered copy. This method and the three like it
            // below instead sort the cached list in place and return it, so the new order stays
            // for every later caller.
            var list = (await GetData()).Object.abilities;
            list.Sort(sortComparer);
            return list;
        }

        public async Task<int> GetPackCount()
        {
            return (await GetData()).Object.packs.Count;
        }

        public async Task<AffiliateEx> GetAffiliateById(int affiliateId)
        {
            // List.Find returns null when no affiliate has this type_id.
            return (await GetData()).Object.affiliates.Find(x => x.type_id == affiliateId);
        }

        public async Task<List<RedBrickEx>> FindRedBricks(Comparison<RedBrickEx> sortComparer)
        {
            var list = (await GetData()).Object.red_bricks;
            list.Sort(sortComparer);
            return list;
        }

        public async Task<List<LevelEx>> FindLevels(Comparison<LevelEx> sortComparer)
        {
            var list = (await GetData()).Object.levels;
            list.Sort(sortComparer);
            return list;
        }

        public async Task<List<AdventureWorldEx>> FindAdventureWorlds(Comparison<AdventureWorldEx> sortComparer)
        {
            var list = (await GetData()).Object.adventure_worlds;
            list.Sort(sortComparer);
            return list;
        }

        public async Task<IEnumerable<PieceEx>> FindPieces(Func<PieceEx, bool> predicate, Comparison<PieceEx> sortComparer)
        {
            var list = (await GetData()).Object.pieces.Where(predicate).ToList();
            list.Sort(sortComparer);
            return list;
        }

        public void ClearData()
        {
            _state = State.None;
            _data = null;
        }
    }
}
