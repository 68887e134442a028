using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using CsvHelper;
using static Sugupuu.TextFinder;
using System.Text.RegularExpressions;

namespace Sugupuu
{
    public partial class IsikuAndmed : Form
    {
       /// <summary>
       /// Id of the person shown in the edit panel, with -1 meaning none. It is static, so every
       /// instance and other code share it. The grid's CurrentChanged handler overwrites it, which
       /// is why code that sorts or rebinds the grid saves it and sets it back.
       /// </summary>
       public static int curPId = -1;
        /// <summary>
        /// Second person of the pair the bind buttons act on. The choice dialog or the combo
        /// handler sets it; a value of 0 or less disables every bind button in
        /// refreshBindPersonControls.
        /// </summary>
        public static int relatedPId = -1;
        /// <summary>
        /// Ids of root persons, one per separate tribe. Binding two tribes removes a root, clearing
        /// a relation or makeRootBtn_Click can add one, and deleting persons drops their ids.
        /// </summary>
        public static List<int> rootPIdL = new List<int>();
        /// <summary>
        /// Each of these lists holds its persons in the same order as the matching list box, so the
        /// choice buttons use a list box SelectedIndex directly as an index into the list.
        /// </summary>
        public static List<Person> pChildrenAll = new List<Person>();
        public static List<Person> pParentsAll = new List<Person>();
        public static List<Person> pPartnersAll = new List<Person>();
        public static List<Person> pSistersBrothersAll = new List<Person>();
        public static List<Person> pCustomRel = new List<Person>();
        /// <summary>
        /// All persons sorted by name key, rebuilt in refreshBindCombos;
        /// relatedPersonCbx_SelectedIndexChanged maps a combo index straight into this list.
        /// </summary>
        public static List<Person> pAllBindPersons = new List<Person>();
        // virtual columns 
        public static Dictionary<int, int> gvVirtualColumns = new Dictionary<int, int>
        {
            {0,1 },  {4,2 }
        };

        /// <summary>
        /// Maps accepted upper-case gender spellings to the stored codes M and N. genderControl
        /// trims and upper-cases the input before the lookup, so any spelling missing here is
        /// rejected in the gender box.
        /// </summary>
        public static Dictionary<String, String> genderKeys = new Dictionary<string, string>
        {
             {"M", "M"},{"MEES", "M"},
              {"N", "N"},{"NAINE", "N"}, {"FEMALE", "N"}, {"F", "N"}
        };

        /// <summary>
        /// Relation chosen in relChoiceLbx, set by populateCustomLbx. The add, remove and intersect
        /// relation-filter buttons do nothing while it is null.
        /// </summary>
        public static CompoundRelation rCustom = null;
        /// <summary>
        /// Every relation offered for the custom relatives list, filled by populateCustomRelations.
        /// Entries are looked up by display name, because the list box shows them in sorted order.
        /// </summary>
        public static List<CompoundRelation> rCustomRList = new List<CompoundRelation>();

        /// <summary>
        /// View over the Person table, built anew on each bind. Its Count is the number of rows
        /// left after the filter, which saveToDisk checks before saving.
        /// </summary>
        public DataView suguPuuView = null;
        /// <summary>
        /// While true, personBindingSource_CurrentChanged ignores the current-row changes that
        /// rebinding the grid causes.
        /// </summary>
        private bool loadSaveTime = false;  // with true load and saving we skip some 
        /// <summary>
        /// True only inside gvColumnSort around the grid sort, so the current-row handler skips the
        /// row moves that the sort causes.
        /// </summary>
        private bool gvSorting = false;
        /// <summary>
        /// File name shown in the title. renewTitle sets it on every call, and newTree resets it to
        /// the working file.
        /// </summary>
        public string curFName = "";
        /// <summary>
        /// Grid column index the user sorted by, or -1 for none; it is stored in the dataset config
        /// together with sortD.
        /// </summary>
        private int sortColumn = -1;   // artificial column creation and other mini things cause a lot of CellSort events - so skip  
        /// <summary>
        /// Previously sorted column. gvColumnSort compares it with sortColumn to decide whether a
        /// click flips the direction or starts again ascending.
        /// </summary>
        private int oldSortColumn = -1;
        private System.ComponentModel.ListSortDirection? sortD =null;

        /// <summary>
        /// Names of controls whose next SelectedIndexChanged was caused by code.
        /// ChangeComboSelectedIndex adds a name, and the combo handler removes it and returns
        /// early.
        /// </summary>
        private List<string> controlsBlackList = new List<string>();
        /// <summary>
        /// Passed to both DisableControlsExcept and EnableControlsExcept, so one list governs what
        /// the wait cycle leaves alone when it re-enables controls.
        /// </summary>
        private List<string> doNotEnableAgain = new List<string>();                          
        /// <summary>
        /// Replaced by initViewFilter in the Load handler; getConfig then fills it from the JSON
        /// stored in the dataset.
        /// </summary>
        public ViewFilter viewFilter = new ViewFilter();
        /// <summary>
        /// Replaced by initTextFinder in the Load handler, which hands it the search controls.
        /// </summary>
        public TextFinder textFinder = new TextFinder();

 

        /// <summary>
        /// Builds the controls and fills the custom relation list only. Tree data is loaded later,
        /// in IsikuAndmed_Load.
        /// </summary>
        public IsikuAndmed()
        {
            InitializeComponent();
            //  start with curPId and relatedPId -1 
            curPId = -1;
            // Must come after InitializeComponent, because it fills relChoiceLbx.
            populateCustomRelations();
        }

        /// <summary>
        /// Rebuilds rCustomRList from the Rels definitions and shows each relation's display name
        /// in relChoiceLbx. The list box has Sorted set, so its item order differs from the order
        /// here. populateCustomLbx therefore matches the selected item by dName, not by index, and
        /// two relations with the same dName could not be told apart there.
        /// </summary>
        public void populateCustomRelations()
        {
            // populate with all defined custom relations  
            rCustomRList.Clear();

            // The order of these Add calls fixes only the order inside rCustomRList; the user sees
            // the names alphabetically.
            rCustomRList.Add(Rels.rChildrenAll);
            rCustomRList.Add(Rels.rDaughtersAll);
            rCustomRList.Add(Rels.rSonsAll);

            rCustomRList.Add(Rels.rParentsAll);
            rCustomRList.Add(Rels.rMotherAll);
            rCustomRList.Add(Rels.rFatherAll);

            rCustomRList.Add(Rels.rPartnersAll);
            rCustomRList.Add(Rels.rPartners);

            rCustomRList.Add(Rels.rSistersBrothersAll);
            rCustomRList.Add(Rels.rHalfSistersBrothers);

            rCustomRList.Add(Rels.rSistersAll);
            rCustomRList.Add(Rels.rHalfSisters);

            rCustomRList.Add(Rels.rBrothersAll);
            rCustomRList.Add(Rels.rHalfBrothers);

            // one generation grand relations 
            rCustomRList.Add(Rels.rGrandParentsAll);
            rCustomRList.Add(Rels.rGrandFathersAll);
            rCustomRList.Add(Rels.rGrandMothersAll);

            rCustomRList.Add(Rels.rGrandChildrenAll);

            // two generation grand relations 
            rCustomRList.Add(Rels.rGreatGrandChildrenAll);
            rCustomRList.Add(Rels.rGreatGrandParentsAll);
            rCustomRList.Add(Rels.rGreatGrandMothersAll);
            rCustomRList.Add(Rels.rGreatGrandFathersAll);
            
  
            // step relations 

            rCustomRList.Add(Rels.rUnclesAunts);
            rCustomRList.Add(Rels.rUncles);
            rCustomRList.Add(Rels.rAunts);

            rCustomRList.Add(Rels.rFatherUnclesAunts);
            rCustomRList.Add(Rels.rFatherUncles);
            rCustomRList.Add(Rels.rFatherAunts);

            rCustomRList.Add(Rels.rSistersOrBrothersChildren);
            rCustomRList.Add(Rels.rSistersChildren);
            rCustomRList.Add(Rels.rSistersDaughters);
            rCustomRList.Add(Rels.rSistersSons);


            rCustomRList.Add(Rels.rBrothersChildren);
            rCustomRList.Add(Rels.rBrothersDaughters);
            rCustomRList.Add(Rels.rBrothersSons);


            rCustomRList.Add(Rels.rUnclesAuntsChildren);
            rCustomRList.Add(Rels.rUnclesChildren);
            rCustomRList.Add(Rels.rUnclesDaughters);
            rCustomRList.Add(Rels.rUnclesSons);


            rCustomRList.Add(Rels.rAuntsChildren);
            rCustomRList.Add(Rels.rAuntsDaughters);
            rCustomRList.Add(Rels.rAuntsSons);


            // in laws 

            rCustomRList.Add(Rels.rWifes);
            rCustomRList.Add(Rels.rHusbands);


            rCustomRList.Add(Rels.rMotherInLaw);
            rCustomRList.Add(Rels.rFatherInLaw);


            rCustomRList.Add(Rels.rDaughtersInLaw);
            rCustomRList.Add(Rels.rSonsInLaw);


            rCustomRList.Add(Rels.rWifesBrothers);
            rCustomRList.Add(Rels.rWifesSisters);

            rCustomRList.Add(Rels.rHusbandsBrothers);
            rCustomRList.Add(Rels.rHusbandsSisters);

            // law stepchildren 
            rCustomRList.Add(Rels.rChildrenPartnersParents);

            rCustomRList.Add(Rels.rWifesPartnersSistersHusbands);


          
            // all all all 
            rCustomRList.Add(Rels.rTribalsAll);
            rCustomRList.Add(Rels.rDescendants);
            rCustomRList.Add(Rels.rAncestors);

            // dist all  
            rCustomRList.Add(Rels.rRelativesB);
            rCustomRList.Add(Rels.rRelativesB1);

            rCustomRList.Add(Rels.rRelativesB2);
            rCustomRList.Add(Rels.rRelativesBInc2);

            rCustomRList.Add(Rels.rRelativesB3);
            rCustomRList.Add(Rels.rRelativesBInc3);

            rCustomRList.Add(Rels.rRelativesB4);
            rCustomRList.Add(Rels.rRelativesBInc4);

            // dist p 
            rCustomRList.Add(Rels.rTribals1);

            rCustomRList.Add(Rels.rTribals2);
            rCustomRList.Add(Rels.rTribalsInc2);

            rCustomRList.Add(Rels.rTribals3);
            rCustomRList.Add(Rels.rTribalsInc3);

            rCustomRList.Add(Rels.rTribals4);
            rCustomRList.Add(Rels.rTribalsInc4);

            // all paternal-maternal , required for gen & g1.. 
            rCustomRList.Add(Rels.rTribalsAllFather);
            rCustomRList.Add(Rels.rTribalsAllMother);
            rCustomRList.Add(Rels.rTribalsAllNoPartners);
            rCustomRList.Add(Rels.rTribalsAllNoParents);
            rCustomRList.Add(Rels.rTribalsAllFromParents);
            rCustomRList.Add(Rels.rTribalsAllFromChildren);

            // generation no + up 
            rCustomRList.Add(Rels.rTribalsG0);

            rCustomRList.Add(Rels.rTribalsG1);
            rCustomRList.Add(Rels.rTribalsIncG1);

            rCustomRList.Add(Rels.rTribalsG2);
            rCustomRList.Add(Rels.rTribalsIncG2);

            rCustomRList.Add(Rels.rTribalsG3);
            rCustomRList.Add(Rels.rTribalsIncG3);

            rCustomRList.Add(Rels.rTribalsG4);
            rCustomRList.Add(Rels.rTribalsIncG4);

            // generation down
            rCustomRList.Add(Rels.rTribalsG_1);
            rCustomRList.Add(Rels.rTribalsIncG_1);

            rCustomRList.Add(Rels.rTribalsG_2);
            rCustomRList.Add(Rels.rTribalsIncG_2);

            rCustomRList.Add(Rels.rTribalsG_3);
            rCustomRList.Add(Rels.rTribalsIncG_3);

            rCustomRList.Add(Rels.rTribalsG_4);
            rCustomRList.Add(Rels.rTribalsIncG_4);
       

        // Cleared first because this method can run more than once.
        relChoiceLbx.Items.Clear();
            // Only the display names go into the list box; the relation objects stay in
            // rCustomRList.
            foreach (CompoundRelation r in rCustomRList) relChoiceLbx.Items.Add(r.dName);
            // With no selection, the custom relatives list stays empty until the user picks a
            // relation.
            relChoiceLbx.SelectedIndex = -1;
        }


