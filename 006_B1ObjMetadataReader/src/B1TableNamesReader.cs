/*
 * Finds the installed client executable through the machine-wide uninstall registry entries and
 * reads its table metadata. GetB1Tables asks getB1Location for the executable path and hands it to
 * ResourceLoaderFromB1 to load the resource named METADATA. It then parses that stream with
 * DBMetadataReader. A missing install, a missing executable or an empty table list each become an
 * exception, so a caller either gets at least one table or a throw.
 */
using System;
using System.Collections.Generic;
using Microsoft.Win32;
using System.IO;

namespace B1_ObjMetadataReader
{
    /// <summary>
    /// This is the entry of the class to load tables into. 
    /// Load the tables loaded from B1. 
    /// </summary>
    public class B1TableNamesReader
    {
        private const string WIN_UNINSTALL_REGPATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall";
        /// <summary>
        /// Direct key for the client's uninstall entry. It is tried before falling back to a scan
        /// of every uninstall subkey.
        /// </summary>
        private const string WIN_B1_UNINSTALL_REGPATH = WIN_UNINSTALL_REGPATH + @"\{3B7CBDC4-20D1-4E0F-8E36-ADFED7E767E5}";

        /// <summary>
        /// Read the B1 table from B1 application
        /// </summary>
        /// <returns>Tables in B1</returns>
        public List<DBM_MD_Table> GetB1Tables()
        {
            string strB1Location = getB1Location();
            if (strB1Location == null)
            {
                throw new System.Exception("Failed to location the B1 Application.");
            }

            // The loader needs both the resource name and the access path set before LoadStream is
            // called.
            ResourceLoaderFromB1 loaderFromB1 = new ResourceLoaderFromB1();
            loaderFromB1.m_strResourceName = "METADATA";
            loaderFromB1.m_strB1AccessPath = strB1Location;

            Stream metadataStream = loaderFromB1.LoadStream();
            DBMetadataReader metadataReader = new DBMetadataReader();
            List<DBM_MD_Table> tables = metadataReader.ReadFromStream(metadataStream, true);

            // Both are closed only after parsing, because the parser reads directly from the
            // loaded stream.
            loaderFromB1.Close();
            metadataStream.Close();

            // A null or empty result counts as failure, and the message includes the path that was
            // used.
            if (tables == null || tables.Count <= 0)
            {
                throw new System.Exception("Failed to read table info from B1 '" + strB1Location + "'");
            }

            return tables;
        }

        /// <summary>
        /// Returns the full executable path, or null in three cases: no matching registry entry, no
        /// string InstallLocation value, or no file at the built path.
        /// </summary>
        private string getB1Location()
        {
            RegistryKey b1UninstallKey = null;
            try
            {
                // Any exception while opening the key is swallowed, so it leads to the fallback
                // scan just as a missing key does.
                b1UninstallKey = Registry.LocalMachine.OpenSubKey(WIN_B1_UNINSTALL_REGPATH);
            }
            catch { }
            if (b1UninstallKey == null)
            {
                // first find the B1 folder location from registry
                //      Key: HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{3B7CBDC4-20D1-4E0F-8E36-ADFED7E767E5}\
                //           HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{3B7CBDC4-20D1-4E0F-8E36-ADFED7E767E5}\InstallLocation
                //
                // Unfortunately the above {***} is changed with version and setups.
                //
                // So, we go from the Uninstall folder.
                // Key: HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\   check all sub keys
                //      Key: HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall\{3B7CBDC4-20D1-4E0F-8E36-ADFED7E767E5}\
                //                                                                                                  DisplayName = SAP Business One Client
                //           
                RegistryKey uninstallKey = null;
                try
                {
                    uninstallKey = Registry.LocalMachine.OpenSubKey(WIN_UNINSTALL_REGPATH);
                }
                catch { }

                if (uninstallKey == null)
                {
                    return null;
                }

                // Picks the first subkey whose DisplayName is a string exactly equal,
                // case-sensitively, to the client name in the code. Subkeys that fail to open are
                // skipped.
                foreach (string strSubKeyName in uninstallKey.GetSubKeyNames())
                {
                    RegistryKey subKey = null;
                    try
                    {
                        subKey = uninstallKey.OpenSubKey(strSubKeyName);
                    }
                    catch { }
                    if (subKey == null) { continue;  }

                    object val = null;
                    {
                        object o = subKey.GetValue("DisplayName");
                        val = o;
                    }
                    if (val != null && val is string && ((string)val).Equals("SAP Business One Client"))
                    {
                        // The matched key stays open and is closed near the end of the method;
                        // subkeys that don't match are closed right away.
                        b1UninstallKey = subKey;
                        break;
                    }
                    subKey.Close();
                }

                uninstallKey.Close();
            }

            if (b1UninstallKey == null)
            {
                return null;
            }
            String strB1Path = b1UninstallKey.GetValue("InstallLocation") as string;
            if (strB1Path != null)
            {
                // A backslash is added only when missing, so both "C:\App" and "C:\App\" become
                // "C:\App\" before the executable file name is appended.
                if (!strB1Path.EndsWith("\\"))
                {
                    strB1Path += "\\";
                }
                strB1Path += "SAP Business One.exe";
                // A built path that does not exist gives null, which GetB1Tables reports as a
                // failure to locate the application.
                if (!File.Exists(strB1Path.ToString()))
                {
                    strB1Path = null;
                }
            }
            b1UninstallKey.Close();
            return strB1Path;
        }
    }
}
