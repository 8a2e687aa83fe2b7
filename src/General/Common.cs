/*
 * Reads and writes program settings as string values under one fixed key in the current user's
 * registry hive. It also reverses stored text with a character-wise XOR.
 */
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;

namespace F_RunMate_II.General
{
    public static class Common
    {
        #region "Settings"

        /// <summary>
        /// CreateSubKey creates the key when it is absent. A missing value returns null, and a
        /// value of a non-string kind makes the cast throw.
        /// </summary>
        public static string GetSetting(string Setting)
        {
            using (RegistryKey regKeyAppRoot = Registry.CurrentUser.CreateSubKey(@"Software\Zensalix\Runmate"))
            {
                return (string)regKeyAppRoot.GetValue(Setting);
            }
        }

        public static void SaveSetting(string Setting, string Value)
        {
            using (RegistryKey regKeyAppRoot = Registry.CurrentUser.CreateSubKey(@"Software\Zensalix\Runmate"))
            {
                regKeyAppRoot.SetValue(Setting, Value); 
            }
        }

        #endregion

        #region "Encrypt Decrypt"

        /// <summary>
        /// Each UTF-16 character is XORed with one fixed key, so applying the method twice returns
        /// the input. A null input gives null and an empty input gives empty.
        /// </summary>
        public static string EncryptDecrypt(string textToEncrypt)
        {
            if (textToEncrypt == null) return null;

            int intKey = 15259;
            StringBuilder inSb = new StringBuilder(textToEncrypt);
            StringBuilder outSb = new StringBuilder(textToEncrypt.Length);
            char c;
            for (int i = 0; i < textToEncrypt.Length; i++)
            {
                c = inSb[i];
                c = (char)(c ^ intKey);
                outSb.Append(c);
            }
            return outSb.ToString();
        }

        #endregion

    }
}