        // config related methods           
        private void getConfig(SuguPuuDataSet sPuu)
        {
            // Reads the form state stored in the dataset config; -1 is the fallback for each
            // missing key.
            curPId = sPuu.getConfigInt("curPId", -1);
            rootPIdL = sPuu.getConfigIntList("rootPIdL", -1);
            // A missing filter entry gives null. The filter is then cleared both in the menu and
            // in the data, and its expression list is replaced by an empty one.
            String json = sPuu.getConfigJson("viewFilter");
            if (json != null)
                viewFilter.setFromJson(this, sPuu, json);
            else
            {
                viewFilter.clearFilter(this, sPuu);   // menu and db 
                viewFilter.fExpressions = new List<FilterExpression>();
            }
            relatedPId = sPuu.getConfigInt("relatedPId", -1);
            // The sort is only read here; bindDataSetToSugupuu applies it to the grid after this
            // returns.
            sortColumn = sPuu.getConfigInt("sortColumn", -1);
            int ssortD = sPuu.getConfigInt("sortD", -1); 
            // setConfig stores Descending as 0 and Ascending as 1; -1 means no sort. Changing
            // setConfig's encoding without changing this line flips the direction.
            sortD = ssortD != -1 ? (ssortD != 0 ? ListSortDirection.Ascending : ListSortDirection.Descending) : (ListSortDirection?)null;
        }

        /// <summary>
        /// Runs once when the form is shown. The name dictionaries, view filter and text finder are
        /// set up first, because binding reads viewFilter. The working file is loaded with
        /// firstInHistory true, which starts a new history. If it cannot be loaded, an empty tree
        /// is created, written to the working file and bound as the first history item.
        /// </summary>
        private void IsikuAndmed_Load(object sender, EventArgs e)
        {
            Names.initalizeDictionaries();
            initViewFilter();
            initTextFinder();

            // loadDataAndBind returns false when the loader gives no dataset, for example when the
            // working file cannot be read.
            if (!loadDataAndBind("Sugupuu.xml", false, true))
            {
                newTree();
 
                Debug.WriteLine("Hallo, tegin uue puu!");
                // Written before binding, so the working file exists as soon as the form shows.
                suguPuuDataSet.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
                Debug.WriteLine("kirjutasin raisa kettale!");
                bindDataSetToSugupuu(suguPuuDataSet, true, true);
                // Records the current history index together with the file name. FormClosing looks
                // for such a saved record at the current index to decide whether to warn, so
                // closing right after a fresh start does not warn.
                Globals.history.addSavedState(Globals.history.historyI, "Sugupuu.xml");
                renewTitle("Sugupuu.xml", true);
            }
        }
        // init viewfilter 
        private void initViewFilter()
        {
            // The filter keeps references to the form's filter buttons and starts switched off
            // with no ids. A later getConfig may overwrite this state from the stored JSON.
            viewFilter = new ViewFilter
            {
                filtering = false,
                filterPIds = new List<int>(),
                filteringOnOff = filterBtn,
                addRelF = addFilterRelBtn,
                addTxtF = removeFinderBtn,
                addSelF = filterAddSelectedBtn,
                clearF = filterClearBtn,
                removeRelF = removeFilterRelBtn,
                removeSelF = filterRemoveSelectedBtn
            };
        }

        private void initTextFinder()
        {
            // Search starts on the Name field in Matching mode with empty text. The finder holds
            // the search controls so its switch methods can update their captions.
            textFinder = new TextFinder
            {
                findField = TextFindFields.Name,
                findMode = TextFindModes.Matching,
                findTxt = "",
                filterAddFindBtn = removeFinderBtn,
                findFieldBtn = findFieldBtn,
                findModeBtn = findModeBtn,
                findTxtBtn = findTxtBtn,
                findTxtTbx = findTxtTbx
            };
        }




        ///  all the personGV business 
        private void gvColumnSort()
        {
            // Sorts the grid by sortColumn, taking the direction from oldSortColumn and sortD, and
            // sets the header glyph. With sortColumn -1 it only clears the old glyph and forgets
            // the direction. A click on a new column starts ascending, a repeated click on a
            // column sorted ascending turns it descending, and every other case sorts ascending.
            if (sortColumn == -1)
            {
                sortD = null;
                if (oldSortColumn >= 0)
                    personGV.Columns[oldSortColumn].HeaderCell.SortGlyphDirection = SortOrder.None;
                return;
            }

            // Keeps personBindingSource_CurrentChanged from treating the row moves of the sort as
            // a user selection.
            gvSorting = true;
            SortOrder sOrd = SortOrder.None;
            int soCol = sortColumn;
            // Columns listed in gvVirtualColumns are sorted by another column, counted back from
            // the end. With the fifteen designer columns, Name (index 0) maps to 15 - 1 = 14, the
            // hidden NameKey column, and RootRelation (index 4) maps to 15 - 2 = 13, the hidden
            // RelationsKey column. Adding or moving designer columns changes this mapping.
            if (gvVirtualColumns.TryGetValue(sortColumn, out int w)) soCol = personGV.Columns.Count - w;

            if (oldSortColumn != sortColumn && oldSortColumn != -1)
            {
                personGV.Columns[oldSortColumn].HeaderCell.SortGlyphDirection = SortOrder.None;
                sortD = ListSortDirection.Ascending;
                sOrd = SortOrder.Ascending;
            }
            else if (oldSortColumn == sortColumn && sortD.Value == ListSortDirection.Ascending)
            {
                sOrd = SortOrder.Descending;
                sortD = ListSortDirection.Descending;
            }
            else
            {
                sOrd = SortOrder.Ascending;
                sortD = ListSortDirection.Ascending;
            }
            // The data is sorted by soCol, but the glyph is set on the clicked column, so the
            // visible header shows the direction.
            personGV.Sort(personGV.Columns[soCol], (ListSortDirection)sortD);
            personGV.Columns[sortColumn].HeaderCell.SortGlyphDirection = sOrd;
            gvSorting = false;
        }



        // salvesta isiku andmed 
        private void savePerson_Click(object sender, EventArgs e)
        {
            // Disables the form's controls while the record is saved; waitEndWorking enables them
            // again.
            waitBeginWorking();
            // Nothing is written when the panel equals the stored row, so an unchanged record
            // makes no history entry.
            if (isCurPersonChanged())
            {
                Debug.WriteLine("Cur person muutus!");
                // The panel values go into the row of curPId. saveState then commits, writes the
                // working file and rebinds, which adds a history entry.
                suguPuuDataSet.setPersonData(getCurPersonFromCtrls());
                saveState(suguPuuDataSet);
                // The title shows unsaved, because only the working file was written, not the
                // user's file.
                renewTitle(curFName, false);
            }
            waitEndWorking();
            // Runs after re-enabling, so the back and forward buttons match the new history
            // position.
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
 

        }

        /// <summary>
        /// Disables the controls of the active form. When no form of the application is active,
        /// ActiveForm is null and nothing is disabled.
        /// </summary>
        private void waitBeginWorking()
        {
            IsikuAndmed f = (IsikuAndmed)Form.ActiveForm;
            if (f == null)
                return;
            Utils.DisableControlsExcept(f, null, doNotEnableAgain);
        }
        private void waitEndWorking()
        {
            IsikuAndmed f = (IsikuAndmed)Form.ActiveForm;
            Utils.EnableControlsExcept(f, doNotEnableAgain);
            // Enabling also turns on bind buttons that the work itself has just turned off.
            refreshBindPersonControls();
        }

        /// <summary>
        /// Commits pending row changes, stores the form state, recomputes derived fields, refreshes
        /// the filter, stores the state again so it holds the refreshed filter, writes the working
        /// file and, unless noBind is set, binds the dataset to the form. Edits go through here,
        /// which is how each edit becomes one history entry.
        /// </summary>
        private void saveState(SuguPuuDataSet sPuu, bool noBind = false)
        {
            // AcceptChanges first, so rows marked deleted are removed and the written XML holds
            // only current rows.
            sPuu.AcceptChanges(); // make rows unchanged 
            sPuu.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
            // Fills the dataset's computed fields before the write, so the working file contains
            // them.
            sPuu.calcFillFields();
            viewFilter.refreshNoBind(this, sPuu);
            // Second setConfig, so the stored config holds the filter as it is after
            // refreshNoBind.
            sPuu.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
            sPuu.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
            if (noBind) return;
            bindDataSetToSugupuu(sPuu, true);
        }
        // salvesta filtreeritud andmed 
        private void saveFilteredData(string fName, bool isCsv)
        {
            // Writes only the filtered persons, and the relations whose both ends are filtered, to
            // fName as XML or CSV; the live dataset is not changed. Relations to persons outside
            // the filter are dropped, which is the loss the warning in saveToDisk mentions.
            SuguPuuDataSet sPuu2 = new SuguPuuDataSet();
            // Constraints are off while rows are merged in and turned on again afterwards, which
            // checks the copied rows together.
            sPuu2.EnforceConstraints = false;
            var filteredPersons = from r in suguPuuDataSet.Person.AsEnumerable()
                                  where viewFilter.filterPIds.Contains(r.PersonId)
                                  select r;
            sPuu2.Person.Merge(filteredPersons.CopyToDataTable<SuguPuuDataSet.PersonRow>());
            var filteredRelatives = from r in suguPuuDataSet.Relatives.AsEnumerable()
                                    where viewFilter.filterPIds.Contains(r.PersonId) && viewFilter.filterPIds.Contains(r.PersonRelativeId)
                                    select r;
            // CopyToDataTable throws on an empty sequence, for example a single filtered person.
            if (filteredRelatives.Any())
                sPuu2.Relatives.Merge(filteredRelatives.CopyToDataTable<SuguPuuDataSet.RelativesRow>());
            sPuu2.EnforceConstraints = true;
            // form new rootPIdL curPId , relatedPid and field Code    
            List<int> newRootPIdL = rootPIdL.Intersect(viewFilter.filterPIds).ToList();
            // Kept roots are those that are also filtered. The current id then falls back in
            // order: keep curPId if it is filtered, else the first kept root, else the first
            // copied person, else -1. Example: curPId 12 is not filtered, rootPIdL is [3, 8] and
            // filterPIds is [8, 20]; newRootPIdL becomes [8] and newCurPId becomes 8.
            int newCurPId = viewFilter.filterPIds.Contains(curPId) ? curPId
                : newRootPIdL.Any() ? newRootPIdL[0]
                : (sPuu2.Person.Rows.Count > 0) ? (int)sPuu2.Person.Rows[0]["PersonId"] : -1;
            int newRelatedPId = viewFilter.filterPIds.Contains(relatedPId) ? relatedPId
                : newRootPIdL.Any() ? newRootPIdL[0] 
                : (sPuu2.Person.Rows.Count > 0) ? (int)sPuu2.Person.Rows[0]["PersonId"] : -1;
            // A fresh ViewFilter is stored, so the written tree opens unfiltered.
            sPuu2.setConfig(newRootPIdL, newCurPId, newRelatedPId, sortColumn, sortD, new ViewFilter()); 
            // The computed person list feeds the CSV writer, which also gets the grid's current
            // sort.
            List<Person> cl = sPuu2.calcFillFields();
            if (!isCsv)
                sPuu2.WriteXml(fName, XmlWriteMode.WriteSchema);
            else
                sPuu2.saveCsv(cl, fName, sortColumn, sortD);

        }

        /// <summary>
        /// Saves the whole tree. The working file is written first, then the chosen file as XML or
        /// CSV, then the dataset is rebound. fName is recorded as saved at the history index that
        /// exists after the rebind, so the new entry counts as saved.
        /// </summary>
        private void saveFullDataAndBind(string fName, bool isCsv)
        {
            // what is in data set now is to be written to Sugupuu 
            suguPuuDataSet.AcceptChanges();
            suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
            List<Person> cl = suguPuuDataSet.calcFillFields();
            suguPuuDataSet.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
            // The filter is refreshed after the computed fields are filled and before the user
            // file is written.
            viewFilter.refreshNoBind(this, suguPuuDataSet);
            if (!isCsv)
                suguPuuDataSet.WriteXml(fName, XmlWriteMode.WriteSchema);
            else
                suguPuuDataSet.saveCsv(cl, fName, sortColumn, sortD);

            bindDataSetToSugupuu(suguPuuDataSet, true);
            Globals.history.addSavedState(Globals.history.historyI, fName);
            // Besides the title, renewTitle also stores fName as curFName.
            renewTitle(fName, true);
        }

        // säilitatakse failinimi ja märge saved 
        public void renewTitle(string fName, bool saved)
        {
            // Builds the window title from the saved flag and the file name. It also stores fName
            // in curFName, so every later renewTitle(curFName, ...) keeps the same name.
            string ss = "Sugupuu programm: ";
            if (saved)
                ss += "SALVESTATUD ";
            else
                ss += "SALVESTAMATA!! ";
            curFName = fName;
            ss = ss + " Fail: " + fName;
            Text = ss;
        }

