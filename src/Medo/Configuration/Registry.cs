/*
 * Maps each typed Read and Write onto one private Read or Write that opens a key under
 * HKEY_CURRENT_USER, named by the path without its root. Reads fall back to the caller's default
 * when the key, the value or the expected type is absent. Writes create the key as needed.
 */
using Microsoft.Win32;

namespace Medo.Configuration {
    /// <summary>
    /// Reads and writes values under the current user's registry ("HKCU\..." paths).
    /// </summary>
    public static class Registry {

        /// <summary>
        /// A value stored as another type, such as a string, yields defaultValue and is not
        /// converted.
        /// </summary>
        public static int Read(string path, string name, int defaultValue) {
            object value = Read(path, name);
            if (value is int)
                return (int)value;
            return defaultValue;
        }

        public static string Read(string path, string name, string defaultValue) {
            string value = Read(path, name) as string;
            if (value != null)
                return value;
            return defaultValue;
        }

        public static void Write(string path, string name, int value) {
            Write(path, name, (object)value);
        }

        public static void Write(string path, string name, string value) {
            Write(path, name, (object)value);
        }


        /// <summary>
        /// OpenSubKey returns null for a missing key, and GetValue returns null for a missing name.
        /// </summary>
        private static object Read(string path, string name) {
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(GetSubKeyName(path))) {
                if (key == null)
                    return null;
                return key.GetValue(name);
            }
        }

        private static void Write(string path, string name, object value) {
            using (RegistryKey key = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(GetSubKeyName(path))) {
                key.SetValue(name, value);
            }
        }

        /// <summary>
        /// Drops the "HKCU\" root from path, leaving the key under the current user.
        /// </summary>
        private static string GetSubKeyName(string path) {
            // For example, "HKCU\\Software\\dorrovo\\HPptt" has its first backslash at index 4,
            // giving "Software\\dorrovo\\HPptt". A path with no backslash is returned whole.
            return path.Substring(path.IndexOf('\\') + 1);
        }

    }
}
