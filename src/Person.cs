using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System;

namespace Sugupuu
{
    /// <summary>
    /// A family member with a relationsChain of ';'-separated records, each with colon fields read
    /// as from-id, to-id, gender and relation type.
    /// </summary>
    public class Person
    {
        /// <summary>
        /// Static, so the key order chosen here affects every Person; generateCodes always sets it
        /// to true.
        /// </summary>
        public static bool sortNearestRelativesFirst = true;
        public string getNameKey()
        {
            var namePar = Regex.Replace(name, @" ?\(.*?\)", string.Empty);
            List<string> l1 = Utils.SplitToWordsRegexDigPlusMinusColonPipe(namePar);
            int cnt = l1.Count;
            if (cnt <= 1)
            {
                return namePar;
            }
            return l1[cnt - 1] + " " + l1[0];
        }
        /// <summary>
        /// Looks up an Estonian relation name, trying the full chain, then the genders with only
        /// the last type, then the genders with the last two types, before building a name from the
        /// steps.
        /// </summary>
        public string getRelationNameFromRelationsChain()
        {
            if (relationsChain == "") return "";
            string[] chainArr = relationsChain.Split(';');
            var l1 = chainArr.ToList();
            string fullRel = "";
            string rel = "";
            string hostRel = "";
            List<int> relTypeL = new List<int>();
            List<string> genderL = new List<string>();
            string relGender="";
            string relType="";
            int x = l1.Count;
            for (int i = 0; i < x;i++)
            {
                string[] relA =l1[i].Split(':');
                relType = relA[3];
                relGender = relA[2];
                fullRel += relType + relGender;
                rel += relType;
                hostRel += relType;
                if (i >= x - 2) hostRel += relGender;
                if (i == x - 1) rel += relGender;
                Int32.TryParse(relType, out int rt);
                relTypeL.Add(rt);
                genderL.Add(relGender);
            }
            string relName = "";
                RelationNames.N.TryGetValue(fullRel, out relName);
            // TryGetValue sets relName to null on a miss, which is what these checks test for.
            if (relName != null) return relName;
            RelationNames.N.TryGetValue(rel, out relName);
            if (relName != null) return relName;
            RelationNames.N.TryGetValue(hostRel, out relName);
            if (relName != null) return relName;
            relName = "";
            for (int i = 0; i < relTypeL.Count; i++)
            {
                var y = new RelationTypeAndGender(relTypeL[i], genderL[i]);
                relName += y.relationTypeToString() + "->";
            }
            // Drops the trailing "->".
            relName = relName.Substring(0, relName.Length - 2);
            // The replacements run in this order on the whole text: "isa->poeg" becomes "vend"
            // first, so "isa->poeg->naine" later reads "vend->naine".
            relName = relName.Replace("isa->tütar", "õde");
            relName = relName.Replace("ema->tütar", "õde");
            relName = relName.Replace("isa->poeg", "vend");
            relName = relName.Replace("ema->poeg", "vend");
            relName = relName.Replace("isa->vend", "onu");
            relName = relName.Replace("ema->vend", "onu");
            relName = relName.Replace("isa->õde", "tädi");
            relName = relName.Replace("ema->õde", "tädi");
            relName = relName.Replace("mees->ema", "ämm");
            relName = relName.Replace("naine->ema", "ämm");
            relName = relName.Replace("mees->isa", "äi");
            relName = relName.Replace("naine->isa", "äi");
            relName = relName.Replace("tütar->mees", "väimees");
            relName = relName.Replace("poeg->naine", "minia");
            return relName;
        }