        private void restoreGVsortGlyph()
        {
            // Sets the header glyph for sortColumn again after a rebind; without a sort it does
            // nothing.
            if (sortColumn < 0) return;
            SortOrder sOrd = sortD == ListSortDirection.Ascending ? SortOrder.Ascending
                           : sortD == ListSortDirection.Descending ? SortOrder.Descending
                           : SortOrder.None;
            personGV.Columns[sortColumn].HeaderCell.SortGlyphDirection = sOrd;
        }
        /// <summary>
        /// Loads XML or CSV into a new dataset; a null from the loader means failure, and false is
        /// returned without touching the form. CSV data has no computed fields yet, so they are
        /// filled first. Any file other than the working file is also copied over the working file.
        /// The dataset is then bound with its own config, and fName is recorded as saved.
        /// </summary>
        private bool loadDataAndBind(string fName, bool isCsv, bool firstInHistory = false)
        {
            SuguPuuDataSet sPuu = new SuguPuuDataSet();
            sPuu = isCsv ? sPuu.loadDataFromCsvToDataSet(fName) : sPuu.loadDataFromXMLToDataSet(fName);
            if (sPuu == null)
                return false;

            if (isCsv) sPuu.calcFillFields();
            // nii salvesta, loe ja lihtsalt seadista Form
            if (fName != "Sugupuu.xml") sPuu.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
            // With firstInHistory true, as from the Load handler, the history restarts with this
            // dataset.
            bindDataSetToSugupuu(sPuu, true, firstInHistory);
            Globals.history.addSavedState(Globals.history.historyI, fName);

            renewTitle(fName, true);
            return true;
        }


        /// <summary>
        /// Makes sPuu the live dataset and rebuilds everything shown from it. Unless noHistory is
        /// set, the result of sPuuClone goes into Globals.history; with firstInHistory it becomes
        /// the first entry of a fresh buffer created with 50. With getConfig the form state comes
        /// from the config in sPuu; otherwise the form keeps its own. The view and filter are then
        /// rebuilt, the grid is re-sorted, the current person is selected, and the panel, relative
        /// lists and bind buttons are reloaded.
        /// </summary>
        public void bindDataSetToSugupuu(SuguPuuDataSet sPuu, bool getConfig, bool firstInHistory = false, bool noHistory = false) 
        {
            if (!noHistory)
            {
                if (firstInHistory)
                {
                    Globals.history = new HistoryBuffer<SuguPuuDataSet>(50);
                    Globals.history.AddFirst(sPuu.sPuuClone());
                }
                else
                {
                    Globals.history.Add(sPuu.sPuuClone());
                }
            }
            // Assigned before the reloads below, because they read suguPuuDataSet.
            suguPuuDataSet = sPuu;
            if (getConfig) this.getConfig(sPuu);
            // the binding source gets no original sort; the grid is re-sorted by sortColumn and sortD 

            EnumerableRowCollection<SuguPuuDataSet.PersonRow> pL;
            // The unfiltered branch is a plain selection over the same rows; the view below stays
            // live over the Person table, not a copy.
            if (!viewFilter.filtering)
                pL = from r in sPuu.Person.AsEnumerable() select r;  // not a deaper copy  just a selection 
            else
                pL = from r in sPuu.Person.AsEnumerable() where viewFilter.filterPIds.Contains(r.PersonId) select r;

            // From here until the flag is cleared, CurrentChanged events from the new data source
            // are ignored, so the grid's first row does not overwrite the curPId read from the
            // config.
            loadSaveTime = true;
            suguPuuView = new DataView(sPuu.Person);
            // With filtering on, the filter string lists the filtered ids, for example PersonId IN
            // (3,8,20). An empty id list becomes PersonId IN (-1), which keeps the syntax valid.
            personBindingSource.DataSource = suguPuuView;
            // Under Mono the binding source sets the view's RowFilter to its own Filter.
            personBindingSource.Filter = viewFilter.filtering ? "PersonId IN (" + string.Join(",", pL.Select(r => r.PersonId).DefaultIfEmpty(-1)) + ")" : null;
            // Makes the grid read the data again; false tells it the columns have not changed.
            personBindingSource.ResetBindings(false);
            // The grid is re-sorted explicitly because the new view carries no sort. gvColumnSort
            // turns the direction on a repeated click of one column, so a rebind sets up the state
            // from which it gives back sortD.
            oldSortColumn = sortD == ListSortDirection.Descending ? sortColumn : -1;
            if (sortD == ListSortDirection.Descending) sortD = ListSortDirection.Ascending;
            gvColumnSort();
            loadSaveTime = false;
            // Rebuilds the sorted list of persons for binding and the related person's label.
            refreshBindCombos();

            // Moving the grid to curPId after the flag is cleared also fires CurrentChanged. The
            // explicit loads below make the panel right even when curPId has no grid row, for
            // example when the person is filtered out.
            personGVGoToPId(curPId);
            loadPersonRelativesLists(curPId);
            loadPersonDataAndRootName(curPId);
            refreshBindPersonControls();
            restoreGVsortGlyph();
        }


        /// <summary>
        /// Merges another tree file into the live data. The form state is stored in the live config
        /// first, so the clone made during the merge carries it. On success the result is written
        /// to the working file and bound without reading its config, so the form keeps its current
        /// person, roots, sort and filter, and the title shows unsaved. Both failures return false
        /// and leave the live data unchanged.
        /// </summary>
        private bool mergeData(string fName, bool isCsv, bool mergeNewPref)
        {
            // patch earlier config onto default   
            suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
            SuguPuuDataSet sPuu2 = new SuguPuuDataSet();
            sPuu2 = isCsv ? sPuu2.loadDataFromCsvToDataSet(fName) : sPuu2.loadDataFromXMLToDataSet(fName);
            if (sPuu2 == null)
                return false;
            SuguPuuDataSet sPuu = mergeData(this.suguPuuDataSet, sPuu2, mergeNewPref);
            if (sPuu == null)
                return false;
            sPuu.calcFillFields();
            // nii salvesta, loe ja lihtsalt seadista Form
            viewFilter.refreshNoBind(this, sPuu);
            sPuu.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
            // With getConfig false the form fields stay as they are; binding still adds a history
            // entry.
            bindDataSetToSugupuu(sPuu, false);
            renewTitle(curFName, false);
            return true;
        }

        /// <summary>
        /// Merges sPuu2 into the result of sPuuClone of sPuu1 and returns it. It returns null when
        /// either tree has two persons with the same name-and-birth key, because that key is how
        /// persons are matched. Persons found in both trees are updated, the other persons of sPuu2
        /// are added with new ids, and every relation of sPuu2 is copied with translated ids.
        /// </summary>
        private SuguPuuDataSet mergeData(SuguPuuDataSet sPuu1, SuguPuuDataSet sPuu2, bool mergeNewPref)
        {
            // teeme kloonid
            sPuu1 = sPuu1.sPuuClone();
            List<Person> personsL1 = sPuu1.loadPersons(false);
            List<Person> personsL2 = sPuu2.loadPersons(true);
            Person aP;
            // A null from birthNameIndex is handled as a duplicate key, and aP is the person named
            // in the message.
            if (personsL1.birthNameIndex(out aP) == null)
            {
                MessageBox.Show("Mestimise põhibaasis isiku " + aP.name + " " + aP.birth.ToLongDateString()
                   + " nimi ja sünniaeg pole unikaalsed!", "Mestimisviga!", MessageBoxButtons.OK);
                return null;
            }
            if (personsL2.birthNameIndex(out aP) == null)
            {
                MessageBox.Show("Mestimise lisatavas andmebaasis isiku " + aP.name + " " + aP.birth.ToLongDateString()
                   + " nimi ja sünniaeg pole unikaalsed!", "Mestimisviga!", MessageBoxButtons.OK);
                return null;
            }
            // The keys come from name and birth, built with the argument 30. Only keys present in
            // both trees count as common.
            List<string> sharedBirthNameL = (personsL1.Select(p => p.getBirthNameKey(30)))
                .Intersect(personsL2.Select(p => p.getBirthNameKey(30))).ToList<string>();
            HashSet<string> commonBirthNamesH = new HashSet<string>(sharedBirthNameL);
            // Each tree's own ids of its common persons are kept apart, because ids of one tree
            // are mapped to the other only through translatePId.
            HashSet<int> commonPersonKeyHash1 = new HashSet<int>(
                    personsL1.Where(p => commonBirthNamesH.Contains(p.getBirthNameKey(30))).Select(p => p.pId));
            HashSet<int> commonPersonKeyHash2 = new HashSet<int>(
                 personsL2.Where(p => commonBirthNamesH.Contains(p.getBirthNameKey(30))).Select(p => p.pId));

            // Constraints are off while rows from both trees are mixed and RootPId holds negated
            // ids; turning them on at the end checks the merged data.
            sPuu1.EnforceConstraints = false;
            // delete SPuu1 relatives rows between persons common with SPuu2 in BirthName
            deleteSPuuRelativesIfInCommon(sPuu1, commonPersonKeyHash1);
            Dictionary<int, int> translatePId;
            mergePersonsAndGetPIdDict(sPuu1, personsL2, commonPersonKeyHash2, out translatePId, mergeNewPref);
            // Every relation of sPuu2 is copied. Relations between common persons were deleted
            // from sPuu1 beforehand, so sPuu2 decides those pairs. Example: if A and B are
            // partners in the first tree but parent and child in the second, only parent and child
            // remain. Relations in sPuu1 that involve a non-common person stay.
            transferRelativesRows(sPuu1, sPuu2, translatePId);
            transferRootRowsIds(sPuu1, translatePId);
            sPuu1.EnforceConstraints = true;


            return sPuu1;
        }

        /// <summary>
        /// Deletes relation rows whose both ends are in commonKeys; a relation from a common person
        /// to a non-common one stays. AcceptChanges then removes the deleted rows.
        /// </summary>
        private void deleteSPuuRelativesIfInCommon(SuguPuuDataSet sPuu, HashSet<int> commonKeys)
        {
            var pRows = from r in sPuu.Relatives where commonKeys.Contains(r.PersonId) && commonKeys.Contains(r.PersonRelativeId) select r;
            foreach (SuguPuuDataSet.RelativesRow r in pRows)
                r.Delete();
            sPuu.AcceptChanges();
        }
        /// <summary>
        /// Walks the persons of sPuu2. A common person updates its matching row and any other
        /// person gets a new row. translatePId records the sPuu2 id and the resulting sPuu1 id; a
        /// common person whose row is not found is reported and gets no entry.
        /// </summary>
        private void mergePersonsAndGetPIdDict(SuguPuuDataSet sPuu1, List<Person> sP2, HashSet<int> commonKeys2,
            out Dictionary<int, int> translatePId, bool mergeNewPref)
        {
            translatePId = new Dictionary<int, int>();
            int newId;
            foreach (Person p in sP2)
            {
                if (commonKeys2.Contains(p.pId))
                    newId = modifySPuuPersonRow(sPuu1.Person, p, mergeNewPref);
                else
                    newId = addSPuuPersonRow(sPuu1.Person, p);
                if (newId != -1)
                    translatePId.Add(p.pId, newId);
                else
                {
                    MessageBox.Show("Mestimisel muudetaval  isikul " + p.name + " " + p.birth.ToLongDateString()
           + " ei leia selle isikuga seotud rida!", "Programmiviga!", MessageBoxButtons.OK);
                }
            }
        }

        /// <summary>
        /// Finds the first row whose name-and-birth key, built with the same argument 30, equals
        /// the person's key; returns -1 when there is none.
        /// </summary>
        private int modifySPuuPersonRow(SuguPuuDataSet.PersonDataTable personT, Person p, bool mergeNewPref)
        {
            SuguPuuDataSet.PersonRow row = personT.Where(r => r.Name.getBirthNameKey(r.Birth, 30) == p.getBirthNameKey(30)).FirstOrDefault();
            if (row == null)
                return -1;
            modifyrowFromPersonL(personT, row, p, mergeNewPref);
            return (int)row["personId"];
        }
        /// <summary>
        /// Adds the built row and returns its PersonId, which becomes the translated id of the
        /// incoming person.
        /// </summary>
        private int addSPuuPersonRow(SuguPuuDataSet.PersonDataTable personT, Person p)
        {
            SuguPuuDataSet.PersonRow row = addrowFromPersonL(personT, p);
            personT.Rows.Add(row);
            return (int)row["personId"];
        }


