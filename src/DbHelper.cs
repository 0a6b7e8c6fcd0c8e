/*
 * Lazily created single owner of one SQLite connection, obtained from the platform's IDatabase
 * dependency. On first access it makes sure each table exists. It then offers table queries,
 * settings stored as text under string keys, and insert-or-update for entities by Guid Id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ObsaVik.Dimensions.Interfaces;
using ObsaVik.Dimensions.Data.Objects;
using ObsaVik.Dimensions.Data.Objects.Base;

using SQLite;

using Xamarin.Forms;

namespace ObsaVik.Dimensions
{
	public class DbHelper
	{
		private static DbHelper _instance;
		private SQLiteConnection _db;

		public static DbHelper Instance 
		{
			get 
			{
				if (_instance == null)
				{
					_instance = new DbHelper ();
				}
						
				return _instance; 
			}
		}

		private DbHelper ()
		{
			// sqlite-net's CreateTable creates a table only when it is missing, so repeated
			// startups keep the existing data.
			_db = DependencyService.Get<IDatabase> (DependencyFetchTarget.GlobalInstance).GetConnection ();

			_db.CreateTable<ItemDb> ();
			_db.CreateTable<SettingDb> ();
			_db.CreateTable<RedBrickDb> ();
			_db.CreateTable<RepairLocationDb> ();		
			_db.CreateTable<MiniKitDb> ();
			_db.CreateTable<RescueCharacterDb> ();
			_db.CreateTable<LevelDb> ();
		}

		public IEnumerable<ItemDb> GetItems ()
		{
			// Table<T> returns a deferred query; the database is read only when the result is
			// enumerated.
			return _db.Table<ItemDb>();
		}

		public IEnumerable<RedBrickDb> GetRedBricks ()
		{
			return _db.Table<RedBrickDb>();
		}

		public IEnumerable<RepairLocationDb> GetRepairLocations ()
		{
			return _db.Table<RepairLocationDb>();
		}

		public IEnumerable<MiniKitDb> GetMiniKits ()
		{
			return _db.Table<MiniKitDb>();
		}

		public IEnumerable<RescueCharacterDb> GetRescueCharacters ()
		{
			return _db.Table<RescueCharacterDb>();
		}

		public IEnumerable<LevelDb> GetLevels ()
		{
			return _db.Table<LevelDb>();
		}

		public bool GetSetting (string key, bool defaultValue)
		{
			// Uses the first row with the key. A missing row or text that does not parse, such as
			// "yes", returns defaultValue.
			var o = _db.Table<SettingDb> ().FirstOrDefault (x => x.Key == key);
			if (o == null)
			{
				return defaultValue;
			}

			bool value;
			if (bool.TryParse (o.Value, out value))
			{
				return value;
			}

			return defaultValue;
		}

		public int GetSetting (string key, int defaultValue)
		{
			var o = _db.Table<SettingDb> ().FirstOrDefault (x => x.Key == key);
			if (o == null)
			{
				return defaultValue;
			}

			int value;
			if (int.TryParse (o.Value, out value))
			{
				return value;
			}

			return defaultValue;
		}

		public void Increment (string key)
		{
			// A missing key reads as 0, so the first call stores "1". At int.MaxValue the addition
			// wraps to int.MinValue in the default unchecked context.
			var value = Instance.GetSetting (key, 0);
			Instance.SetSetting (key, value + 1);
		}

		public void SetSetting (string key, int value)
		{
			bool newFlag = false;

			// Updates the row if the key exists and inserts a new one otherwise, so each key keeps
			// a single row.
			var setting = _db.Table<SettingDb> ().FirstOrDefault (x => x.Key == key);
			if (setting == null)
			{
				newFlag = true;
				setting = new SettingDb
				{
					Key = key
				};
			}

			setting.Value = value.ToString ();
			if (newFlag)
			{
				_db.Insert (setting);
			}
			else
			{
				_db.Update (setting);
			}
		}

		public void SetSetting (string key, bool value)
		{
			bool newFlag = false;

			var setting = _db.Table<SettingDb> ().FirstOrDefault (x => x.Key == key);
			if (setting == null)
			{
				newFlag = true;
				setting = new SettingDb
				{
					Key = key
				};
			}

			// Stored as "True" or "False", which bool.TryParse reads back.
			setting.Value = value.ToString ();
			if (newFlag)
			{
				_db.Insert (setting);
			}
			else
			{
				_db.Update (setting);
			}
		}

		public void UpdateOrInsert (BaseDb o)
		{
			// An empty Id marks an object that was never saved, so it is inserted; any other Id is
			// treated as an existing row and updated.
			if (o.Id == Guid.Empty)
			{
				_db.Insert (o);
			}
			else
			{
				_db.Update (o);
			}
		}
	}
}