        public string getPersonNamesChainFromRelationsChain(List<Person> personL)
        {
            if (relationsChain == "") return "";
            string[] chainArr = relationsChain.Split(';');
            var l1 = chainArr.ToList();
            int x = l1.Count;
            // A chain with only one record has no people between the two ends, so the result is
            // empty.
            if (x <= 1) return "";
            string chainOfNames = "|->";
            // Skips the last record, so the names listed are the people on the path between the
            // two ends.
            for (int i = 0; i < x - 1; i++)
            {
                string[] recordStr = l1[i].Split(':');
                string personIdStr = recordStr[1];
                if (Int32.TryParse(personIdStr, out int personId))
                {
                    // A person id that is not in personL makes getpersonListPerson return null,
                    // and reading name then throws.
                    chainOfNames += getpersonListPerson(personL, personId, out int ind).name+"->";
                }
            }
            return chainOfNames + "|";
        }
        /// <summary>
        /// Linear scan by pId; returns the first match and its index, or null with ind -1.
        /// </summary>
        public static Person getpersonListPerson(List<Person> personL, int personId, out int ind)
        {
            ind = -1;
            if (personL == null || personL.Count == 0) return null;
            for (int i = 0; i < personL.Count; i++)
                if (personL[i].pId == personId) { ind = i; return personL[i]; }
            return null;
        }
        public void sortListByRelationKey(List<Person> personL)
        {
            // Keys must be built before sorting, because relationsComp compares the stored
            // relationsKey.
            generateRelationKeys(personL);
            personL.Sort(Person.relationsComp);
        }
        public void generateRelationKeys(List<Person> personL)
        {
            int maxNameLen = 0;
            if (personL.Count > 0)
                maxNameLen = personL.Max(p => p.getNameKey().Length);

            foreach (var p in personL)
            {
                // The person calling this gets an empty key, so it sorts ahead of all relatives.
                p.relationsKey = p.pId == pId ? "" : p.getRelationKey(maxNameLen, personL);
            }
        }

        public string getRelationKey(int maxNameLen, List<Person> personL)
        {
            // A person with no chain gets a key starting with "Z", which sorts after the digit-led
            // keys of nearest-first mode.
            if (relationsChain == "") return "Z " + getBirthNameKey(maxNameLen);
            var l1 = relationsChain.Split(';').ToList();
            int cnt = l1.Count; // number of chain records
            string relationsKeyStr = "";
            String relationsTypeKeyStr = getRelChainKey(l1, personL, maxNameLen);
            relationsTypeKey = relationsTypeKeyStr;
            if (sortNearestRelativesFirst)
            {
                // A two-digit chain length leads the key, so closer relatives sort first, e.g.
                // "02..." before "03...".
                relationsKeyStr += String.Format("{0:D2}", cnt);
                relationsKeyStr += relationsTypeKeyStr;
                relationsKeyStr += getRelChainKey(l1, personL, maxNameLen, 1);
            }
            else
                relationsKeyStr += getRelChainKey(l1, personL, maxNameLen, 3);
            return relationsKeyStr;
        }

        /// <summary>
        /// Format 0 gives type letters only, 1 and 3 give letters plus a person key for each
        /// record, and 2 gives person keys only.
        /// </summary>
        private string getRelChainKey(List<string> relChainL, List<Person> personL, int maxNameLen, int relChainFormat = 0)
        {
            StringBuilder relationsKeyStr = new StringBuilder();
            for (int i = 0; i < relChainL.Count; i++)
            {
                var recordStr = relChainL[i].Split(':');
                if (relChainFormat != 2)
                {
                    RelationTypeAndGender relRecord = new RelationTypeAndGender(Convert.ToInt32(recordStr[3]), recordStr[2]);
                    relationsKeyStr.Append(relRecord.relationTypeToKey());
                }
                if (relChainFormat != 0)
                {
                    Person p = getpersonListPerson(personL, Convert.ToInt32(recordStr[1]), out int ind);
                    if (p != null)
                    {
                        // For parent (1) and step-parent (6) records the person key starts with a
                        // gender letter, so mothers ("N", as "A") come before fathers.
                        if (recordStr[3] == "1" || recordStr[3] == "6")
                            relationsKeyStr.Append(p.getGenderBirthNameKey(maxNameLen));
                        else
                            relationsKeyStr.Append(p.getBirthNameKey(maxNameLen));
                    }
                }

            }
            return relationsKeyStr.ToString();
        }
        public string getBirthNameKey(int maxNameLen = 30)
        {
            return String.Format("{0:yyyy-MM-dd}", birth) + getNameKey().PadRight(maxNameLen).Substring(0, maxNameLen);
        }
        public string getGenderBirthNameKey(int maxNameLen = 30)
        {
            // "A" for gender "N" and "B" for anything else, so women come first under ordinal
            // comparison.
            return (gender == "N" ? "A": "B" )+ String.Format("{0:yyyy-MM-dd}", birth) + getNameKey().PadRight(maxNameLen).Substring(0, maxNameLen);
        }
        public void generateCodes(List<Person> personRelatives, string  keyPersonStr, SuguPuuDataSet sPuu)
        {
            // Codes need nearest-first order, so this static flag is forced on for every Person.
            sortNearestRelativesFirst = true;
            sortListByRelationKey(personRelatives);
            for (int pind = 0; pind < personRelatives.Count; pind++)
            {
                personRelatives[pind].code = keyPersonStr+personRelatives[pind].getCodeKey(personRelatives, sPuu);
            }
        }