        /// <summary>
        /// Copies every data field of the incoming person. Code, NameKey, RootRelation and
        /// RelationsKey stay empty; the merge caller runs calcFillFields afterwards.
        /// </summary>
        private SuguPuuDataSet.PersonRow addrowFromPersonL(SuguPuuDataSet.PersonDataTable personT, Person p)
        {
            SuguPuuDataSet.PersonRow row = personT.NewPersonRow();
            row["Code"] = "";
            row["Name"] = p.name;
            row["NameKey"] = "";
            row["Birth"] = p.birth;
            row["Death"] = p.death;
            row["Gender"] = p.gender;
            row["ControlDate"] = p.controlDate;
            row["Marriage"] = p.marriage;
            row["Mobile"] = p.mobile;
            row["Phone"] = p.phone;
            row["Address"] = p.address;
            row["Email"] = p.email;
            row["RootRelation"] = "";
            row["RelationsKey"] = "";
            // The root is stored negated to mark it as an id from the merged tree.
            // transferRootRowsIds turns it back into a positive translated id. Example: rootPId 7
            // is stored as -7 and later becomes translatePId[7].
            row["RootPId"] = -p.rootPId;
            return row;
        }
        /// <summary>
        /// Updates an existing row from an incoming person. A blank incoming value (a null or
        /// whitespace string, or a DateTime.MinValue date) never overwrites. With mergeNewPref any
        /// other incoming value replaces the stored one; without it, an incoming value only fills a
        /// stored blank. Example: a stored phone 123 and an incoming 456 give 456 with mergeNewPref
        /// and 123 without it.
        /// </summary>
        private SuguPuuDataSet.PersonRow modifyrowFromPersonL(SuguPuuDataSet.PersonDataTable personT, SuguPuuDataSet.PersonRow row, Person p
            , bool mergeNewPref)
        {
            // The derived keys are cleared because name or birth may change below.
            row["Code"] = "";
            row["NameKey"] = "";
            if (mergeNewPref)
            {
                if (p.name != null && p.name.Trim() != "") row["Name"] = p.name;
                if (p.birth != DateTime.MinValue) row["Birth"] = p.birth;
                if (p.death != DateTime.MinValue) row["Death"] = p.death;
                if (p.gender != null && p.gender.Trim() != "") row["Gender"] = p.gender;
                if (p.controlDate != DateTime.MinValue) row["ControlDate"] = p.controlDate;
                if (p.marriage != DateTime.MinValue) row["Marriage"] = p.marriage;
                if (p.mobile != null && p.mobile.Trim() != "") row["Mobile"] = p.mobile;
                if (p.phone != null && p.phone.Trim() != "") row["Phone"] = p.phone;
                if (p.address != null && p.address.Trim() != "") row["Address"] = p.address;
                if (p.email != null && p.email.Trim() != "") row["Email"] = p.email;
            }
            else
            {
                if (p.name != null && p.name.Trim() != "" && ((string)row["Name"]).Trim() == "") row["Name"] = p.name;
                if (p.birth != DateTime.MinValue && row["Birth"] != null && (DateTime)row["Birth"] == DateTime.MinValue) row["Birth"] = p.birth;
                if (p.death != DateTime.MinValue && row["Death"] != null && (DateTime)row["Death"] == DateTime.MinValue) row["Death"] = p.death;
                if (p.gender != null && p.gender.Trim() != "" && ((string)row["Gender"]).Trim() == "") row["Gender"] = p.gender;
                if (p.controlDate != DateTime.MinValue && row["ControlDate"] != null && (DateTime)row["ControlDate"] == DateTime.MinValue) row["ControlDate"] = p.controlDate;
                if (p.marriage != DateTime.MinValue && row["Marriage"] != null && (DateTime)row["Marriage"] == DateTime.MinValue) row["Marriage"] = p.marriage;
                if (p.mobile != null && p.mobile.Trim() != "" && ((string)row["Mobile"]).Trim() == "") row["Mobile"] = p.mobile;
                if (p.phone != null && p.phone.Trim() != "" && ((string)row["Phone"]).Trim() == "") row["Phone"] = p.phone;
                if (p.address != null && p.address.Trim() != "" && ((string)row["Address"]).Trim() == "") row["Address"] = p.address;
                if (p.email != null && p.email.Trim() != "" && ((string)row["Email"]).Trim() == "") row["Email"] = p.email;
            }

            row["RootRelation"] = "";
            row["RelationsKey"] = "";
            // The root is stored negated, as in addrowFromPersonL, so transferRootRowsIds
            // translates it; a root of 0 stays 0.
            row["RootPId"] = -p.rootPId;
            return row;
        }


        /// <summary>
        /// Copies every relation row of sPuu2 into sPuu1, mapping both ends through translatePId
        /// and copying the relation type as it is.
        /// </summary>
        private void transferRelativesRows(SuguPuuDataSet sPuu1, SuguPuuDataSet sPuu2, Dictionary<int, int> translatePId)
        {
            SuguPuuDataSet.RelativesRow newRow;
            foreach (SuguPuuDataSet.RelativesRow r in sPuu2.Relatives)
            {
                newRow = sPuu1.Relatives.NewRelativesRow();
                newRow["PersonId"] = translatePId[(int)r["PersonId"]];
                newRow["PersonRelativeId"] = translatePId[(int)r["PersonRelativeId"]];
                newRow["RelativeType"] = r["RelativeType"];
                sPuu1.Relatives.AddRelativesRow(newRow);
            }
            sPuu1.Relatives.AcceptChanges();
        }

        /// <summary>
        /// Translates only negative roots, which this merge set. A null root counts as 0, and the
        /// positive roots of sPuu1's own persons are left alone.
        /// </summary>
        private void transferRootRowsIds(SuguPuuDataSet sPuu1, Dictionary<int, int> translatePId)
        {
            int rI;
            foreach (SuguPuuDataSet.PersonRow r in sPuu1.Person)
            {
                // change rootPId from negative old id to corresponding new one 
                rI = r.IsRootPIdNull() ? 0 : r.RootPId;
                if (rI < 0)
                    r.RootPId = translatePId[-rI];
            }
            sPuu1.Person.AcceptChanges();
        }


        //  all the personPanel editing business 
        // control texts immediately on entering the field 

        private void personNameTxt_Validating(object sender, CancelEventArgs e)
        {
        }

