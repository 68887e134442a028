/*
 * Holds one text-search setting (the search text, which person fields to search and how to match)
 * and runs it against person data from three sources: the typed dataset, a list of Person objects
 * or the grid view. Each source is first flattened into SearchListItem pairs of person id and
 * text, then findPIdsFromSearchList filters those pairs by mode and returns the ids that match.
 * The two switch methods cycle the field and mode settings and relabel their buttons, so those
 * buttons must be assigned before either is called. expressionString renders the current setting
 * with the same labels the buttons show.
 */
using System;
using System.Collections.Generic;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;

namespace Sugupuu
{
    public class TextFinder : IsJson<TextFinder>
    {
        public enum TextFindModes { Matching = 1, Contains = 2, ContainsOne = 3, ContainsWords = 4, ContainsWord = 5 }
        public TextFindModes findMode = TextFindModes.Matching;
        public enum TextFindFields { Name = 1, All = 2, AllExtended = 3 }
        public TextFindFields findField = TextFindFields.Name;
        public string findTxt = null;

        /// <summary>
        /// ScriptIgnore keeps JavaScriptSerializer from writing the UI controls, so only the three
        /// setting fields above take part in JSON.
        /// </summary>
        [ScriptIgnore]
        public TextBox findTxtTbx = null;
        [ScriptIgnore]
        public Button findTxtBtn = null;
        [ScriptIgnore]
        public Button filterAddFindBtn = null;
        [ScriptIgnore]
        public Button findFieldBtn = null;
        [ScriptIgnore]
        public Button findModeBtn = null;

        /// <summary>
        /// Cycles Name, All, AllExtended and back to Name, and sets the button caption to match the
        /// new value.
        /// </summary>
        public void findFieldSwitch()
        {
            findField = findField == TextFindFields.Name ? TextFindFields.All : findField == TextFindFields.All ? TextFindFields.AllExtended : TextFindFields.Name;
            findFieldBtn.Text = findField == TextFindFields.Name ? "Nimi" : findField == TextFindFields.All ? "Tekstiväljad" : "Txt|Kp|Sugu|K";
        }
        /// <summary>
        /// Steps through the five modes in enum order and wraps from ContainsWord back to Matching,
        /// updating the button caption the same way.
        /// </summary>
        public void findModeSwitch()
        {
            findMode = findMode == TextFindModes.Matching ? TextFindModes.Contains : findMode == TextFindModes.Contains ? TextFindModes.ContainsOne : findMode == TextFindModes.ContainsOne ? TextFindModes.ContainsWords : findMode == TextFindModes.ContainsWords ? TextFindModes.ContainsWord : TextFindModes.Matching;
            findModeBtn.Text = findMode == TextFindModes.Matching ? "Vastavusotsing" : findMode == TextFindModes.Contains ? "Sisaldab" : findMode == TextFindModes.ContainsOne ? "Sisaldab ühte" : findMode == TextFindModes.ContainsWords ? "Sisaldab sõnu" : "Sisaldab sõna";
        }

