/*
 * Reads two name files once, extracts capitalised names written between > and <, and maps each to
 * a gender code: M for men, N for women. initalizeDictionaries must succeed first, or getGender
 * returns an empty string. All results live in static fields.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace Sugupuu
{
    public static class Names
    {
        public static string menNamesFile = "menNames.txt";
        public static string femaleNamesFile = "femaleNames.txt";
        public static List<String> menNamesL = new List<string>();
        public static List<String> femaleNamesL = new List<string>();
        public static Dictionary<string, string> menNamesD = new Dictionary<string, string>();
        public static Dictionary<string, string> femaleNamesD = new Dictionary<string, string>();
        public static bool initialized { get; private set; } = false;
        /// <summary>
        /// The men's file is read first. If it fails, the women's file is not read and initialized
        /// stays false, so a later call tries both files again.
        /// </summary>
        public static bool initalizeDictionaries()
        {
            if (initialized)
                return true;

            // Matches one uppercase letter from the listed alphabet, then lowercase letters, with
            // the angle brackets kept in the match.
            Regex r = new Regex(">[ABCDEFGHIJKLMNOPQRSŠZŽTUVWÕÄÖÜXY]{1}[\\p{Ll}]+<");
            bool success = initializeDictionaries(r, "menNames.txt", ">Yves<", "M", out menNamesL, out menNamesD);
            success = success && initializeDictionaries(r, "femaleNames.txt", ">Yvonne<", "N", out femaleNamesL, out femaleNamesD);

            if (success)
            {
                initialized = true;
                return true;
            }
            else
                return false;
        }

        private static bool initializeDictionaries(Regex namesRegex, string fName, string guardString, string gender, out List<string> nameL, out Dictionary<string, string> nameDict)
        {
            string txt = "";
            nameDict = new Dictionary<string, string>();
            nameL = new List<string>();
            // If the file can't be read, both outputs stay empty and the method returns false.
            try { txt = File.ReadAllText(fName); }
            catch { return false; }

            nameL = namesRegex.Matches(txt).Cast<Match>().Select(m => m.Value).ToList();
                
            // Keeps matches up to and including the guard, e.g. a guard at index 4 gives Take(5).
            // A missing guard gives -1, so the list is empty, yet true is still returned.
            nameL = nameL.Take(nameL.IndexOf(guardString) + 1).ToList();

            foreach (string name in nameL)
            {
                if (name is null || name.Length <= 2)
                    continue;
                // Strips the brackets, so ">Yves<" becomes "Yves". A name listed twice is kept once.
                nameDict[name.Substring(1, name.Length - 2)] = gender;
            }
            return true;
        }
        public static string getGender(string name)
        {
            if (!initialized)
                return "";

            string gender;
            // Men's names are checked first, so a name found in both files yields M.
            if (menNamesD.TryGetValue(name, out gender))
                return gender;
            else if (femaleNamesD.TryGetValue(name, out gender))
                return gender;
            else return "";

        }
    }
}
