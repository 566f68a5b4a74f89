namespace HPptt {
    internal static class AssemblyHelper {

        /// <summary>
        /// Returns Croatian text for any language string starting with "hr" and English text otherwise.
        /// </summary>
        public static string GetTranslated(string english, string croatian, string language) {
            if (language.StartsWith("hr"))
                return croatian;
            return english;
        }

    }
}
