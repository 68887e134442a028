using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.ComponentModel;

using CsvHelper;

namespace Sugupuu
{

  public static class SPuuExtensions
  {

    // Load current data (code, name, parents) into list
    // Person - into List<Person>
    // and continue with Relative row 
    public static List<Person> loadPersons(this SuguPuuDataSet sPuu, bool allData = false)
    {
      if (sPuu == null) return new List<Person>();

      if (!allData)
        return (from r in sPuu.Person
                select new Person()
                {
                  pId = r.PersonId,
                  name = r.Name,
                  nameKey = r.NameKey,
                  birth = r.Birth,
                  gender = r.Gender,
                  code = r.Code,
                  rootRelation = r.RootRelation,
                  relationsKey = r.RelationsKey
                }).ToList();
      else
        return (from r in sPuu.Person
                select new Person()
                {
                  pId = r.PersonId,
                  name = r.Name,
                  nameKey = r.NameKey,
                  birth = r.Birth,
                  death = r.IsDeathNull() ? DateTime.MinValue : r.Death,
                  gender = r.Gender,
                  code = r.Code,
                  controlDate = r.IsControlDateNull() ? DateTime.MinValue : r.ControlDate,
                  marriage = r.IsMarriageNull() ? DateTime.MinValue : r.Marriage,
                  mobile = r.Mobile,
                  phone = r.Phone,
                  address = r.Address,
                  email = r.Email,
                  rootRelation = r.RootRelation,
                  relationsKey = r.RelationsKey
                }).ToList();
    }


    // Association relations
    // Calculates List with "add-on" relatives
    // start:List<Person> contains PersonId and relationsChain - as person chain to root person
    // finished List<Person> consists of new elements (with relationsChain and new PersonIds) 
    public static List<Person> loadPCloseRelatives(this SuguPuuDataSet sPuu, List<Person> personL, CloseRelation rel)
    {
      if (rel.self) //Trivial case - filter by gender
      {
        // An empty gender filter means any gender, and the input list is returned as it is, not
        // copied.
        if (rel.gender == "")
          return personL;
		else
		  return personL.Where(p => p.gender == rel.gender).ToList();
      }

      // Relatives has its Person parent relation at index 0; name, birth and gender of the
      // relative are read through it.
      DataRelation pRelatives = sPuu.Relatives.ParentRelations[0];

      IEnumerable<Person> al;
      if (rel.gender == "")
        al = 
             from r in sPuu.Relatives.Where(r => personL.Contains(new Person { pId = r.PersonId }, new PersonEqualityComparer())
             && rel.rTList.Contains(r.RelativeType))
             select new Person()
             {
               pId = r.PersonRelativeId,
               name = r.GetParentRow(pRelatives).Field<string>("Name"),
               birth = r.GetParentRow(pRelatives).Field<DateTime>("Birth"),
			   gender = r.GetParentRow(pRelatives).Field<string>("Gender"),
               relationsChain = personL.getRelCh(r.PersonId) + r.PersonId + ":" + r.PersonRelativeId + ":" + r.GetParentRow(pRelatives).Field<string>("Gender") + ":" + r.RelativeType
             };
      else
        al =
             from r in sPuu.Relatives.Where(r => personL.Contains(new Person { pId = r.PersonId }, new PersonEqualityComparer())
             && rel.rTList.Contains(r.RelativeType)
             && r.GetParentRow(pRelatives).Field<string>("Gender") == rel.gender)
             select new Person()
             {
               pId = r.PersonRelativeId,
               name = r.GetParentRow(pRelatives).Field<string>("Name"),
               birth = r.GetParentRow(pRelatives).Field<DateTime>("Birth"),
			   gender = r.GetParentRow(pRelatives).Field<string>("Gender"),
               relationsChain = personL.getRelCh(r.PersonId) + r.PersonId + ":" + r.PersonRelativeId + ":" + r.GetParentRow(pRelatives).Field<string>("Gender") + ":" + r.RelativeType
             };

      // One person reached through several links keeps only the first chain found, because
      // Distinct compares pId only.
      return al.Distinct(new PersonEqualityComparer()).ToList();
    }


    // Loads into returned (new) List<Person> all relatives gained by (nested) rel.rOps operation
    // runs iteratively, beginning from List<Person> personL 
    // on each loop new List is filled with relatives (with single rel.rLeaf), added and new loop repeated
    public static List<Person> loadPRelatives(this SuguPuuDataSet sPuu, List<Person> personL, CompoundRelation rel)
    {
      List<Person> alldata = personL;
      List<Person> nextdata = alldata;

      // The sign of rCycle picks the mode: positive means return only the last pass, zero or
      // negative means return everything gathered. The absolute value is the number of passes, so
      // -3 and 3 both run three passes.
      int itNr = rel.rCycle > 0 ? rel.rCycle : -rel.rCycle;

      // itNr of zero is only decremented, so with rCycle 0 the loop ends only when a pass finds
      // nobody new.
      bool toTheBottom = rel.rCycle <= 0;

      while (true)
      {
        // A leaf with no operator is one direct relation step; everything else recurses through
        // left and right.
        if (!rel.rOp.HasValue && rel.rLeaf != null)
        {
          nextdata = sPuu.loadPCloseRelatives(nextdata, rel.rLeaf);
        }
        else
        {
          // A compound relation first evaluates its left side from the current list; Chain then
          // feeds that result into the right side, while the set operators evaluate the right side
          // from the same current list.
          var leftRLoad = sPuu.loadPRelatives(nextdata, rel.left);
          switch (rel.rOp)
          {
            case RelationOps.Chain:
              {
                nextdata = sPuu.loadPRelatives(leftRLoad, rel.right);
              }
              break;
            default:
              {
                var rightRLoad = sPuu.loadPRelatives(nextdata, rel.right);
                switch (rel.rOp)
                {
                  case RelationOps.Union:
                    nextdata = leftRLoad.Union(rightRLoad, new PersonEqualityComparer()).ToList();
                    break;
                  case RelationOps.Intersect:
                    nextdata = leftRLoad.Intersect(rightRLoad, new PersonEqualityComparer()).ToList();
                    break;
                  case RelationOps.Except:
                    nextdata = leftRLoad.Except(rightRLoad, new PersonEqualityComparer()).ToList();
                    break;
                }
                // Union, Intersect and Except already drop duplicates by pId; this extra Distinct
                // also covers an operator value not matched above, where nextdata stays as it was.
                nextdata = nextdata.Distinct(new PersonEqualityComparer()).ToList();
              }
              break;
          }
        }

        if (nextdata.Count == 0)
        {
          break;
        }
        // A single pass with a positive cycle count returns only what that pass found, without
        // merging it into the starting list.
        if (itNr == 1 && !toTheBottom)
        {
          break;
        }

        // Drop people already collected before merging, so the next pass starts only from newly
        // found relatives; with a cycle count of 3 the loop stops after three such merges or
        // earlier when a pass finds no one new.
        nextdata = nextdata.Except(alldata, new PersonEqualityComparer()).ToList();
        alldata = alldata.Union(nextdata, new PersonEqualityComparer()).ToList();
        if (itNr == 1)   //initial itNr was non-zero, to the bottom
        {
          break;
        }
        else
          itNr--;
      }

      // rChLengthFilter counts links in relationsChain, split on ';'. Positive keeps only chains
      // of exactly that many links, negative keeps chains up to that many, and zero keeps all. For
      // example, -2 keeps parent and grandparent but not great-grandparent.
      if (rel.rChLengthFilter == 0)
        return toTheBottom ? alldata : nextdata;                           // Return List limited by total number of loop repetitions (as rel.rCycle)
      else if (rel.rChLengthFilter > 0)  // Cut off from both ends, return finalized list -  only fix length is filtered out
        return toTheBottom ? (alldata.Where(r => r.relationsChain.Split(';').Length == rel.rChLengthFilter).ToList()) :            // Fix level, to the bottom
                             (nextdata.Where(r => r.relationsChain.Split(';').Length == rel.rChLengthFilter).ToList());
      else
        return toTheBottom ? (alldata.Where(r => r.relationsChain.Split(';').Length <= -rel.rChLengthFilter).ToList()) :             // Limit level, to the bottom 
                             (nextdata.Where(r => r.relationsChain.Split(';').Length <= -rel.rChLengthFilter).ToList());
    }


