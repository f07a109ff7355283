using System;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Runtime.InteropServices;
using Microsoft.Win32;
using System.Xml.Serialization;

namespace bus_ticket
{
    static class Program
    {
        /// <summary>
        /// Empty until set elsewhere at run time.
        /// </summary>
        public static string fp_serial = ""; //FP::SERIAl
        public static string country = "BG"; //country code: "BG"

        public const string reg_base = @"SOFTWARE\Normevio\FPUser";
        public const string reg_model = "Model";

        public static int param_len = 1;


        public static bool kp = false;

        [DllImport("kernel32.dll", CharSet = CharSet.Unicode)]
        public static extern uint GetPrivateProfileString(string lpAppName, string lpKeyName, string lpDefault, StringBuilder lpReturnedString, uint nSize, string lpFileName);

        [DllImport("kernel32.dll")]
        public static extern int GetPrivateProfileInt(
           string lpAppName,
           string lpKeyName,
           int nDefault,
           string lpFileName);

        [DllImport("kernel32.dll")]
        private static extern UInt32 GetPrivateProfileSectionNames(IntPtr lpszReturnBuffer, UInt32 nSize, String lpFileName);

        /// <summary>
		/// Read a value from the Registry
		/// </summary>
		/// <param name="path">Registry key</param>
		/// <param name="value">Value name</param>
		/// <returns>Retrieved value; null if not found</returns>
		public static object ReadRegistry(Microsoft.Win32.RegistryKey root_key, string path, string value)
        {
            // Any failure while opening or reading is swallowed and reported the same way as a
            // missing value.
            try
            {
                using (RegistryKey rk = root_key.OpenSubKey(path)/*Opens the registry key for reading*/)
                {
                    if (rk != null)
                        return rk.GetValue(value);
                }
            }
            catch
            {
            }
            return null;
        }

        /// <summary>
		/// Writes the given value to the registry
		/// </summary>
		/// <param name="path">Key in the registry</param>
		/// <param name="value_name">Name of the value</param>
		/// <param name="value">Value to write</param>
        public static void WriteRegistry(Microsoft.Win32.RegistryKey root_key, string path, string value_name, object value, RegistryValueKind kind)
        {
            // CreateSubKey opens the key if it already exists, so writing never fails just because
            // the path is absent.
            using (RegistryKey rk = root_key.CreateSubKey(path/*Opens the registry key to write  */))
                rk.SetValue(value_name, value, kind);
        }

        /// <summary>
		/// Get all sections in an ini file.
		/// </summary>
		/// <param name="ini">Name of an ini file.</param>
		/// <returns>String array of section names.</returns>
		public static string[] SectionNames(string ini)
        {
            // The Win32 API caps the buffer at 32767 characters, so section names beyond that
            // length are cut off.
            uint MAX_BUFFER = 32767;        // Max buffer size

            IntPtr pReturnedString = Marshal.AllocCoTaskMem((int)MAX_BUFFER);   // Allocate memory for the buffer
            uint bytesReturned = GetPrivateProfileSectionNames(pReturnedString, MAX_BUFFER, ini);   // Read the section names

            // A zero return means the file is missing or has no sections, and callers then get
            // null instead of an empty array.
            if (bytesReturned == 0)
            {
                Marshal.FreeCoTaskMem(pReturnedString);
                return null;
            }
            // Only the returned count is read, which keeps the embedded null separators in the
            // string.
            string local = Marshal.PtrToStringAnsi(pReturnedString, (int)bytesReturned);
            Marshal.FreeCoTaskMem(pReturnedString);     //Free the allocated memory

            // The returned string is a double null terminated string so
            // the last two chars are a '\0', the next to last will be removed.

            // All the strings are null separated so when 'tis split, viola! An array of section names.
            string[] tmpAry = local.Substring(0, local.Length - 1).Split('\0');
            return tmpAry;
        }

        /// <summary>
        /// The INI file sits beside the executable and shares its name, for example bus_ticket.exe
        /// uses bus_ticket.ini.
        /// </summary>
        public static string ini = Path.GetDirectoryName(Application.ExecutablePath) + "\\" + Path.GetFileNameWithoutExtension(Application.ExecutablePath) + ".ini";

        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Both calls must come before the first window is created, or they have no effect.
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new FormMain());

        }
    }
}
