/*
 * Stores the chosen interface language code as plain text in a file inside a working folder, and
 * maps integer keys to messages in that language. The working folder comes from
 * config.workingfolder or, when that is empty, from get_install_folder, which reads a registry
 * value under the current user and falls back to config.installfolder. set_language updates
 * config.language and the file. get_language prefers config.language and only then reads the file.
 * get_message asks get_language on every call.
 */
using System;
using System.IO;

namespace QuanoRix
{
    public class LanguageHelper
    {
        public static string workingfolder = "";
        public static string cookiename = "7952435589bc7dc9cba9154167784dd9";

        public static string get_language()
        {
            string language = "en";
            // A non-empty config.language skips the folder and file steps, so after set_language
            // runs in this process the file is not read again.
            if (config.language != "")
            {
                return config.language;
            }
            if (config.workingfolder == "")
            {
                workingfolder = get_install_folder();
            }
            else
            {
                workingfolder = config.workingfolder;
            }
            // Without the file the "en" default stands; file text is returned untrimmed.
            if (System.IO.File.Exists(workingfolder + "\\" + cookiename))
            {
                language = System.IO.File.ReadAllText(workingfolder + "\\" + cookiename);
            }
            return language;
        }

        public static void set_language(string language)
        {
            if (config.workingfolder == "")
            {
                workingfolder = get_install_folder();
            }
            else
            {
                workingfolder = config.workingfolder;
            }
            config.language = language;
            // Passing false overwrites the file, so it holds only the latest code.
            System.IO.StreamWriter file = new System.IO.StreamWriter(workingfolder + "\\" + cookiename, false);
            file.Write(language);
            file.Close();
        }

        public static string get_message(int key)
        {
            string res = "undefined";
            string language = get_language();
            // Any other code, such as one read from the file with a trailing newline, gives
            // "undefined"; a key outside the chosen array throws IndexOutOfRangeException.
            if (language == "zh_cn")
            {
                Language_zh_cn lan = new Language_zh_cn();
                res = lan.messagearr[key];
            }
            else if (language == "en")
            {
                Language_en lan = new Language_en();
                res = lan.messagearr[key];
            }
            return res;
        }

        public static string get_install_folder()
        {
            string folder = "";
            try
            {
                Microsoft.Win32.RegistryKey currentUser = Microsoft.Win32.Registry.CurrentUser;
                Microsoft.Win32.RegistryKey regKeyPath = currentUser.OpenSubKey(config.regkeypath);
                // A missing subkey leaves regKeyPath null; the catch then leaves folder empty.
                string keyvalue = regKeyPath.GetValue("Manifest", "0").ToString();
                regKeyPath.Close();
                // "0" is the default given to GetValue, so this branch runs when the Manifest
                // value is absent.
                if (keyvalue == "0")
                {
                    folder = config.installfolder;
                }
                else
                {
                    folder = Path.GetDirectoryName(keyvalue.Replace("file:///", ""));
                }
            }
            catch (Exception)
            {
            }
            // An empty result is stored too, so callers that test config.workingfolder for "" will
            // try the registry again on their next call.
            config.workingfolder = folder;
            return folder;
        }
    }
}