    public static List<Person> loadPRelatives(this SuguPuuDataSet sPuu, int pId, CompoundRelation rel)
    {
      // Take initial  List personL<Person> by input pId
      List<Person> personL = sPuu.getPersonLFromPId(pId).ToList();
      if (!personL.Any()) //Person not found
        return personL;

      return finalPRelatives(sPuu.loadPRelatives(personL, rel), rel);
    }

    private static List<Person> finalPRelatives(List<Person> personL, CompoundRelation rel)
    {
      if (rel.relChainRegEx != null)
      {
        if (!rel.relChainRegExFail)
          personL = personL.Where(p => rel.relChainRegEx.Match(p.relationsChain.Trim()).Success).ToList();
        else
          personL = personL.Where(p => !rel.relChainRegEx.Match(p.relationsChain.Trim()).Success).ToList();
      }

      if (rel.generationsFilterL != null)
        personL = personL.Where(p => rel.generationsFilterL.Contains(calcGenerationIndex(p))).ToList();

      return personL;
    }

    private static int calcGenerationIndex(Person p)
    {
      var rChain = p.relationsChain;
      // An empty chain means the person is the starting person, who is generation 0.
      if (rChain == null || rChain == "")      // Just to be sure 
        return 0;

      // Generation index equals upward links minus downward links, matched by gender M or N
      // followed by link type digit. Types 2 and 5 add one and types 1 and 6 subtract one, so a
      // chain of two links of type 2 gives 2.
      Regex m = new Regex(":[MN]:[16]");
      Regex f = new Regex(":[MN]:[25]");

      return f.Matches(rChain).Count - m.Matches(rChain).Count;
    }

    // for use inside loadPRelatives(...) - returns Person from parameter
    private static IEnumerable<Person> getPersonLFromPId(this SuguPuuDataSet sPuu, int pId)
    {
      return sPuu.Person.Select(r => new Person()
      {
        pId = r.PersonId,
        name = r.Name,
        birth = r.Birth,
		gender = r.Gender
      }).Where(p => p.pId == pId);
    }

    //searches for person in List
    private static string getRelCh(this List<Person> personL, int personId)
    {
      foreach (var p in personL)
        if (p.pId == personId)
          return (p.relationsChain == "" ? "" : p.relationsChain + ";");
      return null;
    }

    // Labels each person by rId - by RootPId - in root person!!
    // iterates  rIdL in pairs 

    // fills root       by rPersonL!! - calls fillRootRelations(personL, pIdIndex, pRelatives, rootPId)
    public static bool fillRootRelations(this SuguPuuDataSet sPuu, List<int> rIdL, List<Person> personL)
    {
      if (rIdL == null || !personL.Any()) return false;

      // Reset relations, create List "index" Dictionary<int, Person> pIdIndex 
      for (int i = 0; i < personL.Count; i++)
      {
        // Reset first so people not reached by any root stay with an empty key and the loop below
        // can find them.
        personL[i].rootRelation = "";
        personL[i].relationsKey = "";
      }
      var pIdIndex = personL.pIdIndex();

      // Set root relations - in pairs
      sPuu.fillRootRelations(rIdL, personL, pIdIndex);

      // Run out remaining elements, create and set new root relations
      Person remPerson;
      // Anyone not reached from the current roots still has an empty relationsKey, so they become
      // a new root. Each pass labels that root's whole tribe, which keeps the loop from choosing
      // the same person again. The rIdL list passed in is extended in place.
      while ((remPerson = personL.Where(p => p.relationsKey == "").FirstOrDefault()) != null)
      {
        // rootPId is positive for someone already placed under a root, and then the person becomes
        // a new root. A negative value is taken as the stored root id with its sign removed.
        remPerson.rootPId = remPerson.rootPId >= 0 ? remPerson.pId : -remPerson.rootPId;
        sPuu.fillRootRelations(remPerson.rootPId, personL, pIdIndex);
        rIdL.Add(remPerson.rootPId);
      }

      return true;
    }


    // Args: today's root person, List<Person> to update, Dictionary<int, Person> pIdIndex -  contains all mapped Persons
    // fills (updates) List<Person> of all root person's relatives with relation names
    // then copies this to personL list, which contains all persons of Sugupuu
    public static void fillRootRelations(this SuguPuuDataSet sPuu, int rIdNew, List<Person> personL, Dictionary<int, Person> pIdIndex)
    {
      List<Person> pRelatives;

      Person rootPerson = sPuu.getPersonFromPId(rIdNew);
      // Load root person's relatives 
      pRelatives = sPuu.loadPRelatives(rIdNew, Rels.rTribalsAll);

      // Process List<Person> of the root person's relatives
      pRelatives.fillRootRelations(rootPerson);

      // Copy updated relation data to List<Person> personL based on index
      personL.writeRelationsInto(pIdIndex, pRelatives, rootPerson.pId);
    }

    // Project rIdL - pair of root person proccessed
    // personL - List all persons in tribe 
    // pIdIndex - Dictionary created from personL
    private static void fillRootRelations(this SuguPuuDataSet sPuu, List<int> rIdL, List<Person> personL, Dictionary<int, Person> pIdIndex)
    {
      List<Person> pRelatives;

      Person rootPerson;
      for (int i = 0; i < rIdL.Count; i++)
      {
        rootPerson = sPuu.getPersonFromPId(rIdL[i]);
        // Load root person's relatives 
        pRelatives = sPuu.loadPRelatives(rIdL[i], Rels.rTribalsAll);

        // Process List<Person> of the root person's relatives
        pRelatives.fillRootRelations(rootPerson);

        // Copy updated relation data to List<Person> personL based on index
        personL.writeRelationsInto(pIdIndex, pRelatives, rootPerson.pId);
      }
    }

