/*
 * Stores and loads the service manager settings as one XML file in a fixed subfolder of the user's
 * local application data folder. Write builds a DataSet with two one-row tables, SSMCONF for the
 * manager and STSCONF for the watched machine, and Read expects exactly that layout back. The
 * static Encryption flag picks between plain DataSet XML and XMLEncryptor. Both methods consult
 * that flag, so it must hold the same value for a read as for the write that made the file. Before
 * writing, the password is protected with DPAPI for the current user, and Read unprotects it.
 */
using System;
using System.IO;
using System.Data;
using System.Text;
using System.Security.Cryptography;

namespace DorvaTro
{
    public static class ConfigFileHandler
    {
        /// <summary>
        /// Read and Write both test this flag, so a file written with one value can't be read with
        /// the other.
        /// </summary>
        public static bool Encryption = false;

        /// <summary>
        /// Read a xml configuration file and write the stored settings 
        /// in the corresponding configuration classes.
        /// </summary>
        /// <param name="ssmc"></param>
        /// <param name="stsc"></param>
        public static void Read(ref SSMConfig ssmc, ref STSConfig stsc)
        {
            XMLEncryptor XMLCrypter = new XMLEncryptor("solnedor", "servicemanager");

            string tableNameSSM = "SSMCONF";
            string tableNameSTS = "STSCONF";
            string path = "";
            try
            {
                // If the lookup throws, path stays empty, so the suffix added below makes a path
                // rooted at the current drive.
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            }
            catch
            {
            }
            

            path += "\\SolneDor 5\\conf";
            
            DataSet GlobalDataSet;
            if (Encryption)
            {
                path += "\\ServiceManager.xml";
                GlobalDataSet = XMLCrypter.ReadEncryptedXML(path);
            }
            else
            {
                path += "\\ServiceManager.xml";
                GlobalDataSet = new DataSet();
                // ReadXml throws if the file is missing or malformed, and nothing here catches it,
                // so the exception reaches the caller before any config field is set.
                GlobalDataSet.ReadXml(path);
            }

            // Only the encrypted branch can leave this null, because the plain branch always
            // creates a DataSet.
            if (GlobalDataSet != null)
            {
                // This takes the first column of the first row, which holds the single AutoHide
                // value Write stores; a missing table or row throws here before any field is set.
                ssmc.AutoHide = bool.Parse(GlobalDataSet.Tables[tableNameSSM].Rows[0].ItemArray[0].ToString());

                DataRow CurrentRow = GlobalDataSet.Tables[tableNameSTS].Rows[0];
                stsc.Name = CurrentRow["Name"].ToString();
                stsc.IP = CurrentRow["IP"].ToString();
                stsc.WaitTime = int.Parse(CurrentRow["WaitTime"].ToString());
                // The column name ShowBallon must match the spelling Write uses, or this lookup
                // throws.
                stsc.ShowBalloon = bool.Parse(CurrentRow["ShowBallon"].ToString());
                stsc.ShowNotInstalled = bool.Parse(CurrentRow["ShowNotInstalled"].ToString());
                stsc.UserName = CurrentRow["Username"].ToString();
                stsc.Password = CurrentRow["Password"].ToString();
                try
                {
                    // Both the Base64 decode and Unprotect can fail, and either way the raw stored
                    // text stays as the password. This also happens when another Windows user
                    // protected the file, because CurrentUser scope can't decrypt that user's
                    // data.
                    stsc.Password = Encoding.UTF8.GetString(ProtectedData.Unprotect(Convert.FromBase64String(stsc.Password), null, DataProtectionScope.CurrentUser));
                }
                catch
                {
                    // A file written before the password was protected holds it as plain text.
                }
            }
        }

        public static void Write(ref SSMConfig ssmc, ref STSConfig stsc)
        {
            // The DataSet name becomes the root element of the written XML.
            DataSet GlobalDataSet = new DataSet("ServiceManager");
            string tableNameSSM = "SSMCONF";
            string tableNameSTS = "STSCONF";

            GlobalDataSet.Tables.Add(tableNameSSM);
            GlobalDataSet.Tables.Add(tableNameSTS);

            GlobalDataSet.Tables[tableNameSSM].Columns.Add("AutoHide");

            GlobalDataSet.Tables[tableNameSTS].Columns.Add("Name");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("IP");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("WaitTime");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("ShowBallon");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("ShowNotInstalled");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("Username");
            GlobalDataSet.Tables[tableNameSTS].Columns.Add("Password");

            // The columns were added without a type, so every value is stored as a string.
            // bool.Parse reads back the "True"/"False" that ToString wrote. The password is stored
            // protected for the current user, never as plain text.
            GlobalDataSet.Tables[tableNameSSM].Rows.Add(ssmc.AutoHide.ToString());
            // The values go in the order the columns were added above. Encoding.GetBytes throws on
            // a null Password, so nothing is written in that case.
            GlobalDataSet.Tables[tableNameSTS].Rows.Add(stsc.Name, stsc.IP, stsc.WaitTime.ToString(), stsc.ShowBalloon.ToString(), stsc.ShowNotInstalled.ToString(), stsc.UserName, Convert.ToBase64String(ProtectedData.Protect(Encoding.UTF8.GetBytes(stsc.Password), null, DataProtectionScope.CurrentUser)));

            XMLEncryptor XMLCrypter = new XMLEncryptor("solnedor", "servicemanager");
            string path = "";
            try
            {
                path = System.Environment.GetFolderPath(System.Environment.SpecialFolder.LocalApplicationData);
            }
            catch
            {
            }

            path += "\\SolneDor 5\\conf";
            if (path.Length > 15)
            {
                if (!System.IO.Directory.Exists(path))
                {
                    // CreateDirectory also creates any missing parent folders.
                    System.IO.Directory.CreateDirectory(path);
                }

                if (GlobalDataSet != null)
                {
                    if (Encryption)
                    {
                        path += "\\ServiceManager.xml";
                        XMLCrypter.WriteEncryptedXML(GlobalDataSet, path);
                    }
                    else
                    {
                        path += "\\ServiceManager.xml";

                        // WriteXml replaces any existing file at this path.
                        GlobalDataSet.WriteXml(path);
                    }
                }
            }
        }
    }
}
