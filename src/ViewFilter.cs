/*
 * Keeps a person filter for the family-tree view as a tree of set operations (union, intersect,
 * except) over leaves, each of which yields person ids from an explicit list, a named compound
 * relation of one person, or a text search. The public add, remove and intersect methods wrap a
 * new leaf and combine it with the current expression, and the refresh methods then evaluate the
 * whole tree into filterPIds and relabel the on/off button with matched count over total persons.
 * filterOn and filterOff switch the shared filtering flag and the button look, then rebind the
 * form's dataset. The button fields are excluded from JSON, so setFromJson restores only the
 * expression, flag and id list, and the buttons it restyles must already be assigned.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Web.Script.Serialization;
using System.Windows.Forms;

namespace Sugupuu
{
    // Here Filter Expression dataset is formulated and tested for
    // expressions constructed by combining with AND, OR -- Union, Intersect
    // relations the elements in filterSet
    public class ViewFilter : IsJson<ViewFilter>
    {

        
        //Set State
        // filterSet
        public bool filterOn(IsikuAndmed frm,
            SuguPuuDataSet sPuu)
        {
            // Calling it while already on returns true without binding again.
            if (filtering) return true;
            // An empty or never-computed id list refuses to switch on and leaves the view
            // unchanged.
            if (filterPIds == null || filterPIds.Count() == 0) return false;

            // The button look and the flag are both updated before the rebind call.
            filterButtonsOn();
            filtering = true;
            // bind the dataset
            frm.bindDataSetToSugupuu(sPuu, false, false, true);
            return true;
        }

        private void filterButtonsOn()
        {
            filteringOnOff.BackColor = SystemColors.Highlight;
            addSelF.Enabled = false;
        } // Colour filteringOnOff Button

        /// <summary>
        /// Builds the button text, e.g. name "Kids", 12 ids and 340 persons gives "Filter: Kids\n
        /// 12/340". With no ids it shows 0 over the total.
        /// </summary>
        private void filterShowNameNumber(SuguPuuDataSet sPuu)
        {
            var sFilter = "";
            var n = sPuu.Person.Count();

            sFilter = "Filter: ";
            // With no expression or an empty display name, only the "Filter: " prefix stays on the
            // first line.
            if (fExpr != null && fExpr.dName != "") sFilter += fExpr.dName;
            if (filterPIds != null && filterPIds.Any())
                sFilter += "\n  " + filterPIds.Count.ToString() + "/";
            else sFilter += "\n  0/";
            sFilter += n.ToString();
            filteringOnOff.Text = sFilter;
        } //state, Person Count - visible filterset
        

        public bool filterOff(IsikuAndmed frm,
            SuguPuuDataSet sPuu)
        {
            // Returns false and skips the rebind when filtering is already off.
            if (!filtering) return false;

            filterButtonsOff();
            filtering = false;

            // bind the dataset
            frm.bindDataSetToSugupuu(sPuu, false, false, true);
            return true;

        } // filterOff

        private void filterButtonsOff()
        {
            filteringOnOff.BackColor = SystemColors.Control;
            addSelF.Enabled = true;
        }

        public void clearFilter(IsikuAndmed frm,
            SuguPuuDataSet sPuu)
        {
            // Switches off first, which rebinds only if filtering was on, then drops both the id
            // list and the expression, so the label reads 0 over the total.
            filterOff(frm, sPuu);
            filterPIds = new List<int>();
            fExpr = null;
            filterShowNameNumber(sPuu);            
        }

        private void addLeafToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu,
            FilterLeaf fLeaf, String fLeafExpression)
        {
            if (fLeaf == null) return;
            // The first leaf becomes the root, and each later leaf is unioned onto the existing
            // tree, so adds accumulate.
            fExpr = fExpr==null? new FilterExpression(fLeaf, fLeafExpression)
                : fExpr.Union(null, new FilterExpression(fLeaf, fLeafExpression));
            refreshAndOnFilteringBind(frm, sPuu);
        }
        
        private void removeLeafToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, 
            FilterLeaf fLeaf, String fLeafExpression)
        {
            // Remove and intersect need an existing expression; on an empty filter they do
            // nothing, so a filter must start with an add.
            if (fLeaf == null || fExpr== null) return;
            
            fExpr = fExpr.Except(null, new FilterExpression(fLeaf, fLeafExpression));
            refreshAndOnFilteringBind(frm, sPuu);
        }

        private void intersectLeafToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, 
            FilterLeaf fLeaf, String fLeafExpression)
        {
            if (fLeaf == null || fExpr == null) return;
                       
            fExpr = fExpr.Intersect(null, new FilterExpression(fLeaf, fLeafExpression));
            refreshAndOnFilteringBind(frm, sPuu);
        }

        /// <summary>
        /// Evaluates the tree recursively. A node with no operator is a leaf, Except and Intersect
        /// are handled explicitly, and any other operator falls through to Union. With left {1,2,3}
        /// and right {2,4}: Except gives {1,3}, Intersect gives {2}, Union gives {1,2,3,4}. The
        /// LINQ results are lazy until the caller's ToList.
        /// </summary>
        private IEnumerable<int> refreshFilterPIds(IsikuAndmed frm,
            SuguPuuDataSet sPuu, FilterExpression fExpression)
        {
            if (fExpression == null) return new List<int>();

            if (!fExpression.fOp.HasValue)            
                return refreshFilterPIdsLeaf(frm, sPuu, fExpression.fLeaf);
            else
            if (fExpression.fOp == FilterOps.Except)
                return refreshFilterPIds(frm, sPuu, fExpression.left)
                    .Except(refreshFilterPIds(frm, sPuu, fExpression.right));
            if (fExpression.fOp == FilterOps.Intersect)
                return refreshFilterPIds(frm, sPuu, fExpression.left)
                    .Intersect(refreshFilterPIds(frm, sPuu, fExpression.right));
                       
            return refreshFilterPIds(frm, sPuu, fExpression.left)
                .Union(refreshFilterPIds(frm, sPuu, fExpression.right));
        }

        private IEnumerable<int> refreshFilterPIdsLeaf(IsikuAndmed frm,
            SuguPuuDataSet sPuu, FilterLeaf fLeaf)
        {
            // Missing or None-type leaves contribute no ids.
            if (fLeaf == null || fLeaf.filterLeafType == FilterLeaf.FilterLeafType.None)
                return new List<int>();

            if (fLeaf.filterLeafType == FilterLeaf.FilterLeafType.PersonList)
                return fLeaf.pIdL;

            // A relation name not found in Rels.rels, or any unhandled leaf type, falls through to
            // an empty list.
            CompoundRelation cR;
            if (fLeaf.filterLeafType == FilterLeaf.FilterLeafType.CompoundRelation
                && Rels.rels.TryGetValue(fLeaf.relName, out cR))
            {
                return sPuu.loadPRelatives(fLeaf.relPId, cR).Select(p => p.pId);
            }

            if (fLeaf.filterLeafType == FilterLeaf.FilterLeafType.TextFilter)
                return TextFinder.findPIdsFromPersonTable(fLeaf.findTxt, fLeaf.findMode, fLeaf.findField, sPuu);
            

            return new List<int>();
        }

        /// <summary>
        /// The three refresh methods evaluate and relabel the same way. This one rebinds only while
        /// filtering, refreshBindWithHistory always binds with a different last flag, and
        /// refreshNoBind never binds.
        /// </summary>
        public void refreshAndOnFilteringBind(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            filterPIds = refreshFilterPIds(frm, sPuu, fExpr).ToList();
            filterShowNameNumber(sPuu);            
            if (filtering) frm.bindDataSetToSugupuu(sPuu, false, false, true);
        }

        public void refreshBindWithHistory(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            filterPIds = refreshFilterPIds(frm, sPuu, fExpr).ToList();
            filterShowNameNumber(sPuu);
            frm.bindDataSetToSugupuu(sPuu, false, false, false);
        }

        public void refreshNoBind(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            filterPIds = refreshFilterPIds(frm, sPuu, fExpr).ToList();
            filterShowNameNumber(sPuu);
        }

        public void addFinderToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, TextFinder textFinder)
        => addLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(textFinder), textFinder.expressionString());


        public void removeFinderToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, TextFinder textFinder)
        => removeLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(textFinder), textFinder.expressionString());

        public void intersectFinderToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, TextFinder textFinder)
        => intersectLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(textFinder), textFinder.expressionString());

        public void addFilterRelToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            // The leaf is built from the form's static current person and custom relation, and it
            // is labelled with the relation's display name and the person's name and birth.
            addLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(IsikuAndmed.curPId, IsikuAndmed.rCustom.rName),
                IsikuAndmed.rCustom.dName + "(" + sPuu.getPersonNameBirthFromPId(IsikuAndmed.curPId) + ")");
        }

        public void removeFilterRelToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            removeLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(IsikuAndmed.curPId, IsikuAndmed.rCustom.rName),
                IsikuAndmed.rCustom.dName + "(" + sPuu.getPersonNameBirthFromPId(IsikuAndmed.curPId) + ")");
        }
        public void intersectFilterRelToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu)
        {
            intersectLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(IsikuAndmed.curPId, IsikuAndmed.rCustom.rName),
                IsikuAndmed.rCustom.dName + "(" + sPuu.getPersonNameBirthFromPId(IsikuAndmed.curPId) + ")");
        }

        public void addSelectedToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, List<int> addL)
        => addLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(addL), 
            "Isikuloend(" + sPuu.getPersonNameBirthFromPIdL(addL) + ")");
        

        public void removeSelectedToExpFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, List<int> removeL)
        => removeLeafToExpFilter(frm, sPuu, FilterLeaf.createFilterLeaf(removeL), 
            "Isikuloend("+ sPuu.getPersonNameBirthFromPIdL(removeL) +")");

        
        public void setFromJson(IsikuAndmed frm, SuguPuuDataSet sPuu, String viewFilterJson)
        {
            // Copies only the serialized fields; the buttons on this instance are kept because
            // they are never written to JSON.
            ViewFilter vF = ViewFilter.loadFromJsonString(viewFilterJson);
            fExpr = vF.fExpr;
            fExpressions = vF.fExpressions;
            filtering = vF.filtering;
            filterPIds = vF.filterPIds;

            // The label uses the restored id list as saved, without evaluating the expression
            // again.
            filterShowNameNumber(sPuu);

            // Only restyles the buttons to match the restored flag and does not rebind the
            // dataset.
            if (filtering)
            {
                filtering = true;
                filterButtonsOn();
            }
            else
            {
                filtering = false;
                filterButtonsOff();
            }
        }

        public void onlyRemoveFromFilter(IsikuAndmed frm, SuguPuuDataSet sPuu, List<int> removeL)
        {
            // Removes ids from the current result only, leaving fExpr unchanged, so the next
            // refresh brings them back. A null list stays null.
            filterPIds = filterPIds?.Except(removeL).Distinct().ToList();
            filterShowNameNumber(sPuu);
        }
        // State

        // original filter arrangement, not using the filter expression
        public bool filtering = false;
        /// <summary>
        /// Null until the first refresh or clear; filterOn treats null the same as empty.
        /// </summary>
        public List<int> filterPIds = null;
        // json data field 
        public FilterExpression fExpr = null;
        /// <summary>
        /// In the code here, this list is only filled by setFromJson.
        /// </summary>
        public List<FilterExpression> fExpressions = new List<FilterExpression>();
        // members for filteringMenu
        // Buttons
        // Filtering on/off
        [ScriptIgnore]
        public Button addTxtF = null;
        [ScriptIgnore]
        public Button addRelF = null;
        [ScriptIgnore]
        public Button removeRelF = null;
        /// <summary>
        /// Its colour and text show the filter state and the matched/total count.
        /// </summary>
        [ScriptIgnore]
        public Button filteringOnOff = null;
        /// <summary>
        /// Disabled while filtering is on and enabled again when it is switched off.
        /// </summary>
        [ScriptIgnore]
        public Button addSelF = null;
        [ScriptIgnore]
        public Button removeSelF = null;
        [ScriptIgnore]
        public Button clearF = null;
    }
}
