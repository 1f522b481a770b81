/*
 * Reads, writes and deletes string values under one subkey of a registry root, by default the
 * current user's hive under a key named after the upper-cased product name. Each operation opens
 * the subkey itself. Reads and writes upper-case the value name. Failures are caught, logged and
 * turned into null, false or 0, with an optional message box. The class also adds or removes a
 * per-edition value under the current user's Run key, pointing to a batch file next to the
 * executable.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using CommonClassesUI;

namespace VelsaLin
{
    public class ModifyRegistry
    {
        private bool showError = false;
        private string Edition = "";
        /// <summary>
        /// Relative to baseRegistryKey, so changing BaseRegistryKey or SubKey moves every later
        /// read and write.
        /// </summary>
        private string subKey = @"SOFTWARE\" + Application.ProductName.ToUpper();
        private RegistryKey baseRegistryKey = Registry.CurrentUser;

        public ModifyRegistry(string edition)
        {
            Edition = edition;
        }

        public bool ShowError
        {
            get { return showError; }
            set { showError = value; }
        }

        public string SubKey
        {
            get { return subKey; }
            set { subKey = value; }
        }

        public RegistryKey BaseRegistryKey
        {
            get { return baseRegistryKey; }
            set { baseRegistryKey = value; }
        }

        /// <summary>
        /// Returns null in three cases: the subkey is missing, the value is missing, or reading
        /// fails, so callers can't tell these apart.
        /// </summary>
        public string Read(string KeyName)
        {
            // Opening the registry key
            RegistryKey rk = baseRegistryKey;
            // Open a subKey as read-only
            RegistryKey sk1 = rk.OpenSubKey(subKey);
            // If the RegistrySubKey doesn't exist -> (null)
            if (sk1 == null)
            {
                return null;
            }
            else
            {
                // The cast to string throws InvalidCastException for non-string values, such as a
                // DWORD; that is caught and gives null.
                try
                {
                    // If the RegistryKey exists I get its value
                    // or null is returned.
                    return (string)sk1.GetValue(KeyName.ToUpper());
                }
                catch (Exception e)
                {
                    UtilsUI.error_log(e); 
                    ShowErrorMessage(e, "Reading registry " + KeyName.ToUpper());
                    return null;
                }
                finally
                {
                    // Closes the opened subkey on every path, including the early return of the
                    // value.
                    sk1.Close();
                }
            }
        }

        /// <summary>
        /// CreateSubKey makes the subkey if it doesn't exist yet, so the first Write on a clean
        /// machine succeeds. The value name is upper-cased, as in Read, so both refer to the same
        /// value.
        /// </summary>
        public bool Write(string KeyName, object Value)
        {
            try
            {
                // Setting
                RegistryKey rk = baseRegistryKey;
                // I have to use CreateSubKey
                // (create or open it if already exits),
                // 'cause OpenSubKey open a subKey as read-only
                using (RegistryKey sk1 = rk.CreateSubKey(subKey))
                {
                    // Save the value
                    sk1.SetValue(KeyName.ToUpper(), Value);
                }

                return true;
            }
            catch (Exception e)
            {
                UtilsUI.error_log(e);
                ShowErrorMessage(e, "Writing registry " + KeyName.ToUpper());
                return false;
            }
        }

        public bool DeleteKey(string KeyName)
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // CreateSubKey creates the subkey if it is missing. DeleteValue throws when the
                // value doesn't exist, which ends in the catch and a false result.
                RegistryKey sk1 = rk.CreateSubKey(subKey);
                if (sk1 == null)
                    return true;
                else
                    sk1.DeleteValue(KeyName);

                return true;
            }
            catch (Exception e)
            {
                UtilsUI.error_log(e);
                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        public bool DeleteSubKeyTree()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // Opening first means a missing subkey returns true without calling
                // DeleteSubKeyTree. When it exists, the whole tree, including nested subkeys, is
                // removed.
                RegistryKey sk1 = rk.OpenSubKey(subKey);
                if (sk1 != null)
                    rk.DeleteSubKeyTree(subKey);

                return true;
            }
            catch (Exception e)
            {
                UtilsUI.error_log(e);
                ShowErrorMessage(e, "Deleting SubKey " + subKey);
                return false;
            }
        }

        public int SubKeyCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // Returns 0 both when the subkey is missing and when reading fails.
                using (RegistryKey sk1 = rk.OpenSubKey(subKey))
                {
                    if (sk1 != null)
                        return sk1.SubKeyCount;
                    else
                        return 0;
                }
            }
            catch (Exception e)
            {
                UtilsUI.error_log(e);
                ShowErrorMessage(e, "Retriving subkeys of " + subKey);
                return 0;
            }
        }

        public int ValueCount()
        {
            try
            {
                RegistryKey rk = baseRegistryKey;
                // Counts values directly under the subkey; 0 also covers a missing subkey or an
                // error.
                using (RegistryKey sk1 = rk.OpenSubKey(subKey))
                {
                    if (sk1 != null)
                        return sk1.ValueCount;
                    else
                        return 0;
                }
            }
            catch (Exception e)
            {
                UtilsUI.error_log(e);
                ShowErrorMessage(e, "Retriving keys of " + subKey);
                return 0;
            }
        }

        public void registerInStartup(bool isChecked)
        {
            // Opened writable, because the value is added or deleted below. The value name is a
            // fixed prefix plus Edition, so each edition has its own startup entry.
            RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true);

            if (isChecked)
                rk.SetValue("MelraRen " + Edition, Path.GetDirectoryName(Application.ExecutablePath) + @"\VelsaLinPremiumStarter.bat");
            else
            {
                // DeleteValue throws on a missing name, so it is only called after GetValue shows
                // the value exists.
                if (rk.GetValue("MelraRen " + Edition) != null) rk.DeleteValue("MelraRen " + Edition);
            }
            rk.Close();
        }

        public bool isRegisteredInStartup()
        {
            using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\Run", true))
            {
                // True only when a value for this edition exists, whatever path it holds.
                if (rk.GetValue("MelraRen " + Edition) != null) return true;
                else return false;
            }
        }

        private void ShowErrorMessage(Exception e, string Title)
        {
            // The error is logged before this call whether or not the dialog is shown.
            if (showError)
                MessageBox.Show(e.Message, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
}
