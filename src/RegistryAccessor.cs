using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Win32;
using com.mivenia.framework.common.logging;

namespace com.mivenia.framework.common
{
    /// <summary>
    /// Static helpers over the registry hives. ReadString, WriteString and CheckSection log
    /// failures and report them as false or a default rather than throwing.
    /// </summary>
    public class RegistryAccessor
    {
        private static readonly ILog Logger = LogManager.GetLogger(typeof(RegistryAccessor));

        /// <summary>
        /// Schreiben in HKCR
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKCRWrite(string section, string key, string value)
        {
            // The tracer scope is disposed when the method returns, which ends the trace for this
            // call.
            using (LogManager.GetTracer(Logger))
            {
                return WriteString(Registry.ClassesRoot, section, key, value);
            }
        }

        /// <summary>
        /// Lesen aus HKCR
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        public static string HKCRReadString(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return ReadString(Registry.ClassesRoot, section, key);
            }
        }

        public static bool HKLMCheckSection(string section)
        {
            using (LogManager.GetTracer(Logger))
            {
                return CheckSection(Registry.LocalMachine, section);
            }
        }

        public static bool HKCRCheckSection(string section)
        {
            using (LogManager.GetTracer(Logger))
            {
                return CheckSection(Registry.ClassesRoot, section);
            }
        }


