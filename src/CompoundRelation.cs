/*
 * Builds relations as binary expression trees whose leaves wrap a CloseRelation and whose inner
 * nodes hold a chain, union, intersect or except operator. Operation creates a new parent node
 * over this node and the given right node and derives a display name from both. The four named
 * helpers only fix the operator. Extra fields hold a regular expression with a failure flag, a
 * generic flag and a generation filter for later evaluation.
 */
using System;
using System.Collections.Generic;

namespace Sugupuu
{
    public class CompoundRelation : ICloneable
    {
        public string rName;
        public string dName;
        public int rCycle;
        public int rChLengthFilter;
        public RelationOps? rOp;
        public CloseRelation rLeaf;
        public CompoundRelation left;
        public CompoundRelation right;

        public System.Text.RegularExpressions.Regex relChainRegEx = null;
        // skip testing if regex generation fails
        public bool relChainRegExFail = false;

        public bool isGenericRelation = false;
        // for compound and generic relations
        public List<int> generationsFilterL = null;

        public CompoundRelation()
        {
            rName = "";
            dName = "";
            rCycle = 1;
            rChLengthFilter = 0;
            rOp = null;
            // A fresh node gets an empty leaf rather than null, so rLeaf is never null after
            // construction.
            rLeaf = new CloseRelation();
            left = null;
            right = null;
        }
        public CompoundRelation(string rName, string dName, CloseRelation closeRelation) : this()
        {
            // A null name argument falls back to the wrapped relation's name; an empty string is
            // kept as given.
            this.rName = rName == null ? closeRelation.rName : rName;
            this.dName = dName == null ? closeRelation.dName : dName;
            rLeaf = closeRelation;
        }
        /// <summary>
        /// Shallow copy: left, right, rLeaf, the regex and generationsFilterL are shared with the
        /// original.
        /// </summary>
        public CompoundRelation Clone() => (CompoundRelation)this.MemberwiseClone();
        object ICloneable.Clone() => Clone();

        public CompoundRelation Chain(string dName, CompoundRelation right) => Operation(RelationOps.Chain, dName, right);
        public CompoundRelation Union(string dName, CompoundRelation right) => Operation(RelationOps.Union, dName, right);
        public CompoundRelation Intersect(string dName, CompoundRelation right) => Operation(RelationOps.Intersect, dName, right);
        public CompoundRelation Except(string dName, CompoundRelation right) => Operation(RelationOps.Except, dName, right);

        public CompoundRelation Operation(RelationOps relOp, string dName, CompoundRelation right)
        {
            CompoundRelation compoundRelation = new CompoundRelation();
            // Each operator gets its own separator; every value other than Chain, Union and
            // Intersect falls through to " - ".
            string s = relOp == RelationOps.Chain ? "->" : relOp == RelationOps.Union ? " + " : relOp == RelationOps.Intersect ? "*" : " - ";
            // A non-null dName overrides the composed name; otherwise left "a" chained with right
            // "b" yields "a->b". The new node's rName stays empty.
            compoundRelation.dName = dName ?? this.dName + s + right.dName;
            compoundRelation.left = this;
            compoundRelation.right = right;
            compoundRelation.rOp = relOp;
            return compoundRelation;
        }
    }  
}