        /// <summary>
        /// Returns null, not an empty list, when Matching gets blank search text or the mode is not
        /// one of the five handled here. Matching builds a regex, so the search words must appear
        /// in order. The Contains modes test plain substrings and the Words modes compare whole
        /// word lists.
        /// </summary>
        public static List<int> findPIdsFromSearchList(string findName, TextFindModes findMode, List<SearchListItem> findL)
        {
            if (findMode == TextFindModes.Matching)
            {
                Regex findRegex = regExFromFindTxt(findName);
                if (findRegex == null) return null;
                return findL.Where(r => findRegex.Match(r.txt).Success).Select(r => r.pId).ToList();
            }
            else if (findMode == TextFindModes.Contains)
            {
                // Any capital letter in the search makes the test case-sensitive. Otherwise both
                // sides are uppercased. For example, "tamm" matches "Mari Tamm" because "MARI
                // TAMM" contains "TAMM", but "Tamm" does not match "TAMMIK".
                bool capitalSearch = findName.Any(char.IsUpper);
                IEnumerable<string> findWordL = capitalSearch ? findName.SplitToWords(' ') : findName.SplitToWords(' ').Select(s => s.ToUpper());
                if (capitalSearch)
                    return findL.Where(r => findWordL.All(s => r.txt.Contains(s))).Select(r => r.pId).ToList();
                return findL.Where(r => findWordL.All(s => r.txt.ToUpper().Contains(s))).Select(r => r.pId).ToList();
            }
            else if (findMode == TextFindModes.ContainsOne)
            {
                bool capitalSearch = findName.Any(char.IsUpper);
                IEnumerable<string> findWordL = capitalSearch ? findName.SplitToWords(' ') : findName.SplitToWords(' ').Select(s => s.ToUpper());
                if (capitalSearch)
                    return findL.Where(r => findWordL.Any(s => r.txt.Contains(s))).Select(r => r.pId).ToList();
                return findL.Where(r => findWordL.Any(s => r.txt.ToUpper().Contains(s))).Select(r => r.pId).ToList();
            }
            else if (findMode == TextFindModes.ContainsWords)
            {
                bool capitalSearch = findName.Any(char.IsUpper);
                IEnumerable<string> findWordL = capitalSearch ? findName.SplitToWordsRegexDig() : findName.SplitToWordsRegexDig().Select(s => s.ToUpper());
                if (capitalSearch)
                    return findL.Where(r => !findWordL.Except(r.txt.SplitToWordsRegexDig()).Any()).Select(r => r.pId).ToList();
                return findL.Where(r => !findWordL.Except(r.txt.ToUpper().SplitToWordsRegexDig()).Any()).Select(r => r.pId).ToList();
            }
            else if (findMode == TextFindModes.ContainsWord)
            {
                bool capitalSearch = findName.Any(char.IsUpper);
                IEnumerable<string> findWordL = capitalSearch ? findName.SplitToWordsRegexDig() : findName.SplitToWordsRegexDig().Select(s => s.ToUpper());
                if (capitalSearch)
                    return findL.Where(r => findWordL.Intersect(r.txt.SplitToWordsRegexDig()).Any()).Select(r => r.pId).ToList();
                return findL.Where(r => findWordL.Intersect(r.txt.ToUpper().SplitToWordsRegexDig()).Any()).Select(r => r.pId).ToList();
            }
            return null;
        }

        public static List<int> findPIdsFromPersonTable(string findTxt, TextFindModes findMode, TextFindFields findField, SuguPuuDataSet sPuu)
        {
            List<SearchListItem> findL;
            // The default branch serves AllExtended and any other value.
            switch (findField)
            {
                case TextFindFields.Name:
                    findL = getSearchListFromName(sPuu);
                    break;
                case TextFindFields.All:
                    findL = getSearchListFromAllFields(sPuu);
                    break;
                default:
                    findL = getSearchListFromAllExtendedFields(sPuu);
                    break;
            }
            return findPIdsFromSearchList(findTxt, findMode, findL);
        }

        public static List<int> findPIdsFromPersonL(string findName, TextFindModes findMode, TextFindFields findField, List<Person> personL)
        {
            return findPIdsFromSearchList(findName, findMode, findField == TextFindFields.Name ? getSearchListFromName(personL) : findField == TextFindFields.All ? getSearchListFromAllFields(personL) : getSearchListFromAllExtendedFields(personL));
        }
        public static List<int> findPIdsFromGridView(string findName, TextFindModes findMode, TextFindFields findField, DataGridView personGV)
        {
            return findPIdsFromSearchList(findName, findMode, findField == TextFindFields.Name ? getSearchListFromName(personGV) : findField == TextFindFields.All ? getSearchListFromAllFields(personGV) : getSearchListFromAllExtendedFields(personGV));
        }

