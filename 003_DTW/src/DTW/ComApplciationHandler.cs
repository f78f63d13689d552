/*
 * Creates, checks, restarts, removes and sizes a COM+ application named by m_AppName in the
 * catalog of the local machine, which hosts the component whose class ID is m_ComponetClsID. Every
 * method works on RootCatalog and apps, which the private constructor connects and populates once
 * behind the singleton Instance. If that setup fails, apps stays null, so the methods return false
 * or -1 without touching the catalog. The catalog's ConcurrentApps value is the pool size plus
 * one. Restart and delete can also reconnect or drop the company object held in ModMain.vCmp.
 */
using SAPbobsCOM;
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using COMAdmin;
using ADODB;
using System.Data.SqlClient;
using DTW;


namespace DTW
{
    class ComApplciationHandler
    {
        const string m_AppName = "B1";
        const string m_AppDesc = "Import Component for DTW";
        const string m_ComponetClsID = "{632F4591-AA62-4219-8FB6-22BCF5F60090}";
        COMAdmin.ICOMAdminCatalog RootCatalog;
        COMAdmin.ICatalogCollection apps;

        private static ComApplciationHandler m_instance;

        public static ComApplciationHandler Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ComApplciationHandler();
                }
                return m_instance;
            }
        }

        /// <summary>
        /// Default pool size, used by Com_Install until PoolSize or GetCurrentPoolSize changes it.
        /// </summary>
        int m_poolsize=4;

        /// <summary>
        /// Errors are reported through ClassExtension.ErrorDealing rather than thrown, so callers
        /// can still obtain the instance. In that case apps is left null.
        /// </summary>
        private ComApplciationHandler()
        {
            try
            {
                RootCatalog = new COMAdmin.COMAdminCatalog(); // the catalog coclass F618C514-DFB8-11D1-A2CF-00805FC79235
                RootCatalog.Connect("127.0.0.1");
                apps = (COMAdminCatalogCollection)RootCatalog.GetCollection("Applications");
                // Populate loads the current list of applications, so later lookups by name see
                // what existed when the instance was built.
                apps.Populate();
                
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
        }

        public int PoolSize
        {
            get
            {
                return m_poolsize;
            }
            set
            {
                m_poolsize = value;
            }
        }

        /// <summary>
        /// ICOMAdminCatalog2.ShutdownApplication
        /// </summary>
        public bool Com_Restart(bool bReConnect = false)
        {
            try
            {
                if (apps == null) return (false);
                COMAdmin.ICatalogObject cat = null;
                // Every application whose name matches is restarted, not just the first. The
                // method returns true even when none matches.
                for (int i = 0; i < apps.Count; i++)
                {
                    cat = (ICatalogObject)apps[i];
                    if (cat.Name == m_AppName)
                    {
                        // Shutdown must come before start so that running processes are stopped
                        // and a fresh one is launched. Both calls take the key as a string.
                        RootCatalog.ShutdownApplication(Convert.ToString(cat.Key));
                        RootCatalog.StartApplication(Convert.ToString(cat.Key));
                    }
                }
                if (bReConnect) MainCompanyHandle(true);//Reset Connect
                return (true);
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
            return (false);
        }

        public void MainCompanyHandle(bool bConnect)
        {
            try
            {
                if (bConnect)
                {
                    // Logs in again through MultiThreadHandler and stores the resulting company
                    // object in ModMain.vCmp by reference.
                    MultiThreadHandler.Instance.loginToB1(ref ModMain.vCmp);
                }
                else
                {
                    if (ModMain.vCmp != null)
                    {
                        // The reference is cleared only when the object reports Connected. A
                        // disconnected object is left in place.
                        if (ModMain.vCmp.Connected)
                        {
                            ModMain.vCmp = null;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
        }

        /// <summary>
        /// Remove a COM
        /// </summary>
        public bool Com_Delete(bool bDisConnect = false)
        {
            try
            {
                if (apps == null)
                {
                    return (false);
                }
                // The company reference is released before the application is removed.
                if (bDisConnect) MainCompanyHandle(false);
                bool ret = false;
                COMAdmin.ICatalogObject cat = null;
                for (int i = 0; i < apps.Count; i++)
                {
                    cat = (ICatalogObject)apps[i];//Program Name
                    if (cat.Name == m_AppName )
                    {
                        ret = true;
                        // Each match is removed and saved immediately. ret records whether
                        // anything matched.
                        apps.Remove(i);
                        apps.SaveChanges();
                    }
                }
                return (ret);
            }
            catch(UnauthorizedAccessException)
            {
                // A permission failure is reported with a resource message instead of the
                // exception text.
                ClassExtension.ErrorDealing(DTW.Properties.Resources.str66014);
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
            return (false);
        }

        public bool Com_Install()
        {

            try
            {
                if ((apps == null) || (!apps.AddEnabled))
                {
                    return (false);
                }
                COMAdmin.ICatalogObject newApp = (ICatalogObject)apps.Add();
                newApp["Name"] = m_AppName;
                newApp["Description"] = m_AppDesc;
                // Stores the pool size plus one, so the default of 4 is saved as 5.
                // GetCurrentPoolSize subtracts the one again.
                newApp["ConcurrentApps"] = m_poolsize + 1;
                newApp["ApplicationAccessChecksEnabled"] = false;
                // ShutdownAfter is the idle time in minutes before COM+ stops the application's
                // process.
                newApp["ShutdownAfter"] = 10;
                // The new application has to be saved to the catalog before ImportComponent can
                // find it by name.
                apps.SaveChanges();
                RootCatalog.ImportComponent(Convert.ToString(newApp.Name), m_ComponetClsID);
                apps.SaveChanges();
                // The Components collection is read under the new application's key so that the
                // imported class can be found and its properties changed.
                COMAdmin.ICatalogCollection myComs = ((COMAdmin.ICatalogCollection)apps.GetCollection("Components", newApp.Key));
                myComs.Populate();
                foreach (COMAdmin.ICatalogObject item in myComs)
                {
                    // Only the component whose key equals the class ID gets
                    // MustRunInDefaultContext. If none matches, the method still returns true.
                    if (item.Key == m_ComponetClsID)
                    {
                        item["MustRunInDefaultContext"] = true;
                        myComs.SaveChanges();
                        break;
                    }
                }
                return (true);
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
            return (false);
        }

        public bool Com_IsAppExist()
        {

            try
            {
                if (apps == null)
                {
                    return (false);
                }
                COMAdmin.ICatalogObject cat = null;
                for (int i = 0; i < apps.Count; i++)
                {
                    cat = (ICatalogObject)apps[i];
                    if (cat.Name == m_AppName)
                    {
                        return (true);
                    }
                }
                return (false);
            }
            catch (Exception ex)
            {
                ClassExtension.ErrorDealing(ex.Message);
            }
            return (false);
        }

        /// <summary>
        /// Unlike the other methods, this one has no catch. A failure while reading or casting
        /// ConcurrentApps reaches the caller.
        /// </summary>
        public int GetCurrentPoolSize()
        {
            if (apps == null)
            {
                return (-1);
            }
            COMAdmin.ICatalogObject cat = null;
            for (int i = 0; i < apps.Count; i++)
            {
                cat = (ICatalogObject)apps[i];
                if (cat.Name == m_AppName)
                {
                    // Reads the stored value back into m_poolsize, so a stored 5 gives a pool size
                    // of 4. It returns -1 when the application is not found.
                    m_poolsize = (int)cat["ConcurrentApps"] - 1;
                    return (m_poolsize);
                }
            }
            return (-1);
        }

    }
}
