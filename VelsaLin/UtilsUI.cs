using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;

namespace VelsaLin
{
    public static class UtilsUI
    {
        [DllImport("gdi32.dll")]
        public static extern IntPtr CreateRoundRectRgn(int nLeftRect, int nTopRect, int nRightRect, int nBottomRect, int nWidthEllipse, int nHeightEllipse);
        [DllImport("gdi32.dll")]
        public static extern bool DeleteObject(IntPtr hObject);

        // Characters Windows does not allow in file names, besides control characters.
        private static readonly char[] invalidFileNameChars = { '\\', '/', ':', '*', '?', '"', '<', '>', '|' };

        /// <summary>
        /// Appends a timestamped entry to error_log.txt in the program's data folder. Never throws.
        /// </summary>
        public static void error_log(Exception ex)
        {
            try
            {
                string folder = Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData) + "\\MelraRenPremium";
                Directory.CreateDirectory(folder);
                File.AppendAllText(folder + "\\error_log.txt", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + ex.ToString() + Environment.NewLine, Encoding.UTF8);
            }
            catch (Exception)
            {
                // A failing log must not disturb the caller, which is already handling an error.
            }
        }

        public static bool IsUserAdministrator()
        {
            try
            {
                WindowsPrincipal principal = new WindowsPrincipal(WindowsIdentity.GetCurrent());
                return principal.IsInRole(WindowsBuiltInRole.Administrator);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// connected: the connected devices' fixed names joined with " - ", or "" before any device
        /// is grabbed (nothing to compare then). fromFile: the file's devices joined the same way.
        /// </summary>
        public static bool compareDevices(string connected, string fromFile)
        {
            if (connected.Length == 0)
            {
                return true;
            }
            return fixFileName(fromFile) == connected;
        }

        /// <summary>
        /// Removes the characters XML 1.0 cannot carry; null gives "".
        /// </summary>
        public static string CleanInvalidXmlChars(string text)
        {
            if (text == null)
            {
                return "";
            }
            StringBuilder sb = new StringBuilder(text.Length);
            for (int i = 0; i < text.Length; i++)
            {
                if (XmlConvert.IsXmlChar(text[i]))
                {
                    sb.Append(text[i]);
                }
                else if (i + 1 < text.Length && XmlConvert.IsXmlSurrogatePair(text[i + 1], text[i]))
                {
                    sb.Append(text, i, 2);
                    i++;
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The name made safe as a Windows file name: invalid and control characters become '_'.
        /// </summary>
        public static string fixFileName(string name)
        {
            StringBuilder sb = new StringBuilder(name.Length);
            foreach (char c in name)
            {
                sb.Append(char.IsControl(c) || Array.IndexOf(invalidFileNameChars, c) >= 0 ? '_' : c);
            }
            return sb.ToString().Trim();
        }

        public static bool checkPrem(string email, string password)
        {
            try
            {
                return LicenceServer.Check(email, password);
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// The file description of a running process with this process name, else the name itself.
        /// </summary>
        public static string getFullAppName(string name)
        {
            try
            {
                foreach (Process process in Process.GetProcessesByName(name))
                {
                    try
                    {
                        string description = process.MainModule.FileVersionInfo.FileDescription;
                        if (!string.IsNullOrEmpty(description))
                        {
                            return description;
                        }
                    }
                    catch (Exception)
                    {
                        // Processes of other users or of another bitness cannot be read; try the next.
                    }
                }
            }
            catch (Exception)
            {
                // The process list cannot be read; the name is used as it is.
            }
            return name;
        }

        /// <summary>
        /// "app" is configuration 1 of app, "app_N" is configuration N.
        /// </summary>
        public static int getConfigIndex(string fileNameWithoutExtension, out string appName)
        {
            Match match = Regex.Match(fileNameWithoutExtension, "^(.*)_([0-9]{1,9})$");
            if (match.Success)
            {
                appName = match.Groups[1].Value;
                return int.Parse(match.Groups[2].Value);
            }
            appName = fileNameWithoutExtension;
            return 1;
        }

        /// <summary>
        /// The next numbered configuration of the same application in the same folder, wrapping
        /// to the lowest number; path itself when there is no other.
        /// </summary>
        public static string getNextConfigFilePath(string path, ref int index)
        {
            string appName;
            int current = getConfigIndex(Path.GetFileNameWithoutExtension(path), out appName);
            string nextPath = null;
            int nextIndex = int.MaxValue;
            string firstPath = path;
            int firstIndex = current;
            foreach (string file in Directory.GetFiles(Path.GetDirectoryName(path), "*.xml"))
            {
                string fileApp;
                int n = getConfigIndex(Path.GetFileNameWithoutExtension(file), out fileApp);
                if (!string.Equals(fileApp, appName, StringComparison.OrdinalIgnoreCase))
                {
                    continue;
                }
                if (n > current && n < nextIndex)
                {
                    nextIndex = n;
                    nextPath = file;
                }
                if (n < firstIndex)
                {
                    firstIndex = n;
                    firstPath = file;
                }
            }
            if (nextPath != null)
            {
                index = nextIndex;
                return nextPath;
            }
            index = firstIndex;
            return firstPath;
        }
    }
}