        /// <summary>
        /// Shared by the birth, death, marriage and control date boxes. dateControl gives the
        /// normalized text or null. On null the user is warned, and Cancel keeps the focus in the
        /// box; otherwise the box gets the normalized text, which getCurPersonFromCtrls parses
        /// later.
        /// </summary>
        private void date_Validating(object sender, CancelEventArgs e)
        {
            // if date has clearly something wrong warn user         
            TextBox currTxtB = (TextBox)sender;
            string converted = currTxtB.Text.dateControl();
            if (converted == null)
            {
                MessageBox.Show("Kuupäev (" + currTxtB.Name + ") on valesti sisestatud!", "!!!", MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
            currTxtB.Text = converted;
        }

        /// <summary>
        /// Returns M, N or null. An empty string defaults to M; other text is trimmed and
        /// upper-cased before the genderKeys lookup. Example: " naine " becomes NAINE and maps to
        /// N, while "  " is not empty, trims to "", is not a key and is rejected.
        /// </summary>
        private string genderControl(string genderStr)
        {
            if (genderStr == "") return "M";
            string gS = genderStr.Trim().ToUpper();
            string gender;
            if (genderKeys.TryGetValue(gS, out gender))
                return gender;
            return null;
        }
        ///  personRelativeList methods



        // person delete and add   make root 
        private void deletePersonBtn_Click(object sender, EventArgs e)
        {

            // checkPrepareDelete asks for confirmation and moves the current, root and related ids
            // away from the persons being deleted; null means stop.
            List<int> deletingPIdL = checkPrepareDelete();
            if (deletingPIdL == null) return;
            waitBeginWorking();

            // do the deleting real 
            SuguPuuDataSet sPuu = suguPuuDataSet.sPuuClone();

            // The rows are deleted in the result of sPuuClone. saveState then binds that dataset
            // as the live one and records it in history.
            var personRows1 = from r in sPuu.Person where deletingPIdL.Contains(r.PersonId) select r;
            foreach (SuguPuuDataSet.PersonRow r in personRows1)
                r.Delete();
            // Relation rows that point either way at a deleted person are deleted too.
            var personRows2 = from r in sPuu.Relatives where deletingPIdL.Contains(r.PersonId) || deletingPIdL.Contains(r.PersonRelativeId) select r;
            foreach (SuguPuuDataSet.RelativesRow r in personRows2)
                r.Delete();
            
            saveState(sPuu);

            renewTitle(curFName, false);
            waitEndWorking();
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
        }

        /// <summary>
        /// Reads PersonId from the hidden personIdGV cell of each selected row, in the grid's
        /// SelectedRows order.
        /// </summary>
        private List<int> getSelectedRowsPIds()
        {
            int pId;
            List<int> delPIdL = new List<int>();
            foreach (DataGridViewRow row in personGV.SelectedRows)
            {
                pId = (int)row.Cells["personIdGV"].Value;
                delPIdL.Add(pId);
            }
            return delPIdL;
        }

        /// <summary>
        /// Collects the indexes and ids of the selected rows. If any relation links a selected
        /// person with an unselected one, the user must confirm, and Cancel returns null. When
        /// curPId, relatedPId or a root is among them, adjustCurrentRootAndRelated moves these to a
        /// surviving row first.
        /// </summary>
        private List<int> checkPrepareDelete()
        {
             if (personGV.SelectedRows.Count == 0) 
                return (List<int>)StringExtensions.ErrorMessage("Isikuid ei ole valitud, midagi pole kustutada", "!!!", null);

            List<int> delRowsI = new List<int>();
            List<int> delPIdL = new List<int>();
            int pId;
            foreach (DataGridViewRow row in personGV.SelectedRows)
            {
                pId = (int)row.Cells["personIdGV"].Value;
                delRowsI.Add(row.Index);
                delPIdL.Add(pId);
            }

            // relations between selected and not selected persons  
            SuguPuuDataSet.RelativesRow fRelRow = (from r in suguPuuDataSet.Relatives
                                                   where (delPIdL.Contains(r.PersonId) && !delPIdL.Contains(r.PersonRelativeId))
                                                   || (delPIdL.Contains(r.PersonRelativeId) && !delPIdL.Contains(r.PersonId))
                                                   select r).FirstOrDefault();
            if (fRelRow != null)
            {
                // The button captions are changed only around this Show call: the manager is
                // registered just before and unregistered right after.
                MessageManager.MessageBoxManager.OK = "Kustutan?";
                MessageManager.MessageBoxManager.Cancel = "Katkestan?";
                MessageManager.MessageBoxManager.Register();
                string messageTxt = delPIdL.Count > 1
                    ? "Kustutavate isikute grupil on seosed sugupuu teiste isikugega" + "\n" + "Soovite need isikud ikkagi kustutada?"
                    : "Kustutaval isikul on seos sugupuu teiste isikugega" + "\n" + "Soovite isikud ikkagi kustutada?";
                DialogResult dr = MessageBox.Show(messageTxt, "Hoiatus", MessageBoxButtons.OKCancel);
                MessageManager.MessageBoxManager.Unregister();
                if (dr == DialogResult.Cancel)
                    return null;
            }
            // Roots are checked as well, so deleting a root person also takes it out of rootPIdL.
            bool delRootPId = rootPIdL.Intersect(delPIdL).Any();
            if (delPIdL.Contains(curPId) | delRootPId | delPIdL.Contains(relatedPId))
                adjustCurrentRootAndRelated(delRowsI, delPIdL);

            return delPIdL;
        }
        // find a free row not being deleted for current and related persons  
        // if all rows are deleted then current, root and related are emptied  
        // deleting is executed in other function , here only is prepared 
        private void adjustCurrentRootAndRelated(List<int> delRowsI, List<int> delPIdL)
        {
            // The row indexes are sorted before getFreeIndex searches for a row that is not being
            // deleted.
            delRowsI.Sort();
            int fIndex = Utils.getFreeIndex(delRowsI, personGV.RowCount);
            if (fIndex == -1)
            {
                // With no free row, every id is reset, the sort is cleared and that empty state is
                // stored in the config.
                curPId = -1;
                rootPIdL = new List<int>();
                relatedPId = -1;
                sortD = null;
                sortColumn = -1;
                suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
                return;
            }
            // The person of the surviving row becomes the new current person and, where needed,
            // the new related person. Deleted roots are dropped, not replaced.
            int newCurPId = (int)personGV.Rows[fIndex].Cells["personIdGV"].Value;
            if (delPIdL.Contains(curPId))
            {
                // Moving the grid fires CurrentChanged, which also sets curPId; the assignment
                // after it makes the value certain.
                setCurrentRowFromRowIndex(fIndex);
                curPId = newCurPId;
            }

            rootPIdL = rootPIdL.Except(delPIdL).ToList();
            if (delPIdL.Contains(relatedPId))
            {
                relatedPId = newCurPId;
            }
            suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);

        }

        private void addPersonBtn_Click(object sender, EventArgs e)
        {
            // not allowed while filtering 
            if (viewFilter.filtering)
            {
                StringExtensions.Message("Lisada saab siis, kui filter on välja lülitatud!", "", null);
                return;
            }
            // Disables the controls while the new row is added and saved.
            waitBeginWorking();
            // Placeholder values. NameKey holds the name's two words swapped, and RootPId 0 is
            // what makeRootBtn_Click treats as having no root.
            SuguPuuDataSet.PersonRow newRow = suguPuuDataSet.Person.NewPersonRow();
            newRow["Code"] = "";
            newRow["Name"] = "UUS ISIK";
            newRow["NameKey"] = "ISIK UUS";
            newRow["Birth"] = "01.01.0001";
            newRow["Gender"] = "M";
            newRow["RootPId"] = 0;
            suguPuuDataSet.Person.Rows.Add(newRow);
            // PersonId is read after Rows.Add and becomes the current person.
            int newPersonId = (int)newRow["personId"];
            curPId = newPersonId;
            saveState(suguPuuDataSet);
            renewTitle(curFName, false);

            curPId = newPersonId; // revert back cause bindPerson at saveState change it  
            personGVGoToPId(curPId);
            waitEndWorking();
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
 
        }
        /// <summary>
        /// Selects the grid row whose hidden id equals pId, comparing them as text. With no match,
        /// for example when the person is filtered out, the grid keeps no selection and its current
        /// row does not move.
        /// </summary>
        private void personGVGoToPId(int pId)
        {
            string pIdStr = pId.ToString();
            personGV.ClearSelection();
            int newRowInd = -1;

            DataGridViewRow newRow = personGV.Rows.Cast<DataGridViewRow>()
                .Where(r => r.Cells["PersonIdGV"].Value.ToString().Equals(pIdStr))
                   .FirstOrDefault();
            if (newRow != null)
            {
                newRowInd = newRow.Index;
                setCurrentRowFromRowIndex(newRowInd);
            }
        }
        // person relations control and modify    
        private void bindPersons(EnumRelations relT, EnumRelations relMirrorT,
            bool controlAnyRelations = false, List<int> controlSomeRelations = null)
        {
            // Checks the pair and adjusts the roots, then writes the relation. It stops without
            // any change when a check fails or either person is missing.
            if (controlBindPersons(curPId, relatedPId, relT, relMirrorT, controlAnyRelations, controlSomeRelations))
            {
                if (!adjustBindingPersonsRoot(curPId, relatedPId)) return;
                waitBeginWorking();
                bindPersons(curPId, relatedPId, relT, relMirrorT);
                renewTitle(curFName, false);
                waitEndWorking();
                Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
            }
        }

        /// <summary>
        /// Writes the relation as two rows, one per direction. Example: curPId 5, relatedPId 9 and
        /// the child button give (5, 9, HasChild) and (9, 5, HasParent). saveState then commits and
        /// rebinds.
        /// </summary>
        private void bindPersons(int personId, int relativeId, EnumRelations relT, EnumRelations relMirrorT)
        {
            DataRow nRow = suguPuuDataSet.Relatives.NewRow();
            nRow["PersonId"] = personId;
            nRow["PersonRelativeId"] = relativeId;
            nRow["RelativeType"] = (int)relT;
            suguPuuDataSet.Relatives.Rows.Add(nRow);
            nRow = suguPuuDataSet.Relatives.NewRow();
            nRow["PersonId"] = relativeId;
            nRow["PersonRelativeId"] = personId;
            nRow["RelativeType"] = (int)relMirrorT;
            suguPuuDataSet.Relatives.Rows.Add(nRow);
            saveState(suguPuuDataSet);
        }

        /// <summary>
        /// Binding persons with different roots joins their tribes. The current person's root is
        /// removed from rootPIdL, and the related person's root stays. Equal roots need no change.
        /// A missing person returns false, which cancels the bind.
        /// </summary>
        private bool adjustBindingPersonsRoot(int curPId, int relatedPId)
        {
            Person curPerson = suguPuuDataSet.getPersonFromPId(curPId);
            if (curPerson == null) return false;
            Person relatedPerson = suguPuuDataSet.getPersonFromPId(relatedPId);
            if (relatedPerson == null) return false;
            //  if they are in  same  tribe, then adjust nothing    
            if (curPerson.rootPId == relatedPerson.rootPId)
            {
                return true;
            }
            // else just eliminate rootPId of new person's old tribe  from rootPIdL  
            rootPIdL.Remove(curPerson.rootPId);
            return true;
        }

        /// <summary>
        /// Label for a relation type in the messages of controlBindPersons; unknown types give an
        /// empty string.
        /// </summary>
        private string relativeTypeToString(EnumRelations relT)
        {
            if (relT == EnumRelations.HadPartner) return "Eksabikaasa";
            if (relT == EnumRelations.HasChild) return "Laps";
            if (relT == EnumRelations.HasParent) return "Vanem";
            if (relT == EnumRelations.HasPartner) return "Abikaasa";
            if (relT == EnumRelations.HasStepChild) return "Kasulaps";
            if (relT == EnumRelations.HasStepParent) return "Kasuvanem";
            return "";
        }


        /// <summary>
        /// True when the person has at least one relation row starting from it.
        /// </summary>
        private bool personHasRelations(int personId)
        {
            return suguPuuDataSet.Relatives.Where(r => r.PersonId == personId).Any();
        }
        // direct relation string  (may be more than one, comma seperated ) 
        // all direct relation rows  
        private SuguPuuDataSet.PersonRow personRowFromPId(int personId)
        {
            // Returns the first row with this PersonId, or null when there is none.
            List<SuguPuuDataSet.PersonRow> personRowL = suguPuuDataSet.Person.Where(r => r.PersonId == personId).ToList<SuguPuuDataSet.PersonRow>();
            return personRowL.Count == 0 ? null : personRowL[0];
        }

        /// <summary>
        /// Returns the relation rows from personId to relativeId only, in one direction. Each row
        /// is paired with the Gender of the Person row reached through the Relatives table's first
        /// parent relation, for relationTypeToString to use.
        /// </summary>
        private List<RelationTypeAndGender> personDirectRelationsTypes(int personId, int relativeId)
        {
            DataRelation pRelatives = suguPuuDataSet.Relatives.ParentRelations[0];
            return suguPuuDataSet.Relatives.Where(r => r.PersonId == personId && r.PersonRelativeId == relativeId)
                .Select(r => new RelationTypeAndGender {relType = r.RelativeType , gender = r.GetParentRow(pRelatives).Field<string>("Gender") }).ToList <RelationTypeAndGender>();
        }
        /// <summary>
        /// Joins the labels with a comma and no space.
        /// </summary>
        private string personDirectRelationsString(int personId, int relativeId)
        {
            List<RelationTypeAndGender> relTypes = personDirectRelationsTypes(personId, relativeId);
            int i = relTypes.Count;
            if (i == 0) return "";
            if (i == 1) return relTypes[0].relationTypeToString();
            string retStr = ""; 
            foreach(RelationTypeAndGender r in relTypes)
                retStr += r.relationTypeToString() + ",";
            // Example: the labels A and B give "A,B," and the last comma is cut off.
            return retStr.Substring(0, retStr.Length - 1);
        }
        private string personDirectRelationsString(List<RelationTypeAndGender> relTypesL)
        {
            if (relTypesL == null) return "";
            int i = relTypesL.Count;
            if (i == 0) return "";
            if (i == 1) return relTypesL[0].relationTypeToString();
            string retStr = ""; 
            foreach (RelationTypeAndGender r in relTypesL)
            {
                retStr = retStr + r.relationTypeToString() + ", ";
            }
            // Example: "A, B, " loses its last two characters and becomes "A, B".
            return retStr.Substring(0, retStr.Length - 2 );
        }
        /// <summary>
        /// The checks run in order. A person cannot be bound to itself, and the same type cannot
        /// already run from person to relative. With anyRelations, no relation of any type may
        /// exist in either direction; with someRelations, none of the listed types may. The first
        /// failure shows a message naming the type found.
        /// </summary>
        private bool controlBindPersons(int personId, int relativeId, EnumRelations relT, EnumRelations relMirrorT,
            bool anyRelations = false, List<int> someRelations = null)
        {
            if (personId == relativeId)
            {
                MessageBox.Show("Isik iseendaga seost luua ei saa!", "!!!", MessageBoxButtons.OK);
                return false;
            }
            if (personHasRelation(personId, relativeId, relT))
            {
                MessageBox.Show("Isikud on juba seotud seosega " + relativeTypeToString(relT), "!!!", MessageBoxButtons.OK);
                return false;
            }
            List<int> existingRelationsL = personHasRelationsList(personId, relativeId);
            if (anyRelations && existingRelationsL.Count != 0)
            {
                MessageBox.Show("Ei saa siduda, isikud on juba seotud seosega " + relativeTypeToString((EnumRelations)existingRelationsL[0]), "!!!", MessageBoxButtons.OK);
                return false;
            }
            if (someRelations != null)
                if (existingRelationsL.Count != 0)
                {
                    // Example: the ex-partner button lists HasPartner, HasChild and HasParent, so
                    // an existing HasPartner row between the two blocks it.
                    existingRelationsL = existingRelationsL.Intersect(someRelations).ToList<int>();
                    if (existingRelationsL.Count != 0)
                    {
                        MessageBox.Show("Ei saa siduda, isikud on juba seotud seosega " + relativeTypeToString((EnumRelations)existingRelationsL[0]), "!!!", MessageBoxButtons.OK);
                        return false;
                    }

                }
            return true;
        }

        private bool personHasRelation(int personId, int relativeId, EnumRelations relT)
        {
            return suguPuuDataSet.Relatives.Where(r => r.PersonId == personId && r.PersonRelativeId == relativeId && r.RelativeType == (int)relT).Any();
        }


        /// <summary>
        /// Searches both directions, unlike personHasRelation.
        /// </summary>
        private List<int> personHasRelationsList(int personId, int relativeId)
        {
            return suguPuuDataSet.Relatives.Where(r => (r.PersonId == personId && r.PersonRelativeId == relativeId)
            || (r.PersonId == relativeId && r.PersonRelativeId == personId)).Select(r => r.RelativeType).ToList();
        }

        // find  row indexes
        private List<int> personHasRelationsRowIndexesList(int personId, int relativeId)
        {
            // Positions of the rows in the Relatives table that link the two persons in either
            // direction.
            return suguPuuDataSet.Relatives.Select((r, i) => new { Row = r, Index = i })
                .Where(x => (x.Row.PersonId == personId && x.Row.PersonRelativeId == relativeId)
                        || (x.Row.PersonId == relativeId && x.Row.PersonRelativeId == personId)
                        ).ToList().Select(x => x.Index).ToList();
        }

        private List<SuguPuuDataSet.RelativesRow> personHasRelationsRows(int personId, int relativeId)
        {
            return suguPuuDataSet.Relatives.Where(x => (x.PersonId == personId && x.PersonRelativeId == relativeId)
                        || (x.PersonId == relativeId && x.PersonRelativeId == personId)
                        ).ToList<SuguPuuDataSet.RelativesRow>();
        }

        /// <summary>
        /// Sets the relation text and enables exactly the buttons passed as true; every flag
        /// defaults to false.
        /// </summary>
        private void setBindBtnsAndTxt(string relTxt, bool chB = false, bool stChB = false, bool parentB = false, bool stParentB = false,
            bool partnerB = false, bool exPartnerB = false, bool clearRelationsB = false )
        {
            bindPersonRelationRtb.Text = relTxt;
            bindPersonChildBtn.Enabled = chB;
            bindPersonStepChildBtn.Enabled = stChB;
            bindPersonParentBtn.Enabled = parentB;
            bindPersonStepParentBtn.Enabled = stParentB;
            bindPersonExPartnerBtn.Enabled = exPartnerB;
            bindPersonPartnerBtn.Enabled = partnerB;
            clearRelationsBtn.Enabled = clearRelationsB;
             
        }
        /// <summary>
        /// Sets the relation text and which bind buttons work for curPId and relatedPId. A missing
        /// person (id 0 or less) disables all of them, and the same person shows Ise. Without a
        /// direct relation, the text is the chain through all tribals and every bind button except
        /// clear is enabled. With a direct relation only clear is enabled, so a pair must be
        /// cleared before it can get a different relation.
        /// </summary>
        private void refreshBindPersonControls()
        {
             if (curPId <= 0 || relatedPId  <= 0)
            {
               setBindBtnsAndTxt("",  false,  false, false,  false, false, false, false);
               return ;
            }
             if (curPId == relatedPId)
            {
                setBindBtnsAndTxt("Ise", false, false, false, false, false, false, false);
                 return ;
             }
            List<RelationTypeAndGender> directRelsL = personDirectRelationsTypes(curPId, relatedPId);
            string relationStr;
            if (directRelsL.Count == 0)
            {
                // The whole tribe of curPId is loaded to find relatedPId in it; the person found
                // carries the relation chain that the text is built from.
                List<Person> pTribalsAll = suguPuuDataSet.loadPRelatives(curPId, Rels.rTribalsAll);
                Person relative = Person.getpersonListPerson(pTribalsAll, relatedPId, out int ind);
                relationStr = "Pole sugulane";
                if (relative != null)
                {
                    relationStr = relative.getRelationNameFromRelationsChain() + " " +
                                            relative.getPersonNamesChainFromRelationsChain(pTribalsAll);
                }
                setBindBtnsAndTxt(relationStr,  true, true, true, true, true, true, false);
                return;
                 
            }
            // direct relations 
            relationStr = personDirectRelationsString(directRelsL);
            setBindBtnsAndTxt(relationStr,  false, false, false,  false, false, false, true);
        }

        //  bind buttons pressed 
        private void bindPersonChildBtn_Click(object sender, EventArgs e)
        {
            // if any relations exist this is an error 
            bindPersons(EnumRelations.HasChild, EnumRelations.HasParent,true);
        }

        private void bindPersonParentBtn_Click(object sender, EventArgs e)
        {
            // Parent and child both refuse any existing relation between the two persons.
            bindPersons(EnumRelations.HasParent, EnumRelations.HasChild,true);
        }

        private void bindPersonStepChildBtn_Click(object sender, EventArgs e)
        {
            // Step child is refused when a partner, child or step parent link already joins the
            // pair.
            bindPersons(EnumRelations.HasStepChild, EnumRelations.HasStepParent,false,  new List<int> { (int)EnumRelations.HasPartner, (int)EnumRelations.HasChild, (int)EnumRelations.HasStepParent });
        }

        private void bindPersonStepParentBtn_Click(object sender, EventArgs e)
        {
            bindPersons(EnumRelations.HasStepParent, EnumRelations.HasStepChild,false, new List<int> { (int)EnumRelations.HasPartner, (int)EnumRelations.HasChild, (int)EnumRelations.HasStepChild });
        }

        private void bindPersonPartnerBtn_Click(object sender, EventArgs e)
        {
            // Partners use one type in both directions, so both rows carry HasPartner.
            bindPersons(EnumRelations.HasPartner, EnumRelations.HasPartner,false, new List<int> { (int)EnumRelations.HasPartner, (int)EnumRelations.HasChild, (int)EnumRelations.HadPartner });
        }

        private void bindPersonExPartnerBtn_Click(object sender, EventArgs e)
        {
            // Ex-partner is refused when a partner, child or parent link already joins the pair.
            bindPersons(EnumRelations.HadPartner, EnumRelations.HadPartner, false, new List<int> { (int)EnumRelations.HasPartner, (int)EnumRelations.HasChild, (int)EnumRelations.HasParent });
        }

        private void clearRelationsBtn_Click(object sender, EventArgs e)
        {
            // Deletes every relation between the two persons. Each of them then becomes a root if
            // it lost its tie to the old root, and the result is saved.
            waitBeginWorking();
            clearRelationsMarkDelete(curPId, relatedPId);
            adjustClearingPersonsRoot(curPId, relatedPId);
            saveState(suguPuuDataSet);
            renewTitle(curFName, false);
            waitEndWorking();
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);

        }

