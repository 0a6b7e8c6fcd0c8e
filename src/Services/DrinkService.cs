/*
 * Picks thank-you text from a fixed table, using the drink count held in the drinks-bought
 * setting. The static constructor builds the table once, in ascending order of NumberOfDrinks, and
 * FindData relies on that order to choose a tier.
 */
using ObsaVik.Dimensions.Services.Contracts;

namespace ObsaVik.Dimensions.Services
{
    public class DrinkService : IDrinkService
    {
        public class Data
        {
            public int NumberOfDrinks { get; set; }
            public string Header { get; set; }
            public string Body { get; set; }

            public Data(int numberOfDrinks, string header, string body)
            {
                NumberOfDrinks = numberOfDrinks;
                Header = header;
                Body = body;
            }
        }
        private static readonly System.Collections.Generic.List<Data> _drinks;
        static DrinkService()
        {
            var l = new System.Collections.Generic.List<Data>();
            l.Add(new Data(0, "No drinks bought", "Thank you for using our app"));
            l.Add(new Data(1, "You bought us a drink!", "Thank you for your support!"));
            l.Add(new Data(2, "Thank you", "We appreciate your appreciation."));
            l.Add(new Data(4, "Thank you!!", "We appreciate the appreciation."));
            l.Add(new Data(6, "More than five?!?", "You have no idea what this means."));
            l.Add(new Data(10, "*thouched*", "This means ... a lot."));
            l.Add(new Data(15, "...", "We're speechless ... thank you."));
            _drinks = l;
        }

        /// <summary>
        /// Returns the last entry whose threshold is at most numberOfDrinks and stops at the first
        /// larger one. For 5 it passes 1, 2 and 4, breaks at 6 and returns the 4 entry. Any count
        /// below 1, including a negative one, keeps the 0 entry.
        /// </summary>
        private Data FindData(int numberOfDrinks)
        {
            var result = _drinks[0];

            for(int i=1; i< _drinks.Count; i++)
            {
                if(numberOfDrinks < _drinks[i].NumberOfDrinks)
                {
                    break;
                }
                result = _drinks[i];
            }

            return result;
        }

        public string GetDrinksBoughtTextLine1()
        {
            return FindData(DbHelper.Instance.GetSetting(Const.SETTING_DRINKS_BOUGHT, 0))?.Header;
        }

        public string GetDrinksBoughtTextLine2()
        {
            int drinksBought = DbHelper.Instance.GetSetting(Const.SETTING_DRINKS_BOUGHT, 0);
            Data data = FindData(drinksBought);
            // The text shows the raw count, not the tier threshold. For example, 3 drinks yields
            // "3 drinks. We appreciate your appreciation."
            if (drinksBought == 0)
            {
                return data.Body;
            }
            else if(drinksBought == 1)
            {
                return $"{drinksBought} drink. {data.Body}";
            }
            else
            {
                return $"{drinksBought} drinks. {data.Body}";
            }
        }
    }
}
