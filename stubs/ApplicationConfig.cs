// Stand-in for the shared base application framework's configuration reader.
using System.Configuration;

namespace Serif.Interop.Persona.Application
{
    /// <summary>
    /// Reads the program's configuration file (appSettings).
    /// </summary>
    public class ApplicationConfig
    {
        /// <summary>
        /// Gives the value that appSettings holds for the key, else defaultValue.
        /// </summary>
        public string GetString(string key, string defaultValue)
        {
            return ConfigurationManager.AppSettings[key] ?? defaultValue;
        }
    }
}
