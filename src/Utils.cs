/*
 * Static helpers, several of them extension methods. They build name and birth sort keys that
 * match those in Person, split text into words, and parse dates leniently, with an empty string or
 * "01.01.0001" meaning no date. They also disable and re-enable a form's controls and find a free
 * slot in a sorted index list.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Linq;
using CsvHelper;

namespace Sugupuu
{
    public static class Utils
    {
        /// <summary>
        /// Strips each parenthesised part along with one leading space, then returns the last word
        /// followed by the first. For example, "Mari Anna Tamm (Kask)" gives "Tamm Mari". With one
        /// word or none, the stripped text comes back unchanged.
        /// </summary>
        public static string getNameKey(string name)
        {
            var namePar = Regex.Replace(name, @" ?\(.*?\)", string.Empty);
            List<string> l1 = SplitToWordsRegexDigPlusMinusColonPipe(namePar);
            int cnt = l1.Count;
            if(cnt <= 1)
            {
                return namePar;
            }
            return l1[cnt - 1]+" "+ l1[0];
        }
        public static string getBirthNameKey(this string name, DateTime birth, int maxNameLen = 30)
        {
            // Padding and then cutting the name key to exactly maxNameLen makes every key the same
            // width, so plain string comparison orders by birth date first and then by name.
            return String.Format("{0:yyyy-MM-dd}", birth) + getNameKey(name).PadRight(maxNameLen).Substring(0, maxNameLen);
        }
        public static List<string> SplitToWordsRegexDigPlusMinusColonPipe(this string text)
        {
            var words = new List<string>();
            // \w already covers digits; the class also keeps +, -, : and | inside a word.
            MatchCollection matches = Regex.Matches(text, @"[\w\d\+\-\:\|]+");
            foreach (Match match in matches)
                words.Add(match.Value);
            return words;
        }
        public static List<string> SplitToWordsRegexDig(this string text)
        {
            var words = new List<string>();
            MatchCollection matches = Regex.Matches(text, @"[\w\d]+");
            foreach (Match match in matches)
                words.Add(match.Value);
            return words;
        }

        public static List<string> SplitToWords(this string text, char split)
        {
            var words = new List<string>(text.Split(split));
            return words;
        }

        public static List<string> SplitToNames(string text)
        {
            var names = new List<string>();
            // Each match is one uppercase letter followed by lowercase letters, so "McDonald"
            // gives "Mc" and "Donald", and all-caps or one-letter words give nothing.
            foreach (Match match in Regex.Matches(text, @"\p{Lu}{1}\p{Ll}+"))
                names.Add(match.Value);
            return names;
        }

        public static string dateControl(this string dateStr)
        {
            // Returns "" for no date, null for text that will not parse, and otherwise the date in
            // the current culture's short format.
            if (dateStr == "" || dateStr == "01.01.0001") return "";
            DateTime parsedDate;
            if (!DateTime.TryParse(dateStr, out parsedDate)) return null;
            String myStr = parsedDate.ToShortDateString();
            return myStr;
        }
        public static DateTime strToDateTime(string dateStr)
        {
            // Empty, sentinel and unparseable input all collapse to DateTime.MinValue, so callers
            // cannot tell a bad date from a missing one.
            if (dateStr == "" || dateStr == "01.01.0001") return DateTime.MinValue;
            DateTime parsedDate;
            if (!DateTime.TryParse(dateStr, out parsedDate)) return DateTime.MinValue;
            return parsedDate;
        }
        public static bool dateControl(string dateStr, out DateTime dateTime, bool noFuture = true)
        {
            if (dateStr == "")
            {
                // An empty string is replaced by the same sentinel text the other helpers treat as
                // no date.
                dateStr = "01.01.0001";
            }

            if (!DateTime.TryParse(dateStr, out dateTime))
            {
                return false;
            }
            // A date more than a day ahead is moved back a century, so a value 30 years in the
            // future ends up 70 years in the past.
            if (noFuture && dateTime > DateTime.Now.AddDays(1)) dateTime = dateTime.AddYears(-100);
            return true;
        }
        public static bool dateOrYearsControl(string dateStr, out DateTime dateTime, bool noFuture = true)
        {
            if (dateStr == "")
            {
                dateStr = "01.01.0001";
            }

            if (!DateTime.TryParse(dateStr, out dateTime))
            {
                int year;
                // As a fallback, a bare year such as "1950" becomes 1 January of that year; 1 to
                // 9999 is the year range DateTime accepts.
                if (!Int32.TryParse(dateStr, out year) || year < 1 || year > 9999)
                {
                    return false;
                }
                dateTime = new DateTime(year, 1, 1);
            }
            if (noFuture && dateTime > DateTime.Now.AddDays(1)) dateTime = dateTime.AddYears(-100);
            return true;
        }

        /// <summary>
        /// Only the form's top-level Controls are visited. Controls that are already disabled are
        /// recorded in doNotEnableAgain, so a later EnableControlsExcept call with the same list
        /// leaves them off.
        /// </summary>
        public static void DisableControlsExcept(Form frm, List<string> exceptionControls, List<string> doNotEnableAgain, bool disableFormClose = false)
        {
            foreach (Control c in frm.Controls)
            {
                if (exceptionControls != null && exceptionControls.Contains(c.Name))
                { }
                else if (!c.Enabled && doNotEnableAgain != null)
                {
                    doNotEnableAgain.Add(c.Name);
                }
                else
                    disableControl(c);
            }
            if (disableFormClose) frm.ControlBox = false;
        }
        public static void disableControl(Control c)
        {
            c.Enabled = false;
        }
        public static void enableControl(Control c)
        {
            c.Enabled = true;
        }
        public static void EnableControlsExcept(Form frm, List<string> doNotEnableAgain, bool enableFormClose = false)
        {
            if (frm == null) return;
            foreach (Control c in frm.Controls)
            {
                if (doNotEnableAgain != null && doNotEnableAgain.Contains(c.Name))
                { }
                else
                    enableControl(c);
            }
            if (enableFormClose) frm.ControlBox = true;
        }
        /// <summary>
        /// Expects ascending, distinct indexes. An empty list gives 0, and a list starting above 0
        /// gives the slot just below its first entry, so [3,4] gives 2. With no free slot under
        /// limit, the result is -1, as for [0,1,2] with limit 3.
        /// </summary>
        public static int getFreeIndex(this List<int> indexes, int limit = -1)
        {
            int cnt = indexes.Count;
            if (cnt == 0) return 0;
            int firstIndex = indexes[0];
            if (firstIndex > 0) return firstIndex - 1;
            int i = 1;
            while (i < indexes.Count && i == indexes[i])
            {
                i++;
            }
            // A gap inside the list is the first free slot, e.g. [0,2] gives 1; after an unbroken
            // run 0..n-1 the slot n is offered if it is below limit, or with no limit (-1).
            if (i < indexes.Count) return i;
            if (limit == -1) return i;
            return i < limit ? i : -1;
        }

    }
}
