using System.IO;

namespace PackagerLogic.Properties
{
    /// <summary>
    /// The library's resources: Config is the packaging configuration (Config\Config.xml), embedded
    /// in this assembly.
    /// </summary>
    internal static class Resources
    {
        internal static string Config
        {
            get
            {
                using (Stream stream = typeof(Resources).Assembly.GetManifestResourceStream("PackagerLogic.Config.xml"))
                using (StreamReader reader = new StreamReader(stream))
                {
                    return reader.ReadToEnd();
                }
            }
        }
    }
}
