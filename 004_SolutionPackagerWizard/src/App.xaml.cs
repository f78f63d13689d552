using System;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows;
using PackagerLogic;
using SAPB1.Addon;

namespace SolutionPackagerWizard
{
    /// <summary>
    /// The wizard's start: sets up the log, the saved settings and the string resources, hands
    /// PackageZipper its signature and shows FormWizard on its first page.
    /// </summary>
    public partial class App : Application
    {
        public static FormWizard Wizard;
        /// <summary>
        /// The extraction or packing thread while one runs; closing the wizard suspends and
        /// aborts it.
        /// </summary>
        public static Thread m_workThread;
        /// <summary>
        /// The settings the pages restore on their next run; null when the file cannot be opened,
        /// and then nothing is saved.
        /// </summary>
        public static Configuration m_AppConfig;
        /// <summary>
        /// The desktop client's process, given as the first argument when the client starts the
        /// wizard; its own session on the company is not counted as another user.
        /// </summary>
        public static long m_B1ProcessID;
        public static string m_strPackLocation;
        public static B1_Metadata.B1Resources m_B1Resources = new B1_Metadata.B1Resources();

        private const string LOG_FILE = "SolutionPackagerWizard.log";
        private const string GENERIC_RESOURCES_FILE = "B1Resources.grf";
        private const string SYSTEM_STRINGS_FILE = "B1Resources.ssf";

        private void Application_Startup(object sender, StartupEventArgs e)
        {
            Trace.Listeners.Add(new TextWriterTraceListener(Path.Combine(Path.GetTempPath(), LOG_FILE)));
            Trace.AutoFlush = true;
            Logger.GetLogger().Write("App.Application_Startup", TraceLevel.Info);

            if (e.Args.Length > 0)
            {
                long.TryParse(e.Args[0], out m_B1ProcessID);
            }

            try
            {
                m_AppConfig = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            }
            catch (Exception ex)
            {
                m_AppConfig = null;
                Logger.GetLogger().Write("App.Application_Startup(config):" + ex.Message, TraceLevel.Warning);
            }

            LoadB1Resources();

            PackageZipper.Initialize(Encoding.ASCII.GetBytes("SIGNATURE_PLACEHOLDER"));

            // FormWizard's frame opens on PageIntroduction, page index 0.
            Wizard = new FormWizard();
            MainWindow = Wizard;
            Wizard.Show();
        }

        /// <summary>
        /// Loads the generic string lists, the system strings and the dictionary of the user's
        /// language from the run folder (LRF\*.LRF for the dictionaries). Without them the pages
        /// show raw form IDs and no field categories.
        /// </summary>
        private static void LoadB1Resources()
        {
            string runPath = AppDomain.CurrentDomain.BaseDirectory;
            try
            {
                using (Stream stream = File.OpenRead(Path.Combine(runPath, GENERIC_RESOURCES_FILE)))
                {
                    m_B1Resources.LoadGenericResources(stream);
                }
                using (Stream stream = File.OpenRead(Path.Combine(runPath, SYSTEM_STRINGS_FILE)))
                {
                    m_B1Resources.LoadSystemStrings(stream);
                }
                m_B1Resources.LoadLanguage(CultureInfo.CurrentUICulture);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("App.LoadB1Resources:" + ex.Message, TraceLevel.Warning);
            }
        }

        public static void AddConfig(string key, string value)
        {
            KeyValueConfigurationCollection settings = m_AppConfig.AppSettings.Settings;
            if (settings[key] == null)
            {
                settings.Add(key, value);
            }
            else
            {
                settings[key].Value = value;
            }
            try
            {
                m_AppConfig.Save(ConfigurationSaveMode.Modified);
            }
            catch (Exception ex)
            {
                Logger.GetLogger().Write("App.AddConfig:" + ex.Message, TraceLevel.Warning);
            }
        }

        /// <summary>
        /// Null for a key never saved.
        /// </summary>
        public static string GetConfig(string key)
        {
            KeyValueConfigurationElement setting = m_AppConfig.AppSettings.Settings[key];
            return setting == null ? null : setting.Value;
        }
    }
}