        /// <summary>
        /// määrab koodi võrdlustepuu isiku kohta
        /// ka child=p, parent=m
        /// vanemsuse juhul genereeritakse child juures parent
        /// child-parent suhte kood, parentString tuleb anda nagu on
        /// ( teisikute olukorra tõttu, kus ühe vanema staatust näidatakse child
        /// juures teiste vanemate vastu, järgmisel juhul pole alati sama lahendust,
        /// juhul kui child polegi selle vanema lapsi) 
        /// abi(3),abi plad
        /// exAbi(4) exAbi, exab plad 
        /// laps(2)
        /// vanem(1) c/p/pp-k-g m/k/km-r-j
        /// Z - Zero - Puude juures
        /// plt(5) pl-s
        /// kplt(6) kpl-s
        /// 2C3-k 0C3-k 1C3-r vanemsuse juures
        /// 0A1-1-j 1A1-1-j 2A1-1-j
        /// </summary>
        /// <param name="personRelatives"></param>
        /// <param name="sPuu"></param>
        public string getCodeKey(List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            if (relationsChain == "") return "";
            var l1 = relationsChain.Split(';').ToList();
            System.Text.StringBuilder codeString = new System.Text.StringBuilder();

            // Indexed by relation type 0..6; 0 for partner (3) and ex-partner (4), so their
            // position number is written only when there is more than one.
            int[] relsTypeOneParent = { -1, 1, 1, 0, 0, 1, 1 };
            for (int recordNr = 0; recordNr < l1.Count; recordNr++)
            {
                var recordStr = l1[recordNr].Split(':');
                int relType = Convert.ToInt32(recordStr[3]);
                // p is the person at field 0 and m the person at field 1 of the record.
                Person p = getpersonListPerson(personRelatives, Convert.ToInt32(recordStr[0]), out int ind);
                Person m = getpersonListPerson(personRelatives, Convert.ToInt32(recordStr[1]), out int ind2);
                int curParentNr = getNumberInRelation(p, m, relType, personRelatives, sPuu);
                int maxParentNr = getMaxNumberInRelation(p, relType, personRelatives, sPuu);
                if (m != null && (relsTypeOneParent[relType] != 0 || maxParentNr != 1))
                    codeString.Append(maxParentNr < 10 ? curParentNr.ToString() : curParentNr.ToString("00"));
                // Type letters here differ from relationTypeToKey: V parent, VK step-parent, L
                // child, A partner, E ex-partner, LK step-child, Z anything else.
                String relStr = relType == 1 ? "V" : relType == 6 ? "VK" : relType == 2 ? "L" : relType == 3 ? "A" : relType == 4 ? "E" : relType == 5 ? "LK" : "Z";
                codeString.Append(relStr);
                if (relType == 1) codeString.Append(getParentsRelationStr(p, m, personRelatives, sPuu));
                if (relType == 6) codeString.Append(getStepParentsRelationStr(p, m, personRelatives, sPuu));
                // In a child (2) or step-child (5) record m is the child and p the parent.
                if (relType == 2) codeString.Append(getPartnerNrStr(m, p, personRelatives, sPuu)); //outher outherPartnerNr=2
                if (relType == 5) codeString.Append(getPartnerNrStrForSteps(m, p, personRelatives, sPuu)); //outher outherPartnerNr=2
            }
            return codeString.ToString();
        }
        public string getPartnerNrStr(Person child, Person parent, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            // 1 Abi, 2 Eks, 3...
            int abiNr = getMaxNumberInRelation(parent, 3, personRelatives, sPuu);
            int eksAbiNr = getMaxNumberInRelation(parent, 4, personRelatives, sPuu);
            // Without any partner or ex-partner of the parent, no position number is needed.
            if (abiNr == 0 && eksAbiNr == 0) return ""; // kui pole ühtegi ühte suhte staatust ei siis pole vaja arvukuse arvestamist
            int childPartnerNr = getMaxNumberInRelation(child, 1, personRelatives, sPuu);
            if (childPartnerNr <= 1) return "X"; // laps on ühe vanemaga või teadmata vanemaga
            // praegu leiame teise vanema
            // lapsel vanemad alati kindlas järjekorras, 
            // sisestamise alustes programmis kuvatakse vanemad juba getRelationKey(int maxNameLen, List<Person> personL)
            // alati samas järjekorras, UI paigutatakse samas järjekorras, 
            // aga see on ainult ühe lapse korral, võib unustada, aga erinevad järjekorrad loviks
            // lahendus : vanem1nr,0A1A1,0A2A2 ...vanem1nr,p2nr,0A1A1,0A2A2...
            List<Person> parentsNot = new List<Person>() { parent };
            IEnumerable<Person> Personparents = child.relatedLists[1].Except(parentsNot, new PersonEqualityComparer());
            List<Person> pp = Personparents.ToList(); // peaks olema ainult parent2		
            // Assumes the child has at least one other parent; with an empty list, pp[0] throws.
            Person pp2 = pp[0]; // ainult 1 abielu
            int abiPartnerNr = getNumberInRelation(parent, pp2, 3, personRelatives, sPuu); // 0 puudub, hõivatud e puudub
            // Partner number 1 adds nothing; a later partner writes its number, e.g. "2AX".
            if (abiPartnerNr > 0) return abiPartnerNr == 1 ? "" : abiPartnerNr.ToString() + "AX"; // kui abi number on 1, simple pair
            int eksPartnerNr = getNumberInRelation(parent, pp2, 4, personRelatives, sPuu); // 0 puudub
            if (eksPartnerNr > 0) return eksPartnerNr.ToString() + "X"; // simple pair, parent.eksAbi X
            return "X";
        }
        public string getPartnerNrStrForSteps(Person child, Person stepParent, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            int abiNr = getMaxNumberInRelation(stepParent, 3, personRelatives, sPuu);
            int eksAbiNr = getMaxNumberInRelation(stepParent, 4, personRelatives, sPuu);
            if (abiNr == 0 && eksAbiNr == 0) return ""; // kui pole ühtegi ühte suhte staatust ei siis pole vaja arvukuse arvestamist
            int stepChildPartnerNr = getMaxNumberInRelation(child, 6, personRelatives, sPuu);
            if (stepChildPartnerNr <= 1) return "X"; // laps on ühe vanemaga või teadmata vanemaga
            List<Person> parentsNot = new List<Person>() { stepParent };
            IEnumerable<Person> PersonstepParents = child.relatedLists[6].Except(parentsNot, new PersonEqualityComparer());
            List<Person> pp = PersonstepParents.ToList(); // peaks olema ainult parent2		
            Person pp2 = pp[0]; // ainult 1 abielu
            int abiPartnerNr = getNumberInRelation(stepParent, pp2, 3, personRelatives, sPuu); // 0 puudub, hõivatud e puudub
            if (abiPartnerNr > 0) return abiPartnerNr == 1 ? "" : abiPartnerNr.ToString() + "AX"; // kui abi number on 1, simple pair
            int eksPartnerNr = getNumberInRelation(stepParent, pp2, 4, personRelatives, sPuu); // 0 puudub
            if (eksPartnerNr > 0) return eksPartnerNr.ToString() + "X"; // simple pair, parent.eksAbi X
            return "X";
        }
        public string getParentsRelationStr(Person child, Person parent, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            // praegu leiame teise vanema
            // lapsel vanemad alati kindlas järjekorras, 
            // sisestamise alustes programmis kuvatakse vanemad juba getRelationKey(int maxNameLen, List<Person> personL)
            // alati samas järjekorras, UI paigutatakse samas järjekorras, 
            // aga see on ainult ühe lapse korral, võib unustada, aga erinevad järjekorrad loviks
            // lahendus : vanem1nr,0A1A1,0A2A2 ...vanem1nr,p2nr,0A1A1,0A2A2...
            int ChildParentNr = getMaxNumberInRelation(child, 1, personRelatives, sPuu);
            if (ChildParentNr <= 1) return "";
            int parentPartnerNr = getMaxNumberInRelation(parent, 3, personRelatives, sPuu);
            int parentExPartnerNr = getMaxNumberInRelation(parent, 4, personRelatives, sPuu);
            // "Z" marks a parent who has no partner or ex-partner of any kind.
            if (parentPartnerNr == 0 && parentExPartnerNr == 0) return "Z"; // kui pole ühtegi ühte suhte staatust ei siis pole vaja arvukuse arvestamist
            List<Person> parentsNot = new List<Person>() { parent };
            IEnumerable<Person> Personparents = child.relatedLists[1].Except(parentsNot, new PersonEqualityComparer());
            List<Person> pp = Personparents.ToList(); // peaks olema ainult parent2		
            Person pp2 = pp[0];                       // ainult 1 abielu
            int abiParentNr = getNumberInRelation(parent, pp2, 3, personRelatives, sPuu); // 0 puudub, hõivatud e puudub
            // If the two parents are partners, no suffix is written; "X" means they are
            // ex-partners, "Z" that they are neither.
            if (abiParentNr > 0) return ""; // kui onjuba abi kujul, siis parim variant, EXparent abi ei riku seda enam                
            int eksParentNr = getNumberInRelation(parent, pp2, 4, personRelatives, sPuu); // 0 puudub
            if (eksParentNr > 0) return "X"; // simple pair, parent.eksAbi X
            else return "Z";
        }
        public string getStepParentsRelationStr(Person stepChild, Person stepParent, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            // probleem analoogne vanemsuhtega. Tulevaks genereerib alati koode
            // siin ei pruugi silmumidsel oodata greeni, margeneerib ?-ga punase
            int ChildParentNr = getMaxNumberInRelation(stepChild, 6, personRelatives, sPuu);
            if (ChildParentNr <= 1) return "";
            int parentPartnerNr = getMaxNumberInRelation(stepParent, 3, personRelatives, sPuu);
            int parentExPartnerNr = getMaxNumberInRelation(stepParent, 4, personRelatives, sPuu);
            if (parentPartnerNr == 0 && parentExPartnerNr == 0) return "Z"; // kui pole ühtegi ühte suhte staatust ei siis pole vaja arvukuse arvestamist
            List<Person> parentsNot = new List<Person>() { stepParent };
            IEnumerable<Person> PersonParents = stepChild.relatedLists[6].Except(parentsNot, new PersonEqualityComparer());
            List<Person> pp = PersonParents.ToList(); // peaks olema ainult parent2		
            Person pp2 = pp[0];                       // ainult 1 abielu
            int abiParentNr = getNumberInRelation(stepParent, pp2, 3, personRelatives, sPuu); // 0 puudub, hõivatud e puudub
            if (abiParentNr > 0) return ""; // kui onjuba abi kujul, siis parim variant, EXparent abi ei riku seda enam                
            int eksParentNr = getNumberInRelation(stepParent, pp2, 4, personRelatives, sPuu); // 0 puudub
            if (eksParentNr > 0) return "X"; // simple pair, parent.eksAbi X
            else return "Z";
        }