    // Updates List parameter!!
    private static List<Person> fillRootRelations(this List<Person> pRelatives, Person rootPerson)
    {
      for (int i = 0; i < pRelatives.Count; i++)
      {
        if (pRelatives[i].pId == rootPerson.pId)
        {
          pRelatives[i].rootRelation = "ISE";
          // The root person is "ISE" with key "00A"; every other relative gets a name and a key
          // built from its chain, limited by the 30 argument.
          pRelatives[i].relationsKey = "00A";
          continue;
        }

        pRelatives[i].rootRelation = pRelatives[i].getRelationNameFromRelationsChain() + " " + pRelatives[i].getPersonNamesChainFromRelationsChain(pRelatives);
        pRelatives[i].relationsKey = pRelatives[i].getRelationKey(30, pRelatives);
      }

      return pRelatives;
    }


    //returns Person pId by IDictionary Index - writes into List container
    //rId - iterated by cycles rootP relatives's pId's - copies root person's relatives as updated in new List into tech field "RootId" - using index!  
    private static void writeRelationsInto(this List<Person> personL, Dictionary<int, Person> pIdIndex, List<Person> pRelatives, int rId)
    {
      Person dicPerson;
      foreach (var p in pRelatives)
        if (pIdIndex.TryGetValue(p.pId, out dicPerson))
        {
          // A later root overwrites earlier values, so a person in two tribes keeps the data of
          // the last root processed.
          dicPerson.rootPId = rId;
          dicPerson.rootRelation = p.rootRelation;
          dicPerson.relationsKey = p.relationsKey;
        }
    }


    // Labels each person by rId - by RootPId - number of tribe for the root person - ie number of root person!!
    // uses overloaded methods
    public static bool fillPersonCodes(this SuguPuuDataSet sPuu, List<int> rIdL, List<Person> personL)
    {
      if (rIdL == null || !personL.Any()) return false;

      // Create List "index" Dictionary<int, Person> pIdIndex, reset code
      for (int i = 0; i < personL.Count; i++)
        personL[i].code = "";
      var pIdIndex = personL.pIdIndex();

      // Set person codes - each code's root = 0 
      sPuu.fillPersonCodes(rIdL, personL, pIdIndex, 0);

      // Run out remaining, - rootPId - last rootPId: 0, 0R, 1R ... iRootPId ...
      // Generate new code - "0" for first - "iRootPId" for others
      Person remPerson;
      // Same pattern as for root relations: an empty code marks a person not yet in any tribe. New
      // roots are numbered from the current root count, so the code suffix follows its position in
      // rIdL.
      while ((remPerson = personL.Where(p => p.code == "").FirstOrDefault()) != null)
      {
        remPerson.rootPId = remPerson.rootPId >= 0 ? remPerson.pId : -remPerson.rootPId;
        sPuu.fillPersonCodes(remPerson.rootPId, personL, pIdIndex, rIdL.Count);
        rIdL.Add(remPerson.rootPId);
      }

      return true;
    }

    // Overloaded method - result - updates List<Person> and List<int> rootPIdL
    private static void fillPersonCodes(this SuguPuuDataSet sPuu, List<int> rIdL, List<Person> personL, Dictionary<int, Person> pIdIndex, int begI)
    {
      string code;
      List<Person> pRelatives;

      Person rootPerson;
      for (int i = 0; i < rIdL.Count; i++, begI++)
      {
        // The first root gets code prefix "0" and later roots get "<index>R", for example "2R" for
        // the third root.
        code = begI == 0 ? "0" : begI + "R";

        rootPerson = sPuu.getPersonFromPId(rIdL[i]);
        pRelatives = sPuu.loadPRelatives(rIdL[i], Rels.rTribalsAll);

        rootPerson.generateCodes(pRelatives, code, sPuu);
        personL.writeCodesInto(pIdIndex, pRelatives, rootPerson.pId);
      }
    }

    // Overloaded method - overloaded method - updates List<Person> only, no need rootPIdL
    private static void fillPersonCodes(this SuguPuuDataSet sPuu, int rIdNew, List<Person> personL, Dictionary<int, Person> pIdIndex, int begI)
    {
      string code = begI == 0 ? "0" : begI + "R";
      List<Person> pRelatives;

      Person rootPerson = sPuu.getPersonFromPId(rIdNew);
      pRelatives = sPuu.loadPRelatives(rIdNew, Rels.rTribalsAll);

      rootPerson.generateCodes(pRelatives, code, sPuu);
      personL.writeCodesInto(pIdIndex, pRelatives, rootPerson.pId);
    }


    //returns Person pId by IDictionary Index - writes into List container
    //rId - iterated by cycles rootP relatives's pId's - copies root person's relatives as updated in new List into tech field "RootId" - using index!  
    private static void writeCodesInto(this List<Person> personL, Dictionary<int, Person> pIdIndex, List<Person> pRelatives, int rId)
    {
      Person dicPerson;
      foreach (var p in pRelatives)
        if (pIdIndex.TryGetValue(p.pId, out dicPerson))
        {
          dicPerson.code = p.code;
          dicPerson.rootPId = rId;   // another way of setting root person - see writeRelationsInto
        }
    }

    // XML utilites

    // Specific - internal XML file name
    public static SuguPuuDataSet loadDataFromXMLToDataSet(this SuguPuuDataSet sPuu, string fName = "Sugupuu.xml")
    {
      if (!File.Exists(fName))
      {
          // ErrorMessage returns its last argument, cast here, so the caller receives null on
          // failure.
          return (SuguPuuDataSet)StringExtensions.ErrorMessage("Faili " + fName + " pole kettal!", "!!!", null);
      }

      // BeginLoadData turns off notifications and constraints while reading; EndLoadData turns
      // them back on and can throw if the loaded rows break them.
      foreach (DataTable t in sPuu.Tables)
        t.BeginLoadData();

      try
      {
        sPuu.ReadXml(fName);      // XML contains all deleted records
      }
      catch
      {
        return (SuguPuuDataSet)StringExtensions.ErrorMessage("XML faili lugemisviga!", "!!!", null);
      }

      foreach (DataTable t in sPuu.Tables)
      {
        try
        {
          t.EndLoadData();        // Merge rows from xml that have been deleted
        }
        catch
        {
          return (SuguPuuDataSet)StringExtensions.ErrorMessage("XML faili lugemisviga!", "!!!", null);
        }
      }

      if (sPuu.Person.Rows.Count == 0)
        return (SuguPuuDataSet)StringExtensions.ErrorMessage("XML fail vigane või puuduvad kirjed!", "!!!", null);

      // AcceptChanges marks the loaded rows as unchanged so they do not count as edits.
      sPuu.AcceptChanges();     // clear

      return sPuu;
    }


    // Common data clone routine when fill forms; specific file name any type readable

