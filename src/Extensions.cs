/*
 * Extension helpers for message boxes, gender and date display, and for lists of Person. The list
 * helpers fill derived fields (name keys, dates parsed from text fields, genders guessed from
 * first names), sort by a grid column index, and build lookup dictionaries keyed by pId, nodeId,
 * node code or birth-name key. fillDateTimeFromInOut and fillInOutDates convert in opposite
 * directions between the DateTime fields and their text counterparts, using DateTime.MinValue for
 * an empty date. The indexes that must be unique either throw on a duplicate key or return null
 * and report the clashing person.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sugupuu
{
    public static class StringExtensions 
    {
        public static object ErrorMessage(this string emessage, string emessage2 = "!!!", object retval = null)
        {
            // Blocks until the user closes the box, then hands back retval so the call can sit
            // inside a return statement.
            MessageBox.Show(emessage, emessage2, MessageBoxButtons.OK);
            return retval;
        }
        public static object Message(this string message, string message2 = "", object retval = null)
        {
            MessageBox.Show(message, message2, MessageBoxButtons.OK);
            return retval;
        }
        public static string genderString(this string gender)
        {
            // Every value other than "M", including an empty gender, maps to "NAINE".
            return gender == "M" ? "MEES" : "NAINE";
        }
    }
    public static class DateTimeExtensions
    {
        public static string stringDDMMYYYY(this DateTime dateTime)
        {
            // DateTime.MinValue stands for "no date" and prints as an empty string.
            return dateTime == DateTime.MinValue ? "" : dateTime.ToString("dd.MM.yyyy");
        } 
    }
    public static class PersonLExtensions
    {
        public static List<Person> fillPersonNameKey(this List<Person> recordL)
        {
            foreach (Person person in recordL)
                person.nameKey = Utils.getNameKey(person.name);
            return recordL;
        }
        public static List<Person> pSort(this List<Person> personL, int sortColumn, System.ComponentModel.ListSortDirection? sortD)
        {

            // Column -1 means no sorting, and the same list instance is returned.
            if (sortColumn == -1)
                return personL;
            // Maps grid column index to a Person property name; some columns share a property, so
            // 11 and 12 both sort by controlDate.
            Dictionary<int, string> sortedColsD = new Dictionary<int, string>
            {   { 0, nameof(Person.nameKey)},
                { 1, nameof(Person.gender)},
                { 2, nameof(Person.birth)},
                { 3, nameof(Person.death)},
                { 4, nameof(Person.relationsKey)},
                { 5, nameof(Person.code)},
                { 6, nameof(Person.marriage)},
                { 7, nameof(Person.mobile)},
                { 8, nameof(Person.phone)},
                { 9, nameof(Person.address)},
                { 10, nameof(Person.email)},
                { 11, nameof(Person.controlDate)},
                { 12, nameof(Person.controlDate)},
                { 13, nameof(Person.pId)},
                { 14, nameof(Person.relationsKey)},
                { 15, nameof(Person.nameKey)}
            };
            string colName;
            // An unmapped column index returns the list unsorted.
            if (!sortedColsD.TryGetValue(sortColumn, out colName))
                return personL;
            // Ascending only when a direction is given and it is not Descending; a null direction
            // sorts descending. The property is looked up by reflection for every element, and a
            // new list is returned.
            return sortD.HasValue && sortD != System.ComponentModel.ListSortDirection.Descending ?
                    personL.OrderBy(p => p.GetType().GetProperty(colName).GetValue(p)).ToList() :
                    personL.OrderByDescending(p => p.GetType().GetProperty(colName).GetValue(p)).ToList();
        }
        public static void fillDateTimeFromInOut(this List<Person> personL)
        {
            DateTime dateTime = DateTime.MinValue;
            foreach (Person p in personL)
            {
                // A text that fails to parse leaves the DateTime field as MinValue, the same as an
                // empty text.
                p.birth = Utils.dateOrYearsControl(p.birthInOut, out dateTime, true) ? dateTime : DateTime.MinValue;
                p.death = Utils.dateOrYearsControl(p.deathInOut, out dateTime, true) ? dateTime : DateTime.MinValue;
                p.controlDate = Utils.dateOrYearsControl(p.controlDateInOut, out dateTime, true) ? dateTime : DateTime.MinValue;
                p.marriage = Utils.dateOrYearsControl(p.marriageInOut, out dateTime, true) ? dateTime : DateTime.MinValue;
            }
        }
        public static List<Person> fillGenderFromName(this List<Person> personL)
        {
            foreach (Person p in personL)
            {
                // Existing genders are kept; only empty ones are guessed.
                if (p.gender != "")
                    continue;
                List<string> namesL = Utils.SplitToNames(p.name);
                if (!namesL.Any())
                    continue;
                // The gender is taken from the first name token only.
                p.gender = Names.getGender(namesL[0]);
            }
            return personL;
        }
        public static void fillInOutDates(this List<Person> personL)
        {
            int n = personL.Count;
            Person p;
            for (int i = 0; i < n; i++)
            {
                p = personL[i];
                // Writes the dd.MM.yyyy form, the text counterpart of the fields set by
                // fillDateTimeFromInOut.
                p.birthInOut = p.birth == DateTime.MinValue ? "" : p.birth.ToString("dd.MM.yyyy");
                p.deathInOut = p.death == DateTime.MinValue ? "" : p.death.ToString("dd.MM.yyyy");
                p.controlDateInOut = p.controlDate == DateTime.MinValue ? "" : p.controlDate.ToString("dd.MM.yyyy");
                p.marriageInOut = p.marriage == DateTime.MinValue ? "" : p.marriage.ToString("dd.MM.yyyy");
            }
        }
        public static Dictionary<int, Person> pIdIndex(this List<Person> personL)
        {
            Dictionary<int, Person> pIdIndex = new Dictionary<int, Person>();
            foreach (Person p in personL)
                pIdIndex.Add(p.pId, p);
            return pIdIndex;
        }
        public static Dictionary<int, Person> changedPersonPIdIndex(this List<Person> personL, List<Person> oldPersonL)
        {
            Dictionary<int, Person> oldPersonIndex = pIdIndex(oldPersonL);
            Dictionary<int, Person> changedPersonIndex = new Dictionary<int, Person>();
            bool hasOldPerson = false;
            Person oldP;
            var pComparer = new PersonEqualityComparerData();
            foreach (Person p in personL)
            {
                // A person counts as changed when its pId is absent from the old list or its data
                // differs; persons present only in the old list are not reported.
                hasOldPerson = oldPersonIndex.TryGetValue(p.pId, out oldP);
                if (hasOldPerson && pComparer.Equals(p, oldP))
                    continue;
                changedPersonIndex.Add(p.pId, p);
            }
            return changedPersonIndex;
        }
        public static Dictionary<int, int> nodeIdIndex(this List<Person> personL)
        {
            Dictionary<int, int> nIdIndex = new Dictionary<int, int>();
            foreach (Person p in personL)
            {
                // Maps nodeId to pId; a repeated nodeId throws.
                nIdIndex.Add(p.nodeId, p.pId);
            }
            return nIdIndex;
        }
        public static Dictionary<string, Person> nCodeIndex(this List<Person> personL, out Person errorP)
        {
            errorP = null;
            Dictionary<string, Person> nCodeIndex = new Dictionary<string, Person>();
            foreach (Person p in personL)
                if (p.node != null && p.node.nCode != "")
                {
                    // On a duplicate code the whole index is dropped: null is returned and errorP
                    // holds the person already indexed under that code.
                    if (nCodeIndex.TryGetValue(p.node.nCode, out errorP))
                        return null;
                    nCodeIndex.Add(p.node.nCode, p);
                }
            return nCodeIndex;
        }
        public static Dictionary<string, Person> birthNameIndex(this List<Person> personL, out Person errorP)
        {
            errorP = null;
            Dictionary<string, Person> birthNameIndex = new Dictionary<string, Person>();
            string birthNameKey;
            foreach (Person p in personL)
            { 
                birthNameKey = p.getBirthNameKey(30);
                // Same contract as nCodeIndex: a repeated birth-name key returns null with the
                // earlier person in errorP. Unlike nCodeIndex, every person gets a key.
                if (birthNameIndex.TryGetValue(birthNameKey, out errorP))
                    return null;
                birthNameIndex.Add(birthNameKey, p);
            }
            return birthNameIndex;
        }
    }

}