        /// <summary>
        /// tagastab isiku numbri suhte järgi, 0 - pole, -1 error
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="p"></param>
        /// <param name="relType"></param>
        /// <param name="sPuu"></param>
        /// <returns></returns>
        public int getNumberInRelation(Person parent, Person p, int relType, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            // Valid types are 1 to 6; -1 marks a bad type, 0 means p is not in the list, otherwise
            // the 1-based position.
            if (relType < 1 || relType > 6) return -1;
            // The list for each type is loaded once and cached in relatedLists, so later calls
            // reuse its order.
            if (parent.relatedLists[relType] == null) findNodesWithType(parent, relType, personRelatives, sPuu);
            List<Person> c = parent.relatedLists[relType];
            for (int i = 0; i < c.Count; i++)
                if (c[i].pId == p.pId) return i + 1;
            return 0;
        }
        public int getMaxNumberInRelation(Person parent, int relType, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            if (relType < 1 || relType > 6) return -1;
            if (parent.relatedLists[relType] == null) findNodesWithType(parent, relType, personRelatives, sPuu);
            return parent.relatedLists[relType].Count;
        }
        public void findNodesWithType(Person parent, int relType, List<Person> personRelatives, SuguPuuDataSet sPuu)
        {
            if (relType < 1 || relType > 6) return;
            // Index matches the relation type number; slot 0 is unused.
            CompoundRelation[] relA = { null, Rels.rParents, Rels.rChildren, Rels.rPartners, Rels.rExPartners, Rels.rStepChildren, Rels.rStepParents };
            List<Person> personL = sPuu.loadPRelatives(parent.pId, relA[relType]);
            // Only people already among personRelatives are kept, so numbering counts just the
            // relatives being coded.
            personL = personRelatives.Intersect(personL, new PersonEqualityComparer()).ToList(); //Filtreerime ainult reltoodi isikud
            if (relType == 1 || relType == 6)
                personL.Sort(Person.genderComp);
            else
                personL.Sort(Person.birthNameComp);
            parent.relatedLists[relType] = personL;
        }