    public static SuguPuuDataSet sPuuClone(this SuguPuuDataSet sPuu)
    {
      SuguPuuDataSet newSPuu = new SuguPuuDataSet();

      // Constraints are switched off while tables load one at a time, so Relatives rows can arrive
      // before their Person rows exist; turning them back on checks the finished set and throws on
      // a broken link.
      newSPuu.EnforceConstraints = false;

      newSPuu.Person.Load(sPuu.Person.CreateDataReader());
      newSPuu.Relatives.Load(sPuu.Relatives.CreateDataReader());
      newSPuu.Config.Load(sPuu.Config.CreateDataReader());

      newSPuu.EnforceConstraints = true;

      return newSPuu;
    }

    //string configString - default
   public static SuguPuuDataSet loadDataFromCsvToDataSet(this SuguPuuDataSet sPuu, string fName)
    {
      if (!File.Exists(fName))
      {
          return (SuguPuuDataSet)StringExtensions.ErrorMessage("Faili " + fName + " pole kettal!", "!!!", null);
      }

      // A null return means a read or code error has already been shown to the user.
      List<Person> personL = readCsvToPersonL(new List<Person>(), fName).fillPersonNodesFromCode();
      if (personL == null) return null;

      return sPuu.writePersonLToDataSet(personL).fillDataSetConfigForCsv(personL);
    }

    public static SuguPuuDataSet fillDataSetConfigForCsv(this SuguPuuDataSet sPuu,List<Person>personL)
    {
      // Create root list
      List<int> rootPIdL = personL.findRoots();

      // Create/Update Config table
      if (rootPIdL.Any())
        sPuu.setConfig(rootPIdL, rootPIdL[0], rootPIdL[0], -1, null, new ViewFilter());
      else
        sPuu.setConfig(rootPIdL, -1, -1, -1, null, new ViewFilter());

      return sPuu;
    }

    public static List<Person> readCsvToPersonL(this List<Person> personL, string fName)
    {
      if (personL == null) return null;

      using (var sr = new StreamReader(fName, Encoding.UTF8))
      using (var csvR = new CsvReader(sr))
      {
        csvR.Configuration.RegisterClassMap<PersonMap>();
        // Headers are matched in lower case, so column names in the file are case-insensitive.
        // Header and missing-field checks are switched off, so absent columns leave default
        // values.
        csvR.Configuration.PrepareHeaderForMatch = (header, index) => header.ToLower();

        csvR.Configuration.HeaderValidated = null;
        csvR.Configuration.MissingFieldFound = null;

        personL = csvR.GetRecords<Person>().ToList();
      }

      if (personL.Count == 0)
        return (List<Person>)StringExtensions.ErrorMessage("Failis puudusid isikukirjed!", "!!!", null);

      // DateTime and Gender into each new element
      personL.fillDateTimeFromInOut();
      personL = personL.fillGenderFromName();

      // Fiter!!! - remove all empty rows from List <- CSV created with overhead at end
      personL = personL.Where(p => p.name != null && p.name != "").ToList();

      // set Id for List Element, also further from code
      for (int i = 0; i < personL.Count; i++)
        personL[i].nodeId = i + 1;

      return personL;
    }

    // List<Person> to DataSet





    //fillPersonNodesFromCode 
    //    person.node.nCode - the normalised code, by which the person's children find it
    //    person.node.tokenL - the code split into tokens
    //    person.node.links - the links made from the tokens
    // 0. sets node = null if code "" 
    // 1. indexes the persons by nCode
    // 2. calls fillPersonNodesParentsLinks - parent and child links
    // 3. calls fillExtraRelationsLinks and fillSecondParentLinks - links between two parents and to the second parent
    private static List<Person> fillPersonNodesFromCode(this List<Person> personL)
    {
      if (personL == null) return null;

      // Code to tokenL
      foreach (var person in personL)
      {
        string str = person.code == null ? "" : person.code.Trim();

        // skips empties - not all persons have initial code - ie (later) new root persons have code "".
        if (str == "")   // must happen first ones only
        {
          person.node = null;
          continue;
        }
        // for nonZero code - split code on tokenL
        person.node = new PersonNode();
        if (!person.node.splitCodeToTokens(str))
            return (List<Person>)StringExtensions.ErrorMessage("Isiku " + person.name + " " + person.birthInOut + " koodi " + person.code +
                                " lugemisel süntaksiviga!", "!!!", null);
      }

      // index the persons by nCode
      Person checkFirstPerson;
      // Codes must be unique and so must name plus birth; on failure checkFirstPerson holds the
      // person involved.
      Dictionary<string, Person> nCodeIdx = personL.nCodeIndex(out checkFirstPerson);
      if (nCodeIdx == null)
          return (List<Person>)StringExtensions.ErrorMessage("Isiku " + checkFirstPerson.name + " " + checkFirstPerson.birthInOut + " kood " + checkFirstPerson.code +
                                                       " pole unikaalne!", "Süntaksiviga!", null);
      if (personL.birthNameIndex(out checkFirstPerson) == null)
          return (List<Person>)StringExtensions.ErrorMessage("Isiku " + checkFirstPerson.name + " " + checkFirstPerson.birthInOut + " nimi ja sünniaeg pole unikaalsed!", "Süntaksiviga!", null);

      // Order matters: parent links must exist before partner links can be added, and partner
      // links must exist before second parents can be resolved.
      return personL.fillPersonNodesParentsLinks(nCodeIdx).fillExtraRelationsLinks().fillSecondParentLinks();
    }


    // fillPersonNodesParentsLinks
    // Call from fillPersonNodesFromCode
    // updates List<Person>
    //    person.node.nCode - to link person to mapped person parent (~Codes) - which serves as index
    //    person.node.tokenL - node code converted chopped code into tokens - for link creation
    private static List<Person> fillPersonNodesParentsLinks(this List<Person> personL, Dictionary<string, Person> nCodeIdx)
    {
      if (personL == null) return null;

      Person parent;

      foreach (var child in personL)
      {
        if (child.node == null) continue;

        // root persons
        int tokenLCount = child.node.tokenL.Count;
        // A code made of a single "R" token is a tribe root and has no parent to link.
        if (tokenLCount == 1 && child.node.tokenL[0].tType == "R")
        {
          continue;
        }

        // parents
        string childCode = child.node.nCode;
        string tokenBack = child.node.tokenL[tokenLCount - 1].tokenStr;
        string tokenTypeBack = child.node.tokenL[tokenLCount - 1].tType;
        int tokenNrBack = child.node.tokenL[tokenLCount - 1].tokenNr;

        if (!childCode.EndsWith(tokenBack))   // has been checked before - seems it's redundand
            return (List<Person>)StringExtensions.ErrorMessage("Isiku " + child.name + " " + child.birthInOut + " kood " + child.code + " vigane!",
                                                         "Süntaksiviga!", null);
        // The parent code is the child's code without its last token, so it must already belong to
        // another person.
        string parentCode = childCode.Substring(0, childCode.Length - tokenBack.Length);
        if (!nCodeIdx.TryGetValue(parentCode, out parent))
            return (List<Person>)StringExtensions.ErrorMessage("Tabelis isikule koodiga " + childCode + " puudu isik koodiga " + parentCode, "Viga!", null);

        //Link parent info     // Person with ORIGINAL nodeId is a parent
        TreeLink nTLDad = new TreeLink();
        nTLDad.nodeId = child.nodeId;
        // Link type
        nTLDad.linkType = (tokenTypeBack == "V" ? 1 : (tokenTypeBack == "L" ? 2 :
                          (tokenTypeBack == "A" ? 3 : (tokenTypeBack == "E" ? 4 :
                          (tokenTypeBack == "l" ? 5 : (tokenTypeBack == "v" ? 6 : 7))))));
        nTLDad.linkTypeNr = tokenNrBack;       // stands for : 0,2,...,8 - postponed for 2. parent of child
        parent.node.links.Add(nTLDad);

        //Link child info               // Person being processed is a child
        TreeLink nTLChild = new TreeLink();
        nTLChild.nodeId = parent.nodeId;
        // Link type
        nTLChild.linkType = (tokenTypeBack == "L" ? 1 : (tokenTypeBack == "V" ? 2 : (tokenTypeBack == "A" ? 3 : (tokenTypeBack == "E" ? 4 :
                           (tokenTypeBack == "v" ? 5 : (tokenTypeBack == "l" ? 6 : 7))))));
        // A -1 on the child's parent link marks the second parent as not yet resolved;
        // linkSecondParent looks only at such links.
        nTLChild.linkTypeNr = -1;
        child.node.links.Add(nTLChild);
      }

      return personL;
    }


