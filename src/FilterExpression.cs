/*
 * Describes person filters as binary expression trees. FilterLeaf holds one condition: an explicit
 * pId list, a text search, or a named relation taken from a given person. FilterExpression nodes
 * combine two subtrees with union, intersect or except and build a readable expression string from
 * the operands. Each factory returns null when its input is empty or invalid, so callers must
 * check before wrapping a leaf in an expression.
 */
using System;
using System.Collections.Generic;

namespace Sugupuu
{
    public class FilterLeaf : IsJson<FilterLeaf>, ICloneable
    {
        public enum FilterLeafType { None, PersonList, TextFilter, CompoundRelation };
        public FilterLeafType filterLeafType = FilterLeafType.None;
        public List<int> pIdL = null;
        public string findTxt = "";
        public TextFinder.TextFindFields findField;
        public TextFinder.TextFindModes findMode;
        public int relPId = 0;
        public string relName = "";
        public FilterLeaf Clone() => (FilterLeaf)this.MemberwiseClone();
        object ICloneable.Clone() => Clone();

        public static FilterLeaf createFilterLeaf(TextFinder textFinder)
        {
            // An empty search text yields no leaf.
            if (textFinder.findTxt == "")
                return null;
            FilterLeaf filterLeaf = new FilterLeaf();
            filterLeaf.filterLeafType = FilterLeafType.TextFilter;
            filterLeaf.findTxt = textFinder.findTxt;
            filterLeaf.findField = textFinder.findField;
            filterLeaf.findMode = textFinder.findMode;
            return filterLeaf;
        }
        public static FilterLeaf createFilterLeaf(int relPId, string relName)
        {
            // The person id must be positive and the name must be a key of Rels.rels; only the
            // name is stored, not the relation object.
            if (relPId <= 0 || relName == "")
                return null;
            CompoundRelation rel;
            if (!Rels.rels.TryGetValue(relName, out rel))
                return null;
            FilterLeaf filterLeaf = new FilterLeaf();
            filterLeaf.filterLeafType = FilterLeafType. CompoundRelation;
            filterLeaf.relName = relName;
            filterLeaf.relPId = relPId;
            return filterLeaf;
        }
        public static FilterLeaf createFilterLeaf(List<int> pIdL)
        {
            // A null or empty id list yields no leaf.
            if (pIdL == null || pIdL.Count == 0)
                return null;
            FilterLeaf filterLeaf = new FilterLeaf();
            filterLeaf.filterLeafType = FilterLeafType.PersonList;
            filterLeaf.pIdL = pIdL;
            return filterLeaf;
        }
    }

    public class FilterExpression : IsJson<FilterExpression>, ICloneable
    {
        public string dName;
        // for expression display
        public string dExpression;
        /// <summary>
        /// Starts as an empty list, unlike CompoundRelation, where it starts null.
        /// </summary>
        public List<int> generationsFilterL = new List<int>();
        public FilterOps? fOp = null;
        public FilterLeaf fLeaf = null;
        public FilterExpression left = null;
        public FilterExpression right = null;

        public FilterExpression()
        {
            dName = "";
            dExpression = "";
            fOp = null;
            // The default node carries a leaf of type None, not null.
            fLeaf = new FilterLeaf();
            left = null;
            right = null;
        }
        public FilterExpression(FilterLeaf fLeaf, string dExpression) : this()
        {
            this.fLeaf = fLeaf;
            this.dExpression = dExpression;
        }
        /// <summary>
        /// Shallow copy: subtrees, the leaf and generationsFilterL are shared.
        /// </summary>
        public FilterExpression Clone() => (FilterExpression)this.MemberwiseClone();
        object ICloneable.Clone() => Clone();
        public FilterExpression Union(string dName, FilterExpression right) => Operation(FilterOps.Union, dName, right);
        public FilterExpression Intersect(string dName, FilterExpression right) => Operation(FilterOps.Intersect, dName, right);
        public FilterExpression Except(string dName, FilterExpression right) => Operation(FilterOps.Except, dName, right);

        public FilterExpression Operation(FilterOps fOp, string dName, FilterExpression right)
        {
            FilterExpression compoundFilter = new FilterExpression();
            string s = fOp == FilterOps.Union ? " + " : fOp == FilterOps.Intersect ? " * " : " - ";
            // Intersect puts parentheses around the left text: left "A + B" and right "C" give "(A
            // + B) * C", while union gives "A + B + C". The right text is never wrapped.
            if (fOp == FilterOps.Intersect)
                compoundFilter.dExpression = dName ?? "(" + dExpression + ")" + s + right.dExpression;
            else
                compoundFilter.dExpression = dName ?? dExpression + s + right.dExpression;
            compoundFilter.left = this;
            compoundFilter.right = right;
            compoundFilter.fOp = fOp;
            // The dName argument is used only as an override of dExpression; the new node's own
            // dName is always empty.
            compoundFilter.dName = "";
            return compoundFilter;
        }

    }    
    
}
