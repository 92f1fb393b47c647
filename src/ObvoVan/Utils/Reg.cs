/*
 * Keeps a trial period in an HKLM registry value. When the value is missing, the first call stores
 * a date 14 days ahead and reports valid. Later calls parse the stored yyyyMMdd date and report
 * invalid from that day on, replacing the value with a fixed string. That string does not parse as
 * digits, so every later call throws inside the try and returns false. Any exception inside
 * IsValid also yields false.
 */
using System;
using Microsoft.Win32;
using System.Security;

namespace ObvoVan.Utils
{
    public class Reg
    {
        public Reg()
        {
        }

        private static string REG_PATH = @"SOFTWARE\Microsoft\Windows\CurrentVersion\912376743";
        private static string REG_FILE = @"5426566";

        public static bool IsValid()
        {
            try
            {
                string dateString = Read(REG_FILE);

                if (null == dateString)
                {
                    // Write's result is ignored, so this reports valid even if nothing was stored;
                    // the next call then sees null again.
                    Write(REG_FILE, GetEprDate());
                    return true;
                }

                DateTime today = GetToday();
                DateTime date = ParseDate(dateString);

                // A stored date equal to today already counts as expired.
                bool expired = today >= date;

                if (expired)
                {
                    Write(REG_FILE, "akm6923");
                }

                return !expired;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string Read(string KeyName)
        {
            RegistryKey hklm = Registry.LocalMachine;
            RegistryKey myKey = hklm.OpenSubKey(REG_PATH);

            if (myKey == null)
            {
                return null;
            }
            else
            {
                try
                {
                    // Value names are upper-cased on both read and write, so they match whatever
                    // case is passed. A non-string value makes the cast throw, and the catch turns
                    // that into null.
                    return (string)myKey.GetValue(KeyName.ToUpper());
                }
                catch (Exception)
                {
                    return null;
                }
            }
        }
        private static bool Write(string KeyName, object Value)
        {
            try
            {
                RegistryKey hklm = Registry.LocalMachine;
                RegistryKey myKey = hklm.CreateSubKey(REG_PATH);

                myKey.SetValue(KeyName.ToUpper(), Value);

                return true;
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                return false;
            }
        }
        private static string GetEprDate()
        {
            // Eight digits in yyyyMMdd form, which ParseDate splits back as 4, 2 and 2 characters.
            return DateTime.Today.AddDays(14).ToString("yyyyMMdd");
        }
        private static DateTime GetToday()
        {
            return DateTime.Today;
        }

        private static DateTime ParseDate(string date)
        {
            int year = Int32.Parse(date.Substring(0, 4));
            int month = Int32.Parse(date.Substring(4, 2));
            // Substring(6) takes everything after the month, so any extra characters become part
            // of the day and make the parse throw.
            int day = Int32.Parse(date.Substring(6));

            return new DateTime(year, month, day);
        }
    }
}
