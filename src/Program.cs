/*
 * Starts the application on the shared main form and supplies lookups that turn user-entered
 * tax-system and VAT text into numeric codes.
 */
using Checker.Model;
using static Checker.Data.AppData;


namespace Checker
{
    internal static class Program
    {
        /// <summary>
        ///  The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            // To customize application configuration such as set high DPI settings or default font,
            // see https://aka.ms/applicationconfiguration.
            ApplicationConfiguration.Initialize();
            // Runs the static form from AppData rather than a new one, so code reading
            // AppData.mainForm works with this window.
            Application.Run(mainForm);
        }
    }
    internal class SnoService
    {
        public uint? Get(string snoValue)
        {
            // Input is trimmed and lower-cased before matching, so " ОСН " gives 1; unrecognised
            // text gives null rather than a default.
            switch (snoValue.Trim().ToLower())
            {
                case "осн":
                    return 1;
                case "усн доход":
                    return 2;
                case "усн доход - расход":
                    return 4;
                case "сельхоз расход":
                    return 16;
                case "патент":
                    return 32;
                default:
                    return null;
            }
        }
    }
    internal class VatService
    {
        /// <summary>
        /// Matching is trimmed and case-insensitive like SnoService, and both "без" and "без ндс"
        /// give 6. Codes that also appear in Tax.dictionary match it, while 5/105 and 7/107 give 11
        /// and 12, which that dictionary does not contain.
        /// </summary>
        public uint? GetVat(string value)
        {
            switch (value.Trim().ToLower())
            {
                case "без" or "без ндс":
                    return 6;
                case "10%":
                    return 2;
                case "10/110":
                    return 4;
                case "0%":
                    return 5;
                case "20%":
                    return 7;
                case "20/120":
                    return 8;
                case "5%":
                    return 9;
                case "5/105":
                    return 11;
                case "7%":
                    return 10;
                case "7/107":
                    return 12;
                default:
                    return null;
            }
        }
    }
}