    // fillExtraRelationsLinks
    // Call from fillPersonNodesFromCode
    // 1. checks step patterns in two parents ONLY - if some translates to next generation!
    // 2. then adds 2 more coherent links: 11 and 12 for both parents - set between them
    private static List<Person> fillExtraRelationsLinks(this List<Person> personL)
    {
      if (personL == null) return null;

      //Collapse redundand (step) parents
      foreach (var person in personL)
      {
        if (person.node == null) continue;   // null - used only for  grouping in tables by tribe [root person's code]

        // Collapse redundand step parents, both natural and adoption - i.e. Step - Father's parent = Step - Mother's consorts
        if (!personL.extraLinkParents(person, false))
          return null;
        if (!personL.extraLinkParents(person, true))
          return null;
      }

      return personL;
    }

    private static bool extraLinkParents(this List<Person> personL, Person child, bool isStep)
    {
      Person parent1, parent2;
      string prefix = isStep ? "kasu" : "";

      List<TreeLink> parentTLinks;
      if(!isStep)
        parentTLinks = child.node.links.Where(l => l.linkType ==  1).ToList();
      else
        parentTLinks = child.node.links.Where(l => l.linkType == 6).ToList();

      int plCount = parentTLinks.Count;
      // Fewer than two parents of one kind means there is no couple to link; more than two is an
      // input error.
      if (plCount < 2)
        return true;
      if (plCount > 2)
        return (bool)StringExtensions.ErrorMessage("Tabelis isikule " + child.name + " " + child.birthInOut + " kirjeldatud liiga palju " + 
                               prefix + "vanemaid!!", "Viga!", false);

      // nodeId is 1-based and equals the position in the list at this stage.
      parent1 = personL[parentTLinks[0].nodeId - 1];
      parent2 = personL[parentTLinks[1].nodeId - 1];

      // Code to parent 1
      int tokenCount = parent1.node.tokenL.Count;
      string parent1ExtraTypeBack = parent1.node.tokenL[tokenCount - 1].extraType;

      // Code to parent 2
      int tokenCount2 = parent2.node.tokenL.Count;

      // Unknown parent, skip 
      if (parent1.node.tokenL[tokenCount - 1].tokenNr == -1 || parent2.node.tokenL[tokenCount2 - 1].tokenNr == -1)  // unknown genus - no info
        return true; // till now only unknown linkTypeNr-s have been set here

      // No extra tokens, skip
      if (parent1ExtraTypeBack == "Z" || parent2.node.tokenL[tokenCount2 - 1].extraType == "Z")
        return true;

      if (parent1ExtraTypeBack != parent2.node.tokenL[tokenCount2 - 1].extraType)
        return (bool)StringExtensions.ErrorMessage("Tabelis isiku " + child.name + " " + child.birthInOut + " " +
                                prefix + "vanemate seos kirjeldatud vigaselt!!", "Viga!", false);

      // Controll codes
      if (parent1ExtraTypeBack != "Z" && parent1ExtraTypeBack != "X" && parent1ExtraTypeBack != "")
        return (bool)StringExtensions.ErrorMessage("Tabelis isiku " + child.name + " " + child.birthInOut + " "
                              + prefix + "vanemate seos kirjeldatud vigaselt!!", "Viga!", false);

      bool isEx = parent1ExtraTypeBack == "X";

      // Create coherent link between parents
      extraLinkParents12(parent1, parent2, isEx);
      extraLinkParents12(parent2, parent1, isEx);

      return true;
    }

    private static void extraLinkParents12(Person parent1, Person parent2, bool isEx)
    {
      TreeLink nTL12 = new TreeLink();
      int linkType = isEx ? 4 : 3;
      int parent12NewNumber;

      // Each new partner link on a parent takes the first free number among existing partner
      // numbers of that type, or 1 when there are none.
      List<int> parentCouplesNumbers = parent1.node.links.Where(l => l.linkType == linkType).Select(l => l.linkTypeNr).ToList();
      if (parentCouplesNumbers.Count == 0)
        parent12NewNumber = 1;
      else
        parent12NewNumber = parentCouplesNumbers.getFreeIndex(-1);

      nTL12.linkType = linkType;
      nTL12.nodeId = parent2.nodeId;     // because calling with parent2, parent1 are the right order
      nTL12.linkTypeNr = parent12NewNumber;          // stands for : 0,2,...,8 - postponed for 2. parent of child
      parent1.node.links.Add(nTL12);
    }


    // set steps and adoption in both ways to child-parent
    private static void extraLinkChildParent2(Person child, Person parent2, bool isStep)
    {
      TreeLink nTL = new TreeLink();

      int linkType = isStep ? 5 : 2;

      nTL.linkType = linkType;
      nTL.nodeId = child.nodeId;
      nTL.linkTypeNr = -1;               // starting linkTypeNr, once:  -1 = not set (by code)
      parent2.node.links.Add(nTL);

      nTL = new TreeLink();
      linkType = isStep ? 6 : 1;
      nTL.linkType = linkType;
      nTL.nodeId = parent2.nodeId;       // parent2 nodeId
      nTL.linkTypeNr = -1;               // starting linkTypeNr, once:  -1 (not set)
      child.node.links.Add(nTL);
    }

    // Call from fillPersonNodesFromCode
    // 1. searches step and natural second parent in one pass (from single Change):
    //       a. looks step second, natural, adopt or step natural parents respectively
    //       b. checks err, empties, finds partner and gender
    //       c. looks for exists partners in alternative TreeLink type List
    //       d. number of couples with finds; if no - sets, then error if more than 1 alternative TreeLink found
    // 2. if found: writes gender-second parent by child pId into node.links List
    // 3. errors - returns List<Person> == null