        private static bool CheckSection(RegistryKey machineOrUser, string section)
        {
            using (LogManager.GetTracer(Logger))
            {
                try
                {
                    // Opened read-only and only tested for existence, so reading rights suffice.
                    using (RegistryKey regkey = machineOrUser.OpenSubKey(section, false))
                    {
                        if (regkey != null)
                            return true;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure, for example missing access rights, is reported as an absent
                    // section.
                    Logger.Error("CheckSection lieferte false: " + ex.Message);
                }

                return false;
            }
        }


        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static string HKLMReadString(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKLMReadString(section, key, "");
            }
        }

        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static string HKLMReadString(string section, string key, string defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.LocalMachine, section, key);
                // A missing value, a missing section and a stored empty string all give
                // defaultvalue; an empty string cannot be told apart from absence.
                return string.IsNullOrEmpty(sTemp) ? defaultvalue : sTemp;
            }
        }

        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static int HKLMReadInt(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKLMReadInt(section, key, 0);
            }
        }

        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static int HKLMReadInt(string section, string key, int defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.LocalMachine, section, key);

                // Only absent or empty text falls back to defaultvalue. Text that is present goes
                // to Converter.ConvertFrom unchanged.
                return string.IsNullOrEmpty(sTemp) ? defaultvalue : Converter.ConvertFrom<int>(sTemp);
            }
        }

        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static bool HKLMReadBool(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKLMReadBool(section, key, false);
            }
        }

        /// <summary>
        /// HKLM nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static bool HKLMReadBool(string section, string key, bool defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.LocalMachine, section, key);

                return string.IsNullOrEmpty(sTemp) ? defaultvalue : Converter.ConvertFrom<bool>(sTemp);
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static int HKCUReadInt(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKCUReadInt(section, key, 0);
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static int HKCUReadInt(string section, string key, int defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.CurrentUser, section, key);
                return string.IsNullOrEmpty(sTemp) ? defaultvalue : Converter.ConvertFrom<int>(sTemp);
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static bool HKCUReadBool(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKCUReadBool(section, key, false);
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static bool HKCUReadBool(string section, string key, bool defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.CurrentUser, section, key);

                return string.IsNullOrEmpty(sTemp) ? defaultvalue : Converter.ConvertFrom<bool>(sTemp);
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        public static string HKCUReadString(string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                return HKCUReadString(section, key, "");
            }
        }

        /// <summary>
        /// HKCU nach LESEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="defaultvalue"></param>
        public static string HKCUReadString(string section, string key, string defaultvalue)
        {
            using (LogManager.GetTracer(Logger))
            {
                string sTemp = ReadString(Registry.CurrentUser, section, key);
                return string.IsNullOrEmpty(sTemp) ? defaultvalue : sTemp;
            }
        }

        /// <summary>
        /// Read all values for one section.
        /// </summary>
        /// <param name="section">section to read values for.</param>
        /// <returns>list of key-value pairs</returns>
        public static IEnumerable<KeyValuePair<string, string>> HKCUReadValues(string section)
        {
            using (LogManager.GetTracer(Logger))
            {
                // This is an iterator. The key is opened only when enumeration starts and stays
                // open until enumeration ends or the enumerator is disposed.
                using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(section, false))
                {
                    if (regkey != null)
                    {

                        var values = regkey.GetValueNames();
                        foreach (var name in values)
                        {
                            // Every value in the section is cast to string, so the section must
                            // contain only string values.
                            yield return new KeyValuePair<string, string>(name, (string)regkey.GetValue(name));
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Read all numbered values in section.
        /// </summary>
        /// <param name="section">section to read values from</param>
        /// <param name="prefix">value name prefix</param>
        /// <returns>ordered list of values. prefix1,prefix2,... up to the first missing number</returns>
        public static IEnumerable<string> HKCUReadNumberedValues(string section, string prefix)
        {
            using (LogManager.GetTracer(Logger))
            {
                // maxCount 0 selects the mode that reads from 1 upward until the first gap.
                return HKCUReadNumberedValues(section, prefix, 0);
            }
        }

        /// <summary>
        /// Read all numbered values in section.
        /// </summary>
        /// <param name="section">section to read values from</param>
        /// <param name="prefix">value name prefix</param>
        /// <param name="maxCount">max count of values, read from maxCount down to 1, or from 1 up to the first missing one, if set to 0</param>
        /// <returns>ordered list of values</returns>
        public static IEnumerable<string> HKCUReadNumberedValues(string section, string prefix, int maxCount)
        {
            using (LogManager.GetTracer(Logger))
            {
                var values = new List<string>();
                using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(section, false))
                {
                    if (regkey != null)
                    {
                        if (maxCount > 0)
                        {
                            // Reads from the highest number downward and skips gaps. With maxCount
                            // 3 and only prefix1 and prefix3 present, the result is prefix3's
                            // value, then prefix1's.
                            for (int i = maxCount; i > 0; i--)
                            {
                                string v = (string)regkey.GetValue(prefix + i);
                                if (v != null)
                                {
                                    values.Add(v);
                                }
                            }
                        }
                        else
                        {
                            int i = 0;
                            string v;
                            // Numbering starts at prefix1, and a missing number ends the read.
                            // With prefix1 and prefix3 present, only prefix1 is returned.
                            while ((v = (string)regkey.GetValue(prefix + (++i))) != null)
                            {
                                values.Add(v);
                            }
                        }
                    }
                }
                // The list is filled before returning, so the key is already closed when the
                // caller enumerates it.
                return values;
            }
        }

        /// <summary>
        /// HKLM nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKLMWrite(string section, string key, bool value)
        {
            using (LogManager.GetTracer(Logger))
            {
                string Value = Converter.ConvertToString<string>(value);
                return WriteString(Registry.LocalMachine, section, key, Value);
            }
        }

        /// <summary>
        /// HKLM nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKLMWrite(string section, string key, int value)
        {
            using (LogManager.GetTracer(Logger))
            {
                string Value = Converter.ConvertToString<string>(value);
                return WriteString(Registry.LocalMachine, section, key, Value);
            }
        }

        /// <summary>
        /// HKLM nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKLMWrite(string section, string key, string value)
        {
            using (LogManager.GetTracer(Logger))
            {
                return WriteString(Registry.LocalMachine, section, key, value);
            }
        }

        /// <summary>
        /// HKCU nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKCUWrite(string section, string key, bool value)
        {
            using (LogManager.GetTracer(Logger))
            {
                string Value = Converter.ConvertToString<bool>(value);
                return WriteString(Registry.CurrentUser, section, key, Value);
            }
        }

        /// <summary>
        /// HKCU nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKCUWrite(string section, string key, int value)
        {
            using (LogManager.GetTracer(Logger))
            {
                string Value = Converter.ConvertToString<string>(value);
                return WriteString(Registry.CurrentUser, section, key, Value);
            }
        }

        /// <summary>
        /// HKCU nach SCHREIBEN
        /// </summary>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool HKCUWrite(string section, string key, string value)
        {
            using (LogManager.GetTracer(Logger))
            {
                return WriteString(Registry.CurrentUser, section, key, value);
            }
        }


        /// <summary>
        /// Create key in HKCU.
        /// </summary>
        /// <param name="section"></param>
        public static void HKCUCreateKey(string section)
        {
            using (LogManager.GetTracer(Logger))
            {
                // Creates every missing key along the path; an existing key is kept with its
                // values.
                Registry.CurrentUser.CreateSubKey(section)?.Close();
            }
        }

        /// <summary>
        /// Delete all values numbered from 1 to maxCount in section.
        /// </summary>
        /// <param name="section">section to read values from</param>
        /// <param name="prefix">value name prefix</param>
        /// <param name="maxCount">max count of values to delete</param>
        public static void HKCUDeleteNumberedValues(string section, string prefix, int maxCount)
        {
            using (LogManager.GetTracer(Logger))
            {
                // Deleting values needs the key opened writable.
                using (RegistryKey regkey = Registry.CurrentUser.OpenSubKey(section, true))
                {
                    if (regkey != null)
                    {
                        for (int i = 1; i <= maxCount; i++)
                        {
                            // Passing false means numbers that do not exist are skipped without an
                            // exception.
                            regkey.DeleteValue(prefix + i, false);   
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lesen aus der Registry
        /// </summary>
        /// <param name="machineOrUser">The Machine or User.</param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <returns></returns>
        private static string ReadString(RegistryKey machineOrUser, string section, string key)
        {
            using (LogManager.GetTracer(Logger))
            {
                try
                {
                    // A missing section returns "". A missing value inside an existing section
                    // returns null, which callers treat the same through IsNullOrEmpty.
                    using (RegistryKey regkey = machineOrUser.OpenSubKey(section, false))
                    {
                        if (regkey != null)
                            return (string)regkey.GetValue(key);
                    }
                }
                catch (Exception ex)
                {
                    // Read failures are logged and end in the "" result below.
                    Logger.Error("Fehler beim Lesen des Registry Schlüssels " + key + " in " + section + ": " + ex.Message);
                }
                return "";
            }
        }

        /// <summary>
        /// Schreiben in die Registry
        /// </summary>
        /// <param name="machineOrUser">The Machine or User.</param>
        /// <param name="section"></param>
        /// <param name="key"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        private static bool WriteString(RegistryKey machineOrUser, string section, string key, string value)
        {
            using (LogManager.GetTracer(Logger))
            {
                try
                {
                    // Opening does not create the section. It must exist beforehand, for example
                    // through HKCUCreateKey, or the write fails and false is returned.
                    using (RegistryKey regkey = machineOrUser.OpenSubKey(section, true))
                    {
                        if (regkey != null)
                        {
                            // A string argument is stored as a string registry value, so readers
                            // get it back through ReadString.
                            regkey.SetValue(key, value);
                            return true;
                        }

                        // Reached when the section does not exist or could not be opened.
                        Logger.Error("Fehler beim Schreiben des Registry Schlüssels " + key + " in " + section + ": masterKey = null");
                    }
                }
                catch (Exception ex)
                {
                    // Failures such as missing write access to HKLM are logged and reported as
                    // false.
                    Logger.Error("Fehler beim Schreiben des Registry Schlüssels " + key + " in " + section + ": " + ex.Message);
                }

                return false;
            }
        }
    }
}