        /// <summary>
        /// put keys into sort
        /// </summary>
        public static Comparison<Person> nameComp = (p1, p2) => p1.getNameKey().CompareTo(p2.getNameKey());
        public static Comparison<Person> birthComp = (p1, p2) => p1.birth.CompareTo(p2.birth);
        public static Comparison<Person> birthNameComp = (p1, p2) => p1.getBirthNameKey().CompareTo(p2.getBirthNameKey());
        public static Comparison<Person> genderComp = (p1, p2) => p1.getGenderBirthNameKey().CompareTo(p2.getGenderBirthNameKey());
        public static Comparison<Person> relationsComp = (p1, p2) => p1.relationsKey.CompareTo(p2.relationsKey);
        public static Comparison<Person> pIdComp = (p1, p2) => p1.pId.CompareTo(p2.pId);
        public static Comparison<Person> pcurSortComp = (p1, p2) => p1.curSort.CompareTo(p2.curSort);

        /// <summary>
        /// -1 means no id is set yet.
        /// </summary>
        public int pId { get; set; } = -1;
        public string name { get; set; } = "";
        public string nameKey { get; set; } = "";
        public string code { get; set; } = "";
        /// <summary>
        /// The minimum date means "unknown", matching what the date helpers return for an empty or
        /// bad value.
        /// </summary>
        public DateTime birth { get; set; } = DateTime.MinValue;
        public string birthInOut { get; set; } = "";
        public DateTime death { get; set; } = DateTime.MinValue;
        public string deathInOut { get; set; } = "";
        public string gender { get; set; } = "";
        public DateTime controlDate { get; set; } = DateTime.MinValue;
        public string controlDateInOut { get; set; } = "";
        public DateTime marriage { get; set; } = DateTime.MinValue;
        public string marriageInOut { get; set; } = "";
        public string mobile { get; set; } = "";
        public string phone { get; set; } = "";
        public string address { get; set; } = "";
        public string email { get; set; } = "";
        public string relationsChain { get; set; } = "";
        public string relationsKey { get; set; } = "";
        public string relationsTypeKey { get; set; } = "";
        public string rootRelation { get; set; } = "";
        public int rootPId { get; set; } = 0;
        /// <summary>
        /// Index is the relation type 1 to 6; null means not loaded yet, filled by
        /// findNodesWithType.
        /// </summary>
        public List<Person>[] relatedLists { get; set; } = new List<Person>[7];
        public int curSort { get; set; } = 0; // hetkel isiku relKey sortimise suund 0: nimi(vend), 1:lapsed(1A1-1-j), 2:vanem(2A1A1), 3:vend(Z vend k), 4:kasulaps+kasuvanem
        public PersonNode node { get; set; } = null; // kui on lisatud puusse
        public int nodeId { get; set; } = -1; // kui on lisatud puusse
    }
}