        /// <summary>
        /// Deletes both directions. AcceptChanges removes the rows at once, so the root check that
        /// follows sees the new state.
        /// </summary>
        private void clearRelationsMarkDelete(int curPId, int relatedPId)
        {
            List<SuguPuuDataSet.RelativesRow> dRows = personHasRelationsRows(curPId, relatedPId);
           foreach (SuguPuuDataSet.RelativesRow r in dRows)
               r.Delete();
            suguPuuDataSet.Relatives.AcceptChanges();
        }
        /// <summary>
        /// Acts only when both persons had the same root. Each one that the root can no longer
        /// reach through rTribalsAll is added as a new root. Example: removing the only
        /// parent-child link that tied a person to the tribe makes that person a root. Returns
        /// false when nothing was checked.
        /// </summary>
        private bool adjustClearingPersonsRoot(int curPId, int relatedPId)
        {
            Person curPerson = suguPuuDataSet.getPersonFromPId(curPId);
            if (curPerson == null) return false;

            Person relatedPerson = suguPuuDataSet.getPersonFromPId(relatedPId);
            if (relatedPerson == null) return false;

            // if  they were in  same  tribe before just fix . else nothing  
            if (curPerson.rootPId != relatedPerson.rootPId) return false;

            Person rootPerson = suguPuuDataSet.getPersonFromPId(curPerson.rootPId);
            if (rootPerson == null) return false;

            // a person no longer related to the current root becomes a root of its own           
            if (!suguPuuDataSet.areRelatedViaRels(curPId, curPerson.rootPId, Rels.rTribalsAll))
                rootPIdL.Add(curPId);

            if (!suguPuuDataSet.areRelatedViaRels(relatedPId, curPerson.rootPId, Rels.rTribalsAll))
                rootPIdL.Add(relatedPId);
            return true;
        }




        //    relations list populate and person controling    
        private void populateListBoxPersons(ListBox lbx, List<Person> personsList, int populateRelNames = 0)
        {
            // Items are added in list order, which the choice buttons rely on. With
            // populateRelNames not 0, the relation name from the chain follows each name. The
            // first item is selected when the list is not empty.
            lbx.Items.Clear();
            foreach (Person p in personsList)
                if (populateRelNames == 0)
                    lbx.Items.Add(p.name);
                else
                    lbx.Items.Add(p.name + " " + p.getRelationNameFromRelationsChain());
            if (lbx.Items.Count > 0) lbx.SelectedIndex = 0;
        }

        /// <summary>
        /// Fills the combo with names in list order, so a combo index is also an index into
        /// personsList.
        /// </summary>
        private void populateComboBoxPersons(ComboBox cbx, List<Person> personsList)
        {
            cbx.Items.Clear();
            foreach (Person p in personsList)
            {
                cbx.Items.Add(p.name);
            }
        }

        // load person data , setRootName 
        public bool loadPersonDataAndRootName(int pId)
        { // person not found or 0 is init value empty    
            // For an id of 0 or less, or an unknown id, the panel is cleared and false is
            // returned. Otherwise the panel is filled, and the result tells whether the root
            // person was found.
            if (pId <= 0)
                return !clearPersonDataCtrls();
            Person p = suguPuuDataSet.getPersonFromPId(pId, true);
            if (p == null)
                return !clearPersonDataCtrls();
            return setPersonDataCtrlsAndRootL(p);
        }

        private bool clearPersonDataCtrls()
        {
            personNameTxt.Text = "";
            personGenderTxt.Text = "";
            personBirthTxt.Text = "";
            personDeathTxt.Text = "";
            personMarriageTxt.Text = "";
            personMobileTxt.Text = "";
            personPhoneTxt.Text = "";
            personEmailTxt.Text = "";
            personAddressRtb.Text = "";
            personControlTimeTxt.Text = "";
            rootPersonL.Text = "JUURISIK";
            return true;
        }
        // from person  to  personControls texts + root labels  
        private bool setPersonDataCtrlsAndRootL(Person p)
        {
            // DateTime.MinValue stands for an unknown date and is shown as an empty box; other
            // dates use the short date format of the current culture.
            personNameTxt.Text = p.name;
            personGenderTxt.Text = p.gender;
            personBirthTxt.Text = p.birth == DateTime.MinValue ? "" : p.birth.ToShortDateString();
            personDeathTxt.Text = p.death == DateTime.MinValue ? "" : p.death.ToShortDateString();
            personMarriageTxt.Text = p.marriage == DateTime.MinValue ? "" : p.marriage.ToShortDateString();
            personMobileTxt.Text = p.mobile;
            personPhoneTxt.Text = p.phone;
            personEmailTxt.Text = p.email;
            personAddressRtb.Text = p.address;
            personControlTimeTxt.Text = p.controlDate == DateTime.MinValue ? "" : p.controlDate.ToShortDateString();
            // Person root
            Person rP = suguPuuDataSet.getPersonFromPId(p.rootPId);
            // Returns false when the root person cannot be found.
            if (rP != null)
            {
                rootPersonL.Text = "JUURISIK" + "\n" + rP.name;
                return true;
            }
            return false;
        }

        // from personControls to Person 
        public Person getCurPersonFromCtrls()
        {
            // Builds a Person from the panel, with curPId as its id; texts are trimmed and dates
            // parsed by Utils.strToDateTime. Used both for saving and for the change check.
            return new Person
            {
                pId = curPId,
                name = personNameTxt.Text.Trim(),
                gender = personGenderTxt.Text.Trim(),
                birth = Utils.strToDateTime(personBirthTxt.Text),
                death = Utils.strToDateTime(personDeathTxt.Text),
                marriage = Utils.strToDateTime(personMarriageTxt.Text),
                mobile = personMobileTxt.Text.Trim(),
                phone = personPhoneTxt.Text.Trim(),
                email = personEmailTxt.Text.Trim(),
                address = personAddressRtb.Text.Trim(),
                controlDate = Utils.strToDateTime(personControlTimeTxt.Text)
            };
        }

        /// <summary>
        /// Compares the stored row of curPId with the panel field by field, trimming text first.
        /// Any difference counts as a change; with no current person, or either side missing, it
        /// answers false. Used when saving and when closing.
        /// </summary>
        public bool isCurPersonChanged()
        {
            if (curPId < 0)
                return false; 
            Person p1 = suguPuuDataSet.getPersonFromPId(curPId, true);
            Person p2 = getCurPersonFromCtrls();
            if (p1 == null || p2 == null) return false;
            if (   p1.name.Trim() != p2.name.Trim()
                 || p1.gender.Trim() != p2.gender.Trim()
                 || p1.birth != p2.birth
                 || p1.death != p2.death
                 || p1.marriage != p2.marriage
                 || p1.mobile.Trim() != p2.mobile.Trim()
                 || p1.phone.Trim() != p2.phone.Trim()
                 || p1.email.Trim() != p2.email.Trim()
                 || p1.address.Trim() != p2.address.Trim()
                || p1.controlDate != p2.controlDate
                )
                return true;
            else
                return false;
        }

        // from suguPuu  -> ctrl  
        public void loadPersonRelativesLists(int pId)
        {
            // Reloads the four fixed relative lists for pId and, if a relation is chosen, the
            // custom list. Lists and boxes are reset first, so an id of 0 or less leaves them
            // empty.
            pChildrenAll = new List<Person>();
            pParentsAll = new List<Person>();
            pPartnersAll = new List<Person>();
            // each time bind person resets them 
            personChildrenLbx.Items.Clear();
            personParentsLbx.Items.Clear();
            personPartnersLbx.Items.Clear();
            personSistersBrothersLbx.Items.Clear();
            personCustomLbx.Items.Clear();
            if (pId <= 0)
                return;


            // A list holding just this person, as loadPRelatives takes a list of start persons
            // here; it is empty when pId is not in the table.
            List<Person> thePerson = (from r in suguPuuDataSet.Person.AsEnumerable()
                                      where pId == r.PersonId
                                      select new Person
                                      {
                                          pId = r.PersonId,
                                          name = r.Name,
                                          birth = r.Birth,
                                          gender = r.Gender
                                      }).ToList();

            if (Rels.rChildrenAll != null)
            {
                pChildrenAll = suguPuuDataSet.loadPRelatives(thePerson, Rels.rChildrenAll);
                // Children and siblings are ordered with Person.birthComp, parents with genderComp
                // and partners with nameComp.
                pChildrenAll.Sort(Person.birthComp);
                populateListBoxPersons(personChildrenLbx, pChildrenAll);
            }
            if (Rels.rParentsAll != null)
            {
                pParentsAll = suguPuuDataSet.loadPRelatives(thePerson, Rels.rParentsAll);
                pParentsAll.Sort(Person.genderComp);
                populateListBoxPersons(personParentsLbx, pParentsAll);
            }
            if (Rels.rPartnersAll != null)
            {
                pPartnersAll = suguPuuDataSet.loadPRelatives(thePerson, Rels.rPartnersAll);
                pPartnersAll.Sort(Person.nameComp);
                populateListBoxPersons(personPartnersLbx, pPartnersAll);
            }
            if (Rels.rSistersBrothersAll != null)
            {
                pSistersBrothersAll = suguPuuDataSet.loadPRelatives(thePerson, Rels.rSistersBrothersAll);
                pSistersBrothersAll.Sort(Person.birthComp);
                populateListBoxPersons(personSistersBrothersLbx, pSistersBrothersAll);
            }
            // The custom list is reloaded only when a relation is chosen.
            if (relChoiceLbx.SelectedIndex >= 0)
            {
                populateCustomLbx();
            }
        }

        /// <summary>
        /// Looks up the chosen relation by display name and loads its persons for curPId. They are
        /// ordered by relation key as seen from the current person and put in the list. Generic
        /// relations get the relation name after each person's name.
        /// </summary>
        public void populateCustomLbx()
        {
            if (curPId == -1) return;
            rCustom = rCustomRList.Where(r => r.dName == (string)relChoiceLbx.SelectedItem).FirstOrDefault();
            if (rCustom == null) return;
            int popNames = 0;
            if (rCustom.isGenericRelation) popNames = 1;
            pCustomRel = suguPuuDataSet.loadPRelatives(curPId, rCustom);
            Person curPerson = suguPuuDataSet.getPersonFromPId(curPId) ;
            if (curPerson == null) return;
            curPerson.sortListByRelationKey(pCustomRel);
            populateListBoxPersons(personCustomLbx, pCustomRel, popNames);
        }

        /// <summary>
        /// Sets the grid's current cell in the Name column and selects the row. On a bound grid
        /// this moves the binding source's current item, which fires CurrentChanged. An index past
        /// the end is ignored.
        /// </summary>
        private void setCurrentRowFromRowIndex(int rInd)
        {
            if (rInd >= personGV.Rows.Count)
            {
                return;
            }
            personGV.CurrentCell = personGV.Rows[rInd].Cells["NameGV"];
            personGV.Rows[rInd].Selected = true;
        }

