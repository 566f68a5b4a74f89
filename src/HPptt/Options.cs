using System.Globalization;

namespace HPptt {
    internal static class Options {

        /// <summary>
        /// Language chosen in Tools > Language; the system's culture name until one is chosen.
        /// </summary>
        public static string LanguageString {
            get { return Medo.Configuration.Registry.Read("HKCU\\Software\\dorrovo\\HPptt", "Language", CultureInfo.CurrentUICulture.Name); }
            set { Medo.Configuration.Registry.Write("HKCU\\Software\\dorrovo\\HPptt", "Language", value); }
        }

    }
}