    private static List<Person> fillSecondParentLinks(this List<Person> personL)
    {
      if (personL == null) return null;

      foreach (var child in personL)
      {
        if (child.node == null) continue;  //null - used only for  grouping in tables by tribe [rootPerson's code]

        //Link second parent info
        if(!personL.linkSecondParent(child, false))
          return null;
        if (!personL.linkSecondParent(child, true))
          return null;
      }

      return personL;
    }

    private static bool linkSecondParent(this List<Person> personL, Person child, bool isStep)
    {
      // Check if non-zero
      Person parent1, parent2;

      List<TreeLink> parentTLinks;
      if (!isStep)
        parentTLinks = child.node.links.Where(l => l.linkType == 1 && l.linkTypeNr == -1).ToList();
      else
        parentTLinks = child.node.links.Where(l => l.linkType == 6 && l.linkTypeNr == -1).ToList();

      // Only a child with exactly one unresolved parent link of this kind is handled. Once a
      // second parent is added, the same child is not processed again.
      if (parentTLinks.Count != 1)
        return true;

      // Check extra token - must be set, if not - problem, exit, no more check required
      int tokenCount = child.node.tokenL.Count;
      string childExtraTypeBack = child.node.tokenL[tokenCount - 1].extraType;
      int childExtraNr = child.node.tokenL[tokenCount - 1].extraNr;

      if (childExtraTypeBack == "X" && childExtraNr == 0)        // skip, step father error-link not set
        return true;

      parent1 = personL[parentTLinks[0].nodeId - 1];    // Find first parent

      // Look for same token type back - in associated TreeLink lists
      List<TreeLink> childParentTLinks;
      if (childExtraTypeBack == "X")
        childParentTLinks = parent1.node.links.Where(l => l.linkType == 4).ToList();
      else if (childExtraTypeBack == "" || childExtraTypeBack == "a")
        childParentTLinks = parent1.node.links.Where(l => l.linkType == 3).ToList();
      else
        return (bool)StringExtensions.ErrorMessage("Tabelis isiku " + child.name + " " + child.birthInOut + " 2. vanema viide vigane!",
                              "Viga!", false);

      int clpCount = childParentTLinks.Count;

      if (clpCount == 0 && childExtraTypeBack == "")
        return true;

      // An unmarked plain parent token means partner number 1.
      if (childExtraTypeBack == "" && childExtraNr == 0)
        childExtraNr = 1;

      parent2 = getSecondParent(personL, childParentTLinks, childExtraNr);
      if (parent2 == null)
        return (bool)StringExtensions.ErrorMessage("Tabelis isiku " + child.name + " " + child.birthInOut + " 2. vanema viide vigane!",
                              "Viga!", false);

      // NON-DUPLICATE - create link
      extraLinkChildParent2(child, parent2, isStep);

      return true;
    }

    // Finds 2nd parent among parent's partners
    private static Person getSecondParent(List<Person> personL, 
                                                    List<TreeLink> parentPartnersLinks, int partnerNr)
    {
      // A partner with the wanted number is used directly, and duplicate numbers count as an
      // error. Failing that, exactly one unnumbered partner is accepted, but only if the wanted
      // number is the next free one.
      List<TreeLink> pLTemp = parentPartnersLinks.Where(l => l.linkTypeNr == partnerNr).ToList();
      if (pLTemp.Count > 1) return null;
	  if (pLTemp.Count == 1) return personL[pLTemp[0].nodeId - 1];

      // ... else ... pLTemp == 0 - look for new records - where linkTypeNr == -1
      pLTemp = parentPartnersLinks.Where(l => l.linkTypeNr == -1).ToList();
      if (pLTemp.Count != 1) return null;

      // calculate free nr
      int newNr;
      List<int> nrL = parentPartnersLinks.Select(l => l.linkTypeNr).Where(nr => nr >= 0).ToList();
      if (nrL.Count == 0)
        newNr = 1;
      else
        newNr = nrL.getFreeIndex(-1);

      if (newNr != partnerNr)       // search from begging - as numbered - 0, 2, ...
        return null;
	  return personL[pLTemp[0].nodeId - 1];
    }

    // Calculates/Converst List<Person> to new XML file: Sugupuu.xml
    // There is NO root person pID in csv, only in XML! Code = root 2-deep!!
    // nodeId from code FROM 0!!!!!!!!!!!!! -- +1 for Person!!!
    //
    // Struktureering
    // 0. converts nodeId to pId
    // 1. Generating Child and Parent1, Parent2 rows - creates into DataSet Person & Relative
    // 2. Exception handling - errors:
    //       - empty Person name
    //       - others?
    // 3. General error handling - empty/most required columns/cells/values
    // 4. returns DataSet
    public static SuguPuuDataSet writePersonLToDataSet(this SuguPuuDataSet sPuu, List<Person> personL)
    { 
      // clear
      sPuu.Clear();

      // Fill DataTable - creates only "used" rows!!
      SuguPuuDataSet.PersonRow nPerson = sPuu.Person.NewPersonRow();
      Person person;
      DateTime result = DateTime.MinValue;
      SuguPuuDataSet.RelativesRow nRelative;
      for (int i = 0; i < personL.Count; i++)
      {
        // Rows with an empty name are skipped, but they still keep their list position; that
        // position is what replaceNodeIdWithPId indexes by.
        if (personL[i].name == "") continue;

        nPerson = sPuu.Person.NewPersonRow();
        person = personL[i];
        nPerson["Code"] = person.code;
        nPerson["Name"] = person.name;
        nPerson["Birth"] = Utils.dateOrYearsControl(person.birthInOut, out result, true) ? result : DateTime.MinValue;
        nPerson["Death"] = Utils.dateOrYearsControl(person.deathInOut, out result, true) ? result : DateTime.MinValue;
        nPerson["Gender"] = person.gender;
        nPerson["ControlDate"] = Utils.dateOrYearsControl(person.controlDateInOut, out result, true) ? result : DateTime.MinValue;
        nPerson["Marriage"] = Utils.dateOrYearsControl(person.marriageInOut, out result, true) ? result : DateTime.MinValue;
        nPerson["Mobile"] = person.mobile;
        nPerson["Phone"] = person.phone;
        nPerson["Address"] = person.address;
        nPerson["Email"] = person.email;

        sPuu.Person.Rows.Add(nPerson);

        // PersonId is filled by the column's auto-increment as soon as the row is added, so it can
        // be copied back right away.
        person.pId = (int)nPerson["PersonId"];
      }
      sPuu.Person.AcceptChanges();

      // Link targets are still 1-based list positions and must become PersonIds before Relatives
      // rows are written.
      personL.replaceNodeIdWithPId();

      // Generate Relatives pId for pId
      nRelative = sPuu.Relatives.NewRelativesRow();
      int parentId = 0;
      int childId;

      int tlCount;
      for (int i = 0; i < personL.Count; i++)
      {
        person = personL[i];
        if (person.node == null || person.node.links.Count == 0) continue;

        // swap ids, finalized nodeId - pId
        tlCount = person.node.links.Count;
        childId = person.pId;
        for (int j = 0; j < tlCount; j++)
        {
          parentId = person.node.links[j].nodeId;
          int linkType = person.node.links[j].linkType;

          nRelative = sPuu.Relatives.NewRelativesRow();
          // Every link on a person becomes a row with that person as PersonId and the linked
          // person as PersonRelativeId, so both directions end up stored.
          nRelative["PersonId"] = childId;
          nRelative["PersonRelativeId"] = parentId;
          nRelative["RelativeType"] = linkType;
          sPuu.Relatives.Rows.Add(nRelative);
        }
      }
      sPuu.Relatives.AcceptChanges();

      return sPuu;
    }