        // choice button pressed  - go in personGV to the row of the person selected in list box 
        private void personChildrenChoiceBtn_Click(object sender, EventArgs e)
        {
            // The list box index is also the index into pChildrenAll, since both share one order.
            int lbIndex = personChildrenLbx.SelectedIndex;
            if (lbIndex >= 0)
                personGVGoToPId(pChildrenAll[lbIndex].pId);
        }

        private void personParentsChoiceBtn_Click(object sender, EventArgs e)
        {
            int lbIndex = personParentsLbx.SelectedIndex;
            if (lbIndex >= 0)
                personGVGoToPId(pParentsAll[lbIndex].pId);
        }

        private void personPartnersChoiceBtn_Click(object sender, EventArgs e)
        {
            int lbIndex = personPartnersLbx.SelectedIndex;
            if (lbIndex >= 0)
                personGVGoToPId(pPartnersAll[lbIndex].pId);
        }

        private void personSistersBrothersChoiceBtn_Click(object sender, EventArgs e)
        {
            int lbIndex = personSistersBrothersLbx.SelectedIndex;
            if (lbIndex >= 0)
                personGVGoToPId(pSistersBrothersAll[lbIndex].pId);
        }



        // custom relations custom list load and choice 
        private void relChoiceLbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            // populateCustomLbx sets rCustom from the selected name and fills the custom list.
            ListBox relChoiceLbx = (ListBox)sender;
            if (relChoiceLbx.SelectedIndex >= 0)
                // rCustom  populated here  
                populateCustomLbx();
        }

        private void personCustomLbx_SelectedIndexChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// The list box index is also the index into pCustomRel.
        /// </summary>
        private void personCustomChoiceBtn_Click(object sender, EventArgs e)
        {
            int lbIndex = personCustomLbx.SelectedIndex;
            if (lbIndex >= 0)
                personGVGoToPId(pCustomRel[lbIndex].pId);
        }


        // SPuu person sort columns header click

        private void personGV_ColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Index -1 is the row header column, which has no sort.
            if (e.ColumnIndex == -1)
                return;
            oldSortColumn = sortColumn;
            sortColumn = e.ColumnIndex;
            // important  cause I have no other possibility to get it set after sorting
            int pIdbetweenSorts = curPId;
            // Sorting moves the current row; curPId is put back afterwards and the grid returns to
            // that person.
            gvColumnSort();
            curPId = pIdbetweenSorts;   // important  
            personGVGoToPId(curPId);
        }


        //  save and load from file
        private void saveToDiskBtn_Click(object sender, EventArgs e)
        {
            saveToDisk();
        }
        /// <summary>
        /// Saves to a file the user picks; filter index 2 means CSV. The working file is refused as
        /// a target. With the filter on, after a warning, the live state is saved first and then
        /// only the filtered persons are written; otherwise the whole tree is written and marked
        /// saved. In both cases the open dialog is set to the same format.
        /// </summary>
        private bool saveToDisk()
        {
            if (suguPuuDataSet.Person.Rows.Count == 0)
                return (bool)StringExtensions.ErrorMessage("Isikute tabel on tühi!", "Viga!", false);

            if (suguPuuView.Count == 0)
                return (bool)StringExtensions.ErrorMessage("Filtreeritud isikute tabel on tühi!", "Viga!", false);

            saveFDialog1.Filter = "Sugupuu XML formaat|*.XML" + "|" + "Sugupuud CSV formaat|*.CSV";
            saveFDialog1.Title = "Salvestage sugupuu XML fail";

            if (saveFDialog1.ShowDialog() != DialogResult.OK) return false;
            if (saveFDialog1.FileName == AppDomain.CurrentDomain.BaseDirectory + "Sugupuu.xml")
                return (bool)StringExtensions.ErrorMessage("See fail on tabelite jooksva seisu säilitamiseks!", "Viga!", false);
            if (viewFilter.filtering)
            {
                MessageManager.MessageBoxManager.OK = "OK";
                MessageManager.MessageBoxManager.Cancel = "Kontrollin üle";
                MessageManager.MessageBoxManager.Register();
                DialogResult dr = MessageBox.Show("Filtreerimise tõttu võivad mõned omavahelised sugulussuhted minna kaotsi.\nKontrollige see üle!", "Hoiatus", MessageBoxButtons.OKCancel);
                MessageManager.MessageBoxManager.Unregister();
                if (dr == DialogResult.Cancel)
                {
                    return false;
                }
            }

            waitBeginWorking();
            if (viewFilter.filtering)
            {
                // saveState commits and writes the working file; saveFilteredData then writes the
                // chosen file without rebinding or recording a saved state, and the title is not
                // changed here.
                saveState(suguPuuDataSet);
                saveFilteredData(saveFDialog1.FileName, saveFDialog1.FilterIndex == 2);
            }
            else
                saveFullDataAndBind(saveFDialog1.FileName, saveFDialog1.FilterIndex == 2);
            setOpenFDialogFromSaveFDialog();
            waitEndWorking();
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
                return true;
        }

        /// <summary>
        /// Example: saving a.csv with filter index 2 gives the open dialog *.csv, index 2 and the
        /// default extension CSV.
        /// </summary>
        private bool setOpenFDialogFromSaveFDialog()
        {
    
            openFDialog1.FileName = "*" + Path.GetExtension(saveFDialog1.FileName);
            openFDialog1.FilterIndex = saveFDialog1.FilterIndex;
            openFDialog1.DefaultExt = (saveFDialog1.FilterIndex == 1) ? "XML" : "CSV";
            return true;
        }

        private bool setSaveFDialogFromOpenFDialog()
        {
            saveFDialog1.FileName = openFDialog1.FileName;
            saveFDialog1.FilterIndex =  openFDialog1.FilterIndex;
            return true;
        }


        /// <summary>
        /// Shared by load and merge. After a file is picked and found not to be the working file,
        /// filter index 1 loads or merges XML and index 2 CSV. A plain load also copies the file
        /// name and format to the save dialog. Returns false on cancel or when the working file is
        /// picked; a failed load or merge still returns true.
        /// </summary>
        private bool loadOrMerge(bool merge = false)
        {
            openFDialog1.Filter = "Sugupuu XML formaat|*.XML" + "|" + "Sugupuu CSV formaat|*.CSV";
            openFDialog1.Title = !merge ? "Valige sugupuu andmefail"
            : "Valige liidetav sugupuu andmefail";
            if (openFDialog1.InitialDirectory == "") openFDialog1.InitialDirectory = AppDomain.CurrentDomain.BaseDirectory;

            if (openFDialog1.ShowDialog() == DialogResult.OK)
            {
                int fileIndex = openFDialog1.FilterIndex;
                string fName = openFDialog1.FileName;
                if (fName == AppDomain.CurrentDomain.BaseDirectory + "Sugupuu.xml")
                    return (bool)StringExtensions.ErrorMessage("See fail on tabelite jooksva seisu säilitamiseks!", "Viga!", false);
                waitBeginWorking();
                if (!merge)
                    setSaveFDialogFromOpenFDialog();
                if (fileIndex == 1)
                    if (!merge)
                        loadDataAndBind(fName, false);
                    else
                        mergeData(fName, false, mergeNewPrefCbx.Checked);
                else if (fileIndex == 2)
                    if (!merge)
                        loadDataAndBind(fName, true);
                    else
                        mergeData(fName, true, mergeNewPrefCbx.Checked);
                waitEndWorking();
                Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
                return true;
            }
            return false;
        }

        private void loadFromDiskBtn_Click(object sender, EventArgs e)
        {
            loadOrMerge();
        }

        //  all rows     usefull for all form  
        public List<Person> getPersonsFromGridView(DataGridView personGV)
        {
            // Builds persons from the grid rows as shown, so the filter and sort apply. A date
            // cell whose formatted text is empty becomes DateTime.MinValue; otherwise its value is
            // cast to DateTime.
            List<Person> pl = new List<Person>();
            int rC = personGV.RowCount;
            DataGridViewRow r;
            Person p;
            for (int i = 0; i < rC; i++)
            {
                r = personGV.Rows[i];
                p = new Person();
                p.pId = (int)r.Cells["personIdGV"].Value;
                p.code = (string)r.Cells["CodeGV"].FormattedValue;
                p.name = (string)r.Cells["NameGV"].FormattedValue;
                p.birth = r.Cells["BirthGV"].FormattedValue.ToString() == "" ? DateTime.MinValue : (DateTime)r.Cells["BirthGV"].Value;
                p.gender = (string)r.Cells["GenderGV"].FormattedValue;
                p.death = r.Cells["DeathGV"].FormattedValue.ToString() == "" ? DateTime.MinValue : (DateTime)r.Cells["DeathGV"].Value;
                p.controlDate = r.Cells["ControlDateGV"].FormattedValue.ToString() == "" ? DateTime.MinValue : (DateTime)r.Cells["ControlDateGV"].Value;
                p.marriage = r.Cells["MarriageGV"].FormattedValue.ToString() == "" ? DateTime.MinValue : (DateTime)r.Cells["MarriageGV"].Value;
                p.mobile = (string)r.Cells["MobileGV"].FormattedValue;
                p.phone = (string)r.Cells["PhoneGV"].FormattedValue;
                p.address = (string)r.Cells["AddressGV"].FormattedValue;
                p.email = (string)r.Cells["EmailGV"].FormattedValue;
                pl.Add(p);
            }
            return pl;
        }

        /// <summary>
        /// The list is ordered by name key, and the label shows the related person's name and
        /// birth.
        /// </summary>
        private void refreshBindCombos()
        {
            pAllBindPersons = suguPuuDataSet.loadPersons(false).OrderBy(p => p.getNameKey()).ToList();
            relatedPersonL.Text = suguPuuDataSet.getPersonNameBirthFromPId(relatedPId);
        }

        // handle control blackList
        // after selectedIndex change  and populate at systematic prog change  with some memory control 
        public static bool BlackListControlAndRemove(string name, List<string> controlsBlackList)

        {
            // Removes one entry. Example: with [cbx, cbx] one entry is removed and true returned,
            // so the next event for that combo is skipped too.
            if (!controlsBlackList.Contains(name)) return false;

            controlsBlackList.Remove(name);
            return true;
        }

        // remove all occurrences from blackList 
        public static bool BlackListControlAndRemoveAll(string name, List<string> controlsBlackList)

        {
            // Removes every entry with the name; [cbx, cbx] becomes empty.
            if (!controlsBlackList.Contains(name)) return false;

            controlsBlackList.RemoveAll((string item) => item == name);
            return true;
        }


        // change  comboSelectedIndex = ind  with right control    executes change in the back ground  
        public static void ChangeComboSelectedIndex(ComboBox comboBX, int ind, List<string> controlsBlackList)
        {
            // Returns when the index already is ind, because no change event would fire and the
            // added name would then swallow the next change made by the user.
            int oldSelInd = comboBX.SelectedIndex;
            if (oldSelInd == ind) return;
            controlsBlackList.Add(comboBX.Name);
            comboBX.SelectedIndex = ind;
        }

        private void personBindingSource_CurrentChanged(object sender, EventArgs e)
        {
            // Outside sorting and rebinding, the grid's current row decides curPId, and the panel,
            // relative lists and bind buttons follow it.
            if (gvSorting || loadSaveTime)
                return;  // skip while sorting or loading 
            curPId = getPersonBindingSourceCurrentPId();
            loadPersonRelativesLists(curPId);
            loadPersonDataAndRootName(curPId);
            refreshBindPersonControls();
        }

        /// <summary>
        /// Returns the PersonId of the current view row, or -1 when there is none; an exception
        /// while reading Current also gives -1.
        /// </summary>
        public int getPersonBindingSourceCurrentPId()
        {
            if (personBindingSource == null)
                return -1;
            try {  
                if (personBindingSource.Current == null)
                   return -1;
            }
            catch
            {
                return -1;  
            }

            DataRowView cR = (DataRowView) personBindingSource.Current;
            if (cR == null)
                return -1;
            return (int) cR.Row["PersonId"];
        }

        /// <summary>
        /// Replaces the text with M or N; an unknown spelling is refused, and Cancel keeps the
        /// focus in the box.
        /// </summary>
        private void personGenderTxt_Validating(object sender, CancelEventArgs e)
        {
            TextBox currTxtB = (TextBox)sender;
            string converted = genderControl(currTxtB.Text);
            if (converted == null)
            {
                MessageBox.Show("Isiku (" + currTxtB.Name + ") on valesti sisestatud!", "!!!", MessageBoxButtons.OK);
                e.Cancel = true;
                return;
            }
            currTxtB.Text = converted;
        }


        // buttons non action
        private void IsikuAndmed_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Warns when the panel has unsaved edits or the current history index has no saved
            // record; Cancel keeps the form open. Otherwise the config and the working file are
            // written, so the next start reopens the same state.
            bool pChanged = isCurPersonChanged();
            bool isActHistSaved = Globals.history.savedHistoryIs.Exists(x => (x.hI == Globals.history.historyI) && x.saved);
            if (pChanged || !isActHistSaved)
            {
                MessageManager.MessageBoxManager.OK = "Lõpetan töö?";
                MessageManager.MessageBoxManager.Cancel = "Jätkan tööd";
                MessageManager.MessageBoxManager.Register();
                string mTxt;
                // The first message is for panel edits only; both other cases show the file
                // message.
                if ( pChanged && isActHistSaved)
                    mTxt = "Isikukirje muudatused salvestamata!";
                else if (!pChanged & !isActHistSaved) 
                    mTxt = "Muudatused faili salvestamata!"; 
                else
                    mTxt = "Muudatused faili salvestamata!";

                DialogResult dr = MessageBox.Show(mTxt, "  Muudatused salvestada?  ", MessageBoxButtons.OKCancel);
                MessageManager.MessageBoxManager.Unregister();
                if (dr == DialogResult.Cancel)
                {
                    e.Cancel = true;
                    return;
                }
            }
            suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
            suguPuuDataSet.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
        }

        /// <summary>
        /// Skips changes made by code. Otherwise the combo index selects a person from
        /// pAllBindPersons, and -1 clears the related person.
        /// </summary>
        private void relatedPersonCbx_SelectedIndexChanged(object sender, EventArgs e)
        {
            ComboBox relatedPersonComboBox = (ComboBox)sender;
            //  if the change was made by the program, skip everything  
            if (BlackListControlAndRemove(relatedPersonComboBox.Name, controlsBlackList)) return;
            int newIndex = relatedPersonComboBox.SelectedIndex;
            relatedPId = newIndex == -1 ? -1 : pAllBindPersons[newIndex].pId;
            waitBeginWorking();
            refreshBindPersonControls();
            waitEndWorking();
        }
        /// <summary>
        /// Smart case: any upper-case letter makes the search case-sensitive. Example: if "Jaan
        /// Tamm" splits into Jaan and Tamm, the pattern is Jaan.+Tamm.* and matches only that
        /// casing, while "jaan tamm" gives the same kind of pattern with IgnoreCase.
        /// </summary>
        private Regex regExFromFindName()  // emptiness is tested outside     
        {
            string sTx = findTxtTbx.Text.Trim();
            if (sTx == "") return null;
            // words of the search text joined with '.+' between them and '.*' at the end   
            List<string> findStrL = sTx.SplitToWordsRegexDigPlusMinusColonPipe(); 

            if (sTx.Any(char.IsUpper))
                return new Regex(String.Join(".+", findStrL) + ".*");
            else
                return new Regex(String.Join(".+", findStrL) + ".*", RegexOptions.IgnoreCase);
         }
        #pragma warning disable IDE1006 // naming STYLE  
        private void findNameBtn_Click(object sender, EventArgs e)
        {
            // collect matching ids, go to the one after the current, wrap to the first at the end 
            List<int> pIdsL = TextFinder.findPIdsFromGridView(findTxtTbx.Text.Trim(), textFinder.findMode, textFinder.findField, personGV);
                if ((pIdsL == null) || (pIdsL.Count == 0))
                return ;
            int iPrevId = pIdsL.IndexOf(curPId);
            // Example: matches [4, 9, 15]. curPId 9 moves to 15, 15 wraps to 4, and an id not in
            // the list goes to 4.
            int newInd = (iPrevId == -1 || iPrevId == pIdsL.Count - 1) ? 0 : iPrevId + 1;
            curPId = pIdsL[newInd];
            personGVGoToPId(curPId);
        }

        /// <summary>
        /// Returns the position in foundL of the row whose hidden id equals pId, or -1.
        /// </summary>
        private int  findGVRow(List<DataGridViewRow> foundL, int pId)
        {   
            for (int i = 0; i < foundL.Count; i++)
                if ((int)foundL[i].Cells["personIdGV"].Value == pId)
                    return i;
            return -1;
        }

