namespace Medo.Hr {
    /// <summary>
    /// City in Croatia with its postal code.
    /// </summary>
    public class City {

        public City(string postalCode, string name) {
            this.PostalCode = postalCode;
            this.Name = name;
        }

        /// <summary>
        /// Five-digit postal code.
        /// </summary>
        public string PostalCode { get; private set; }

        /// <summary>
        /// Name of city.
        /// </summary>
        public string Name { get; private set; }

    }
}
