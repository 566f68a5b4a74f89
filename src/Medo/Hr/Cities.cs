using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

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

        /// <summary>
        /// Returns cities whose postal code equals postalCode or, when postalCode is null, whose
        /// name matches name as a case-insensitive regular expression; sorted by name.
        /// </summary>
        /// <param name="name">Regular expression for city name.</param>
        /// <param name="postalCode">Postal code.</param>
        public static City[] GetCities(string name, string postalCode) {
            lock (SyncRoot) {
                if (_items == null) {
                    _items = LoadItems();
                }
                if (_areItemsSorted == false) {
                    _items.Sort(delegate(City x, City y) { return string.Compare(x.Name, y.Name, StringComparison.CurrentCulture); });
                    _areItemsSorted = true;
                }
            }

            Regex nameRegex = (postalCode == null) ? new Regex(name, RegexOptions.IgnoreCase) : null;
            List<City> cities = new List<City>();
            for (int i = 0; i < _items.Count; i++) {
                if ((postalCode != null) ? (_items[i].PostalCode == postalCode) : nameRegex.IsMatch(_items[i].Name)) {
                    cities.Add(_items[i]);
                }
            }
            return cities.ToArray();
        }

        /// <summary>
        /// Reads the embedded list: one city a line, postal code and name separated by a space.
        /// </summary>
        private static List<City> LoadItems() {
            List<City> items = new List<City>();
            using (StreamReader reader = new StreamReader(typeof(Cities).Assembly.GetManifestResourceStream("Medo.Hr.Cities.txt"), Encoding.UTF8)) {
                string line;
                while ((line = reader.ReadLine()) != null) {
                    int separator = line.IndexOf(' ');
                    if (separator > 0) {
                        items.Add(new City(line.Substring(0, separator), line.Substring(separator + 1)));
                    }
                }
            }
            return items;
        }
    }
}