    //nodeId-s stand for code of person - from 1 -> must be read from grid or List, they MUST be in ascending order - or whas is code in column Id?!!!
    // no need - PersonId from Generator / identity
    private static void replaceNodeIdWithPId(this List<Person> personL)
    {
      int codeBasedPid;
      for (int i = 0; i < personL.Count; i++)
      {
        personL[i].nodeId = personL[i].pId;
        if (personL[i].node != null)
        {
          for (int j = 0; j < personL[i].node.links.Count; j++)
          {
            codeBasedPid = personL[i].node.links[j].nodeId - 1;
            personL[i].node.links[j].nodeId = personL[codeBasedPid].pId;
          }
        }
      }
    }

    // Create List of root persons - in two steps 
    // 1. calculates where nCode contains - root person has only single token, namely "? R" - to mark root start
    // 2. after these look up for the rest - "" with no any token
    // Ordered above list, then added ""-s with bigger pId order
    private static List<int> findRoots(this List<Person> personL)
    {
      System.Text.RegularExpressions.Regex rootRegex = new System.Text.RegularExpressions.Regex(@"(\d)+R");
      // A root has a code that is only digits followed by R, for example "3R", and roots are
      // ordered by that number. People with an empty code come after them in list order.
      List<int> rootPIdL = (from person in personL
                            where person.node != null && rootRegex.Match(person.node.nCode.Trim()).Value == person.node.nCode.Trim()
                            orderby Convert.ToInt32(person.node.nCode.Trim().Substring(0, person.node.nCode.Trim().IndexOf('R')))
                            select person.pId).ToList();
      List<int> personWoNoderootPIdL = (from person in personL
                                        where person.code.Trim() == ""
                                        select person.pId).ToList();
      return (personWoNoderootPIdL.Any() ? rootPIdL.Concat(personWoNoderootPIdL).ToList() : rootPIdL);
    }

    // Write into Config table ints.
    // name, value=intToStr, index(0), 
    private static SuguPuuDataSet.ConfigRow createConfigIntRow(this SuguPuuDataSet sPuu, string name, int intValue)
    {
      SuguPuuDataSet.ConfigRow nConfig = sPuu.Config.NewConfigRow();

      nConfig["Name"] = name;
      nConfig["Value"] = intValue.ToString();
      nConfig["Type"] = "Int";

      return nConfig;
    }


    // Read Config DataTable ints
    public static int getConfigInt(this SuguPuuDataSet sPuu, string name, int defValue = -1)
    {
      List<SuguPuuDataSet.ConfigRow> rowL = sPuu.Config.Where(r => r.Name == name && r.Type == "Int").ToList();
      if (rowL.Count == 0)
        return defValue;

      int t;
      return (Int32.TryParse(rowL[0].Value, out t)? t : defValue);
    }

    // Read Config DataTable boolean
    public static bool getConfigBoolean(this SuguPuuDataSet sPuu, string name, bool defValue = false)
    {
      List<SuguPuuDataSet.ConfigRow> rowL = sPuu.Config.Where(r => r.Name == name && r.Type == "Boolean").ToList();
      if (rowL.Count == 0)
        return defValue;

      bool t;
      return (bool.TryParse(rowL[0].Value, out t) ? t : defValue);
    }

    // Read Config DataTable int list
    public static List<int> getConfigIntList(this SuguPuuDataSet sPuu, string name, int defValue = -1)
    {
      List<int> retV = new List<int>();

      if (sPuu == null) return retV;

      List<SuguPuuDataSet.ConfigRow> rowL = sPuu.Config.Where(r => r.Name == name && r.Type == "Int").ToList();
      if (rowL.Count == 0)
        return retV;

      // The list length is the highest stored Index plus one; any gap, or a value that does not
      // parse, is filled with defValue.
      int listL = rowL.Max(r => r.Index) + 1;
      retV = new List<int>(listL);
      for (int i = 0; i < listL; i++)
        retV.Add(defValue);

      int t;
      foreach (var r in rowL)
        if (Int32.TryParse(r.Value, out t))
          retV[r.Index] = t;

      return retV;
    }

    // Read Config DataTable json
    public static string getConfigJson(this SuguPuuDataSet sPuu, string name, string defValue = null)
    {
      List<SuguPuuDataSet.ConfigRow> rowL = sPuu.Config.Where(r => r.Name == name && r.Type == "Json").ToList();
      if (rowL.Count == 0)
        return defValue;

      return rowL[0].Value;
    }

    // Save Config DataTable - clear all, write list of ints
    public static void putConfigIntList(this SuguPuuDataSet sPuu, string name, List<int> intList)
    {
      if (sPuu == null) return;

      List<SuguPuuDataSet.ConfigRow> rowL = sPuu.Config.Where(r => r.Name == name && r.Type == "Int").ToList();
      // Old rows for this name are deleted and accepted first, so the new rows with indexes from 0
      // do not mix with stale ones.
      foreach (var r in rowL)
        r.Delete();
      sPuu.Config.AcceptChanges();

      sPuu.setConfigTableIntList(name, intList);
      sPuu.Config.AcceptChanges();
    }

    public static string getPersonNameBirthFromPIdL(this SuguPuuDataSet sPuu, List<int> pIdL)
    {
      string names = "{";
      foreach (var id in pIdL)
        names += sPuu.getPersonNameBirthFromPId(id) + ",";
      // The last comma is cut off; an empty list gives "{}".
      return names.TrimEnd(',') + "}";
    }

    // Used in message boxes
    public static string getPersonNameBirthFromPId(this SuguPuuDataSet sPuu, int pId)
    {
      Person pers = sPuu.getPersonFromPId(pId);

      return (pers == null ? "{}" : pers.name + " " + (pers.birth == DateTime.MinValue ? "" : pers.birth.ToString("dd.MM.yyyy")));
    }

    public static Person getPersonFromPId(this SuguPuuDataSet sPuu, int pId, bool allData = false)
        => (!allData ? 
              (from r in sPuu.Person.Select(r => new Person() { pId = r.PersonId, rootPId = r.IsRootPIdNull() ? 0 : r.RootPId, name = r.Name,
                        birth = r.Birth, gender = r.Gender })
               where r.pId == pId
               select r).FirstOrDefault() :
              (from r in sPuu.Person.Select(r => new Person() { pId = r.PersonId, rootPId = r.IsRootPIdNull() ? 0 : r.RootPId, name = r.Name,
                       gender = r.Gender, birth = r.Birth, death = r.IsDeathNull() ? DateTime.MinValue : r.Death,
                       marriage = r.IsMarriageNull() ? DateTime.MinValue : r.Marriage,
                       mobile = r.Mobile, phone = r.Phone, email = r.Email, address = r.Address,
                       controlDate = r.IsControlDateNull() ? DateTime.MinValue : r.ControlDate })
               where r.pId == pId
               select r).FirstOrDefault());