#pragma warning restore IDE1006

        private void mergeBtn_Click(object sender, EventArgs e)
        {   
            loadOrMerge(true);
        }

        private void makeRootBtn_Click(object sender, EventArgs e)
        {
 
    
            if (rootPIdL.Contains(curPId)) return;  // nothing to do user mistake 
            waitBeginWorking();
            Person currPerson = suguPuuDataSet.getPersonFromPId(curPId);
            // getPersonFromPId returns null for an unknown id, for example when curPId is -1 in an
            // empty tree; then there is nobody to make a root.
            if (currPerson == null) { waitEndWorking(); return; }
            // A root of the person's tribe that is still in rootPIdL is replaced in place, keeping
            // its position; otherwise the person is appended. Example: rootPIdL [3, 8] and person
            // 11 with root 8 give [3, 11].
            if (currPerson.rootPId > 0 
                && rootPIdL.Contains(currPerson.rootPId))
            {                                       // replace the old root 
                int indInRootPIdL = rootPIdL.IndexOf(currPerson.rootPId);
                rootPIdL[indInRootPIdL ] = curPId;
            }
            else rootPIdL.Add(curPId);
            saveState(suguPuuDataSet);
            renewTitle(curFName, false);
            waitEndWorking();
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
        }

        // filter   

        private void filterAddSelectedBtn_Click(object sender, EventArgs e)
        {
            // Only the selected grid rows go into the filter expression; with no selection nothing
            // happens.
            List<int> selPersonPIdL = getSelectedRowsPIds();
            if (selPersonPIdL.Any())
               viewFilter.addSelectedToExpFilter(this, suguPuuDataSet, selPersonPIdL);
        }
        private void filterRemoveSelectedBtn_Click(object sender, EventArgs e)
        {
            if (viewFilter.fExpr == null) return; // emptiness test    
            List<int> selPersonPIdL = getSelectedRowsPIds();
            if (selPersonPIdL.Any())
                viewFilter.removeSelectedToExpFilter(this, suguPuuDataSet, selPersonPIdL);
        }


 
        /// <summary>
        /// Toggles the filter; the filter object rebinds the form itself.
        /// </summary>
        private void filterBtn_Click(object sender, EventArgs e)
        {
            if (viewFilter.filtering)
                viewFilter.filterOff(this, suguPuuDataSet);
            else
                viewFilter.filterOn(this, suguPuuDataSet);
        }
        private void filterClearBtn_Click(object sender, EventArgs e)
        {
            viewFilter.clearFilter(this, suguPuuDataSet);
        }


        #pragma warning disable IDE1006   //  naming  styles 
        private void addFilterRelBtn_Click(object sender, EventArgs e)
        {
            // if no person or no relationship  
            if (curPId <= 0 || rCustom == null) return;
            viewFilter.addFilterRelToExpFilter(this, suguPuuDataSet);
        }

        private void removeFilterRelBtn_Click(object sender, EventArgs e)
        {
            // if no expression than nothing to clear off  
            if (curPId <= 0 || rCustom == null || viewFilter.fExpr == null) return;
            viewFilter.removeFilterRelToExpFilter(this, suguPuuDataSet);
        }
        private void removeFinderBtn_Click(object sender, EventArgs e)
        {

            if (findTxtTbx.Text == "" || viewFilter.fExpr == null) return; // emptiness test  
            textFinder.findTxt = textFinder.findTxtTbx.Text.Trim();
            viewFilter.removeFinderToExpFilter(this, suguPuuDataSet, textFinder);
        }

        private void restoreBackBtn_Click(object sender, EventArgs e)
        {
            SuguPuuDataSet result;
            if (Globals.history.getPrevious(out result))
                restoreFromHistoryItem(result);
            else
                Debug.WriteLine("ei saa eelmist kirjet!");
        }

        private void restoreForwardBtn_Click(object sender, EventArgs e)
        {
            if (Globals.history.getNext(out SuguPuuDataSet result))
                restoreFromHistoryItem(result);
        }

        /// <summary>
        /// Restores a history snapshot. The live dataset becomes sPuuClone's result of the entry,
        /// not the entry itself; it is written to the working file and bound with its config and
        /// noHistory, so moving through history adds no entries. The title takes the last saved
        /// record at or before the index and reads saved only when that record is at this exact
        /// index. Example: saved at 2, now at 4, the title shows the file of 2 as unsaved.
        /// </summary>
        private void restoreFromHistoryItem(SuguPuuDataSet result)
        {
            SuguPuuDataSet reStoreS = result.sPuuClone();
            reStoreS.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
            bindDataSetToSugupuu(reStoreS, true, false, true);
            int hI = Globals.history.historyI;
            SavedHistoryItem s = Globals.history.savedHistoryIs.LastOrDefault(x => x.hI <= hI);
            renewTitle(s.sPath, s.saved && s.hI == hI);
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
        }


        #pragma warning disable IDE1006 //   naming  styles 
        private void findFieldBtn_Click(object sender, EventArgs e) => textFinder.findFieldSwitch();
        private void findModeBtn_Click(object sender, EventArgs e) => textFinder.findModeSwitch();


        /// <summary>
        /// The trimmed search text is stored in the finder before it is added to the filter
        /// expression.
        /// </summary>
        private void addFinderBtn_Click(object sender, EventArgs e)
        {
            if (findTxtTbx.Text == "") return; // emptiness test  
            textFinder.findTxt = textFinder.findTxtTbx.Text.Trim();
            viewFilter.addFinderToExpFilter(this, suguPuuDataSet, textFinder);
        }

        private void intersectFinderBtn_Click(object sender, EventArgs e)
        {
            if (findTxtTbx.Text == "" || viewFilter.fExpr == null) return; // emptiness test  
            textFinder.findTxt = textFinder.findTxtTbx.Text.Trim();
            viewFilter.intersectFinderToExpFilter(this, suguPuuDataSet, textFinder);
        }
 
        private void intersectFilterRelBtn_Click(object sender, EventArgs e)
        {
            if (curPId <= 0 || rCustom == null || viewFilter.fExpr == null) return;
            viewFilter.intersectFilterRelToExpFilter(this, suguPuuDataSet);
        }

        /// <summary>
        /// Edits the filter in the Filtrid dialog through static fields that hold clones, so Cancel
        /// leaves the filter as it was. On OK, clones go back into viewFilter, the config is
        /// stored, and refreshBindWithHistory rebinds.
        /// </summary>
        private void filterDetailsBtn_Click(object sender, EventArgs e)
        {
            Filtrid filtersList = new Filtrid();
            // pass clones of viewFilter.fExpr and fExpressions to the dialog 
            Filtrid.chFExpr = viewFilter.fExpr == null ? null : viewFilter.fExpr.Clone();
            Filtrid.chFExpressions = viewFilter.fExpressions.Select(fExpr => fExpr.Clone()).ToList();
            DialogResult res = filtersList.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                // A null chFExpr leaves the current expression in place.
                if (Filtrid.chFExpr != null) viewFilter.fExpr = Filtrid.chFExpr.Clone();
                viewFilter.fExpressions = Filtrid.chFExpressions.Select(fExpr => fExpr.Clone()).ToList();
                suguPuuDataSet.setConfig(rootPIdL, curPId, relatedPId, sortColumn, sortD, viewFilter);
                viewFilter.refreshBindWithHistory(this, suguPuuDataSet);
                Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
                renewTitle(curFName, false);
            }
        }

        /// <summary>
        /// The dialog reads the dataset and hands back the chosen id through static fields; only OK
        /// changes relatedPId.
        /// </summary>
        private void relatedPersonChoiceBtn_Click(object sender, EventArgs e)
        {
            SeotavaIsikuValik seotava = new SeotavaIsikuValik();
            SeotavaIsikuValik.sPuu = suguPuuDataSet;
            DialogResult res = seotava.ShowDialog(this);
            if (res == DialogResult.OK)
            {
                relatedPId = SeotavaIsikuValik.resultPId;
                relatedPersonL.Text = suguPuuDataSet.getPersonNameBirthFromPId(relatedPId);
                waitBeginWorking();
                refreshBindPersonControls();
                waitEndWorking();

            }

        }

        /// <summary>
        /// newTree only replaces fields. saveState then writes the empty tree to the working file
        /// and binds it, which adds a history entry.
        /// </summary>
        private void newTreeBtn_Click(object sender, EventArgs e)
        {
            newTree();
            saveState(suguPuuDataSet);
            renewTitle(curFName, false);
            Globals.history.ShowRestoreButtons(this, restoreBackBtn, restoreForwardBtn);
        }

        /// <summary>
        /// Replaces the dataset with an empty one and resets the filter, ids and roots, pointing
        /// curFName at the working file. Nothing is bound or written here; the callers do that.
        /// </summary>
        private void newTree()
        {
            suguPuuDataSet = new SuguPuuDataSet();
            viewFilter.filtering = false;
            viewFilter.fExpr = new FilterExpression();                                   
            viewFilter.fExpressions = new List<FilterExpression>();                                                                              
            viewFilter.filterPIds = new List<int>();                                              
            curFName = "Sugupuu.xml";                                               
            curPId = -1;                                               
            rootPIdL = new List<int>();                                               
            relatedPId = -1;                                               
        }
    }
}
