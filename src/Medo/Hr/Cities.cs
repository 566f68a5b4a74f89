using System.Collections.Generic;

namespace Medo.Hr {
    /// <summary>
    /// List of cities in Croatia.
    /// </summary>
    public static partial class Cities {
        #region Variables

        private static List<City> _items;
        private static bool _areItemsSorted;

        /// <summary>
        /// Lock object guarding _items and _areItemsSorted so they change together across threads.
        /// </summary>
        private static object SyncRoot = new object();

        #endregion
    }
}