        public static List<SearchListItem> getSearchListFromName(SuguPuuDataSet sPuu)
        {
            // Names are taken as stored, without the Trim the other builders apply.
            return sPuu.Person.Select(p => new SearchListItem { pId = p.PersonId, txt = p.Name }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllFields(SuguPuuDataSet sPuu)
        {
            // Fields are joined with '|' into one string, so a Contains word can hit any field. In
            // Matching mode a ".+" gap can cross fields: "Mari Tallinn" matches a name followed
            // later by an address.
            return sPuu.Person.Select(p => new SearchListItem { pId = p.PersonId, txt = $"{p.Name.Trim()}|{p.Mobile.Trim()}|{p.Phone.Trim()}|" +
                $"{p.Email.Trim()}|{p.Address.Trim()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllExtendedFields(SuguPuuDataSet sPuu)
        {
            // Field order matters in Matching mode because the regex words must appear in
            // sequence. Dates and gender are rendered to text by the extension helpers first.
            return sPuu.Person.Select(p => new SearchListItem { pId = p.PersonId, txt = $"{p.Name.Trim()}|{p.Gender.genderString()}|" +
            $"{p.Birth.stringDDMMYYYY()}|{p.Death.stringDDMMYYYY()}|{p.RootRelation}|{p.Code}|{p.Marriage.stringDDMMYYYY()}|" +
                $"{p.Mobile.Trim()}|{p.Phone.Trim()}|{p.Email.Trim()}|{p.Address.Trim()}|" +
                $"{p.ControlDate.stringDDMMYYYY()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromName(List<Person> personL)
        {
            return personL.Select(p => new SearchListItem { pId = p.pId, txt = p.name }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllFields(List<Person> personL)
        {
            return personL.Select(p => new SearchListItem { pId = p.pId, txt = $"{p.name.Trim()}|{p.mobile.Trim()}|{p.phone.Trim()}|" +
                $"{p.email.Trim()}|{p.address.Trim()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllExtendedFields(List<Person> personL)
        {
            return personL.Select(p => new SearchListItem { pId = p.pId, txt = $"{p.name.Trim()}|{p.gender.genderString()}|" +
            $"{p.birth.stringDDMMYYYY()}|{p.death.stringDDMMYYYY()}|{p.rootRelation}|{p.code}|{p.marriage.stringDDMMYYYY()}|" +
                $"{p.mobile.Trim()}|{p.phone.Trim()}|{p.email.Trim()}|{p.address.Trim()}|" +
                $"{p.controlDate.stringDDMMYYYY()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromName(DataGridView personGV)
        {
            // Columns are looked up by their grid names, and each row's personIdGV cell must hold
            // a boxed int for the cast to succeed.
            return personGV.Rows.Cast<DataGridViewRow>().Select(p => new SearchListItem { pId = (int)p.Cells["personIdGV"].Value, txt = $"{p.Cells["NameGV"].Value.ToString().Trim()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllFields(DataGridView personGV)
        {
            return personGV.Rows.Cast<DataGridViewRow>().Select(p => new SearchListItem { pId = (int)p.Cells["personIdGV"].Value, txt = $"{p.Cells["NameGV"].Value.ToString().Trim()}" + 
                $"|{p.Cells["MobileGV"].Value.ToString().Trim()}|{p.Cells["PhoneGV"].Value.ToString().Trim()}|{p.Cells["EmailGV"].Value.ToString().Trim()}" +
                $"|{p.Cells["AddressGV"].Value.ToString().Trim()}" }).ToList();
        }

        public static List<SearchListItem> getSearchListFromAllExtendedFields(DataGridView personGV)
        {
            // The four date cells are cast straight to DateTime, so these columns must hold
            // DateTime values in every row for the cast to succeed.
            return personGV.Rows.Cast<DataGridViewRow>().Select(p => new SearchListItem
            {
                pId = (int)p.Cells["personIdGV"].Value,
                txt = $"{p.Cells["NameGV"].Value.ToString().Trim()}|{p.Cells["GenderGV"].Value.ToString().Trim().genderString()}" +
                $"|{((DateTime)(p.Cells["BirthGV"].Value)).stringDDMMYYYY()}|{((DateTime)(p.Cells["DeathGV"].Value)).stringDDMMYYYY()}" +
                $"|{p.Cells["RootRelationGV"].Value.ToString().Trim()}|{p.Cells["CodeGV"].Value.ToString().Trim()}" +
                $"|{((DateTime)(p.Cells["MarriageGV"].Value)).stringDDMMYYYY()}|{p.Cells["MobileGV"].Value.ToString().Trim()}" +
                $"|{p.Cells["PhoneGV"].Value.ToString().Trim()}|{p.Cells["EmailGV"].Value.ToString().Trim()}" +
                $"|{p.Cells["AddressGV"].Value.ToString().Trim()}" +
                $"|{((DateTime)(p.Cells["ControlDateGV"].Value)).stringDDMMYYYY()}" }).ToList();
        }

        /// <summary>
        /// Turns the search text into an unanchored regex whose words must appear in order, with at
        /// least one character between neighbours. For example, "Mari Tamm" gives "Mari.+Tamm.*",
        /// which matches "Mari Tamm" but not "MariTamm". A backslash-space keeps a space inside one
        /// word.
        /// </summary>
        public static Regex regExFromFindTxt(string findTxt)
        {
            if (findTxt == "") return null;
            findTxt = findTxt.Replace(@"\\ ", @"\ZZZ "); // Protects escapesequence for findTxt's regexp \ZZZ
            findTxt = findTxt.Replace(@"\ ", "\u00A0").Trim(); //Replaces masked blanks in searchtext with special space after protection for backslash
            // A second check is needed because text of only blanks becomes empty only after Trim.
            if (findTxt == "") return null;
            List<string> words = findTxt.SplitToWords(' ');
            for (int i = 0; i < words.Count; i++)
            {
                words[i] = words[i].Replace(@"\ZZZ", @"\"); //Reinsert masked backslash
                words[i] = words[i].Replace("\u00A0", " "); //Reinsert masked blank
                words[i] = Regex.Escape(words[i]); //Preserve regexp character interpretation
            }
            // The case rule is the same as in the other modes: any capital letter turns IgnoreCase
            // off. The masked backslash's placeholder does not count.
            return findTxt.Replace(@"\ZZZ", "").Any(char.IsUpper) ? new Regex($"{string.Join(".+", words)}.*") : new Regex($"{string.Join(".+", words)}.*", RegexOptions.IgnoreCase);
        }

        /// <summary>
        /// Returns an empty string when there is no search text. Otherwise returns
        /// Tekstiotsing(text,field,mode), using the same captions the switch methods put on the
        /// buttons.
        /// </summary>
        public string expressionString()
        {
            if (string.IsNullOrEmpty(findTxt)) return "";
            var expression = $"Tekstiotsing({findTxt},";
            expression += findField == TextFindFields.Name ? "Nimi" : findField == TextFindFields.All ? "Tekstiväljad" : "Txt|Kp|Sugu|K";
            expression += ",";
            expression += findMode == TextFindModes.Matching ? "Vastavusotsing" : findMode == TextFindModes.Contains ? "Sisaldab" : findMode == TextFindModes.ContainsOne ? "Sisaldab ühte" : findMode == TextFindModes.ContainsWords ? "Sisaldab sõnu" : "Sisaldab sõna";
            expression += ")";
            return expression;
        }
    }

    /// <summary>
    /// Pairs a person id with the flattened text that the finder methods test. Each builder
    /// produces one item per person or grid row.
    /// </summary>
    public class SearchListItem
    {
        public int pId;
        public string txt;
    }
}