    // Calculates fields into Person table: NameKey, rootPId, rootRoll, relationsKey, Code
    public static List<Person> calcFillFields(this SuguPuuDataSet sPuu)
    {
      if (sPuu == null) return null;

      // Get root persons
      List<int> rootPIdL = sPuu.getConfigIntList("rootPIdL");

      // Result - used in child forms as dataSource 
      List<Person> personL = sPuu.loadPersons(true);

      // Calc
      personL.fillPersonNameKey();
      // Codes must be filled before root relations because both walk the same root list and may
      // extend it. The extended list is then saved back to the configuration.
      sPuu.fillPersonCodes(rootPIdL, personL);
      sPuu.fillRootRelations(rootPIdL, personL);

      // Persist
      sPuu.putConfigIntList("rootPIdL", rootPIdL);

      // Create pId Lookup/Index
      var pIdIndex = personL.pIdIndex();

      // Rows are written back with notifications off and then accepted, so the calculated fields
      // do not count as user edits.
      sPuu.Person.BeginLoadData();

      int pId;
      Person p;
      foreach (var r in sPuu.Person)
      {
        pId = r.Field<int>("PersonId");
        if (pIdIndex.TryGetValue(pId, out p))
        {
          r.SetField<string>("NameKey", p.nameKey);
          r.SetField<string>("Code", p.code);
          r.SetField<string>("RootRelation", p.rootRelation);
          r.SetField<string>("RelationsKey", p.relationsKey);

          r.SetField<int>("RootPId", p.rootPId);
        }
      }

      sPuu.Person.EndLoadData();

      // Init values
      sPuu.Person.AcceptChanges();

      return personL;
    }


    public static void saveCsv(this SuguPuuDataSet sPuu, List<Person> personL, string fName, int sortColumn, ListSortDirection? sortD = null)
    {
      // Result - used in child forms as dataSource 
      personL = personL.pSort(sortColumn, sortD);

      if (personL.Count == 0)
        return;
 
      personL.fillInOutDates();

      using (var sw = new StreamWriter(fName, false, Encoding.UTF8))
      using (var csvW = new CsvWriter(sw))
      {
        csvW.Configuration.RegisterClassMap<PersonMap>();
        csvW.WriteRecords(personL);
      }
    }

    public static bool setPersonData(this SuguPuuDataSet sPuu, Person p)
    {
      var rows = sPuu.Person.Where(r => r.PersonId == p.pId);

      SuguPuuDataSet.PersonRow row = rows.FirstOrDefault();
      if (row == null)
        return false;

      row.Name = p.name;
      row.Gender = p.gender;
      row.Birth = p.birth;
      row.Death = p.death;
      row.Marriage = p.marriage;
      row.Mobile = p.mobile;
      row.Phone = p.phone;
      row.Email = p.email;
      row.Address = p.address;
      row.ControlDate = p.controlDate;
      sPuu.Person.AcceptChanges();

      return true;
    }

    // Rewrites Config table: current and related person, sorting, root persons, view filter
    public static void setConfig(this SuguPuuDataSet sPuu, List<int> rootPIdL, int curPId, int relatedPId, 
                                                     int sortColumn, ListSortDirection? sortD, 
                                                                                   ViewFilter viewFilter)
    {
      // Config is rebuilt from scratch; any setting not passed here is lost.
      sPuu.Config.Clear();
      sPuu.Config.Rows.Add(configIntRow(sPuu, "curPId", curPId));
      sPuu.Config.Rows.Add(configIntRow(sPuu, "relatedPId", relatedPId));
      sPuu.Config.Rows.Add(configIntRow(sPuu, "sortColumn", sortColumn));

      // sortD is stored as -1 for none, 0 for descending and 1 for ascending.
      var sortDValue = sortD == null ? -1 : (sortD == ListSortDirection.Descending ? 0 : 1);
      sPuu.Config.Rows.Add(configIntRow(sPuu, "sortD", sortDValue));

      sPuu.setConfigTableIntList("rootPIdL", rootPIdL);

      string json = IsJson<ViewFilter>.getJson(viewFilter);
      sPuu.Config.Rows.Add(configJsonRow(sPuu, "viewFilter", json));
      sPuu.Config.AcceptChanges();
    }

    private static SuguPuuDataSet.ConfigRow configIntRow(this SuguPuuDataSet sPuu, string name, int intValue)
    {
      SuguPuuDataSet.ConfigRow nConfig = sPuu.Config.NewConfigRow();

      nConfig["Name"] = name;
      nConfig["Value"] = intValue.ToString();
      nConfig["Type"] = "Int";

      return nConfig;
    }

    private static SuguPuuDataSet.ConfigRow configBooleanRow(this SuguPuuDataSet sPuu, string name, bool booleanValue)
    {
      SuguPuuDataSet.ConfigRow nConfig = sPuu.Config.NewConfigRow();

      nConfig["Name"] = name;
      nConfig["Value"] = booleanValue.ToString();
      nConfig["Type"] = "Boolean";

      return nConfig;
    }

    private static SuguPuuDataSet.ConfigRow configJsonRow(this SuguPuuDataSet sPuu, string name, string jsonValue)
    {
      SuguPuuDataSet.ConfigRow nConfig = sPuu.Config.NewConfigRow();

      nConfig["Name"] = name;
      nConfig["Value"] = jsonValue;
      nConfig["Type"] = "Json";

      return nConfig;
    }

    private static SuguPuuDataSet.ConfigRow configIntListRow(this SuguPuuDataSet sPuu, string name, int intValue, int index)
    {
      SuguPuuDataSet.ConfigRow nConfig = sPuu.Config.NewConfigRow();

      nConfig["Name"] = name;
      nConfig["Value"] = intValue.ToString();
      nConfig["Type"] = "Int";
      nConfig["Index"] = index;

      return nConfig;
    }

    // Write int list into multi valued Config table
    // Writes into rows added to Config DataTable, without AcceptChanges();
    private static void setConfigTableIntList(this SuguPuuDataSet sPuu, string intListName, List<int> intList)
    {
      // An empty list writes no rows, and reading it back then returns an empty list.
      if (intList == null || intList.Count == 0) return;

      for(int i = 0; i < intList.Count; i++)
        sPuu.Config.Rows.Add(sPuu.configIntListRow(intListName, intList[i], i));
    }


    // Check inside List - returns List<Person>
    // of Person related to pId1 via N association relations - stored also in List
    // Does the List contain  pId2?
    public static bool areRelatedViaRels(this SuguPuuDataSet sPuu, int pId1, int pId2, CompoundRelation rel)
    {
      return (sPuu.loadPRelatives(pId1, rel).Contains(new Person { pId = pId2 }, new PersonEqualityComparer()));
    }

  }
}
