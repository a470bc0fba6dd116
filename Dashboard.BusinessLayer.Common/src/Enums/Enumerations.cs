using System;

namespace Dashboard.BusinessLayer.Common.Enums {
    /// <summary>
    /// Common Dashboard Enumerations
    /// </summary>
    public class Enumerations {

        /// <summary>
        /// Earliest date the database accepts; callers compare against or substitute this value.
        /// </summary>
        public static DateTime SQL_MIN_DATE = new DateTime(1800, 1, 1, 1, 0, 0);
    }
}
