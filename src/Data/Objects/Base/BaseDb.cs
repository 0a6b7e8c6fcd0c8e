using System;
using SQLite;

namespace ObsaVik.Dimensions.Data.Objects.Base
{
    /// <summary>
    /// A saved row. Insert fills an empty Id with a new Guid, so a row that has been saved once
    /// is updated from then on.
    /// </summary>
    public abstract class BaseDb
    {
        [PrimaryKey, AutoIncrement]
        public Guid Id { get; set; }
    }
}
