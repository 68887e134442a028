/*
 * Builds, once per process, a fixed catalogue of named family relations and publishes each one
 * twice: as a static property and as an entry in the rels dictionary under the same name. The base
 * relations are CloseRelation objects declared with property initializers, each carrying rName,
 * dName, a list of integer codes in rTList and a gender letter. The static constructor wraps each
 * base entry in a CompoundRelation and then derives every other relation from ones already built,
 * through Chain, Intersect, Union, Except and Clone. Clones of the broad rTribalsAll relation are
 * then narrowed by setting rCycle, relChainRegEx or generationsFilterL on the clone. Each derived
 * relation reads properties assigned earlier in the constructor, so the statements must stay in
 * dependency order.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace Sugupuu
{
    /// <summary>
    /// Static holder with no instance state, so everything here is shared by the whole program.
    /// Because the class has a static constructor, the field and property initializers and the
    /// constructor body all run before any member is first used. An exception in any of them
    /// surfaces as TypeInitializationException on every later access to the class.
    /// </summary>
    public static class Rels
    {
        /// <summary>
        /// Registry of every relation built in the static constructor, keyed by the same string as
        /// the property that holds it. Dictionary.Add throws ArgumentException on a duplicate key,
        /// so registering a new relation under an existing key would fail the whole type
        /// initialization. The field is public and mutable, so other code can add or replace
        /// entries after initialization.
        /// </summary>
        public static Dictionary<string, CompoundRelation> rels = new Dictionary<string, CompoundRelation>();

        /// <summary>
        /// The CompoundRelation properties from here through rSelfMale are each paired with a
        /// CloseRelation property of the same name plus a leading underscore, which holds the raw
        /// definition it wraps. Every CompoundRelation property stays null until the static
        /// constructor assigns it.
        /// </summary>
        public static CompoundRelation rChildrenAll { get; set; }
        public static CompoundRelation rChildren { get; set; }
        public static CompoundRelation rStepChildren { get; set; }

        public static CompoundRelation rDaughtersAll { get; set; }
        public static CompoundRelation rDaughters { get; set; }
        public static CompoundRelation rStepDaughters { get; set; }

        public static CompoundRelation rSonsAll { get; set; }
        public static CompoundRelation rSons { get; set; }
        public static CompoundRelation rStepSons { get; set; }

        /// <summary>
        /// Auto-property initializers run in textual order before the static constructor body,
        /// which is why the constructor can pass _rChildrenAll and its siblings straight into
        /// CompoundRelation. The All variant's rTList {2, 5} is the union of the codes in the two
        /// narrower entries below, {2} and {5}. The same split into one All list and two
        /// single-code lists repeats for daughters, sons, parents, mothers, fathers and partners.
        /// </summary>
        public static CloseRelation _rChildrenAll { get; set; } = new CloseRelation { rName = "_ChildrenAll", dName = "Lapsed", rTList = new List<int>() { 2, 5 }, gender = "" };
        /// <summary>
        /// The narrower variant whose list holds only the first code of the All list gets a dName
        /// ending in L, here LapsedL. The same suffix marks the matching entries for daughters,
        /// sons, parents, mother and father.
        /// </summary>
        public static CloseRelation _rChildren { get; set; } = new CloseRelation { rName = "_rChildren", dName = "LapsedL", rTList = new List<int>() { 2 }, gender = "" };
        public static CloseRelation _rStepChildren { get; set; } = new CloseRelation { rName = "_rStepChildren_", dName = "Kasulapsed", rTList = new List<int>() { 5 }, gender = "" };

        /// <summary>
        /// Daughter entries reuse the children codes and differ only in gender N, and the son
        /// entries below do the same with M. The children entries leave gender empty; that is how
        /// the gender-neutral entries in this list are declared.
        /// </summary>
        public static CloseRelation _rDaughtersAll { get; set; } = new CloseRelation { rName = "_rDaughtersAll", dName = "Tütred", rTList = new List<int>() { 2, 5 }, gender = "N" };
        public static CloseRelation _rDaughters { get; set; } = new CloseRelation { rName = "_rDaughters", dName = "TütredL", rTList = new List<int>() { 2 }, gender = "N" };
        public static CloseRelation _rStepDaughters { get; set; } = new CloseRelation { rName = "_rStepDaughters", dName = "Kasutütred", rTList = new List<int>() { 5 }, gender = "N" };

        public static CloseRelation _rSonsAll { get; set; } = new CloseRelation { rName = "_rSonsAll", dName = "Pojad", rTList = new List<int>() { 2, 5 }, gender = "M" };
        public static CloseRelation _rSons { get; set; } = new CloseRelation { rName = "_rSons", dName = "PojadL", rTList = new List<int>() { 2 }, gender = "M" };
        public static CloseRelation _rStepSons { get; set; } = new CloseRelation { rName = "_rStepSons", dName = "Kasupojad", rTList = new List<int>() { 5 }, gender = "M" };

        /// <summary>
        /// The parent, mother and father CompoundRelations built from the entries below are the
        /// starting hop for most derived relations: siblings, grandparents, uncles, aunts and the
        /// in-law relations.
        /// </summary>
        public static CompoundRelation rParentsAll { get; set; }
        public static CompoundRelation rParents { get; set; }
        public static CompoundRelation rStepParents { get; set; }

        /// <summary>
        /// Parent entries use the pair 1 and 6, which is distinct from the children's 2 and 5. The
        /// tribal regular expressions near the end of the constructor test these same digits, for
        /// example [16] and [25].
        /// </summary>
        public static CloseRelation _rParentsAll { get; set; } = new CloseRelation { rName = "_rParentsAll", dName = "Vanemad", rTList = new List<int>() { 1, 6 }, gender = "" };
        public static CloseRelation _rParents { get; set; } = new CloseRelation { rName = "_rParents", dName = "VanemadL", rTList = new List<int>() { 1 }, gender = "" };
        public static CloseRelation _rStepParents { get; set; } = new CloseRelation { rName = "_rStepParents", dName = "Kasuvanemad", rTList = new List<int>() { 6 }, gender = "" };

        public static CompoundRelation rMother { get; set; }
        public static CompoundRelation rStepMother { get; set; }
        public static CompoundRelation rMotherAll { get; set; }

        /// <summary>
        /// Mother and father entries combine the parent codes with a gender letter, so _rMother is
        /// {1} with N and _rFatherAll is {1, 6} with M.
        /// </summary>
        public static CloseRelation _rMother { get; set; } = new CloseRelation { rName = "_rMother", dName = "EmaL", rTList = new List<int>() { 1 }, gender = "N" };
        public static CloseRelation _rStepMother { get; set; } = new CloseRelation { rName = "_rStepMother", dName = "Kasuema", rTList = new List<int>() { 6 }, gender = "N" };
        public static CloseRelation _rMotherAll { get; set; } = new CloseRelation { rName = "_rMotherAll", dName = "Ema", rTList = new List<int>() { 1, 6 }, gender = "N" };

        public static CompoundRelation rFather { get; set; }
        public static CompoundRelation rStepFather { get; set; }
        public static CompoundRelation rFatherAll { get; set; }

        public static CloseRelation _rFather { get; set; } = new CloseRelation { rName = "_rFather", dName = "IsaL", rTList = new List<int>() { 1 }, gender = "M" };
        public static CloseRelation _rStepFather { get; set; } = new CloseRelation { rName = "_rStepFather", dName = "Kasuisa", rTList = new List<int>() { 6 }, gender = "M" };
        public static CloseRelation _rFatherAll { get; set; } = new CloseRelation { rName = "_rFatherAll", dName = "Isa", rTList = new List<int>() { 1, 6 }, gender = "M" };

        public static CompoundRelation rPartnersAll { get; set; }
        public static CompoundRelation rPartners { get; set; }
        public static CompoundRelation rExPartners { get; set; }

        /// <summary>
        /// Partner entries use the codes 3 and 4. None of them sets a gender, so the gendered
        /// partner relations rWifes and rHusbands are derived later by intersecting with chains
        /// that end in rSelfFemale or rSelfMale.
        /// </summary>
        public static CloseRelation _rPartnersAll { get; set; } = new CloseRelation { rName = "_rPartnersAll", dName = "Abikaasad", rTList = new List<int>() { 3, 4 }, gender = "" };
        public static CloseRelation _rPartners { get; set; } = new CloseRelation { rName = "_rPartners", dName = "Abikaasa", rTList = new List<int>() { 3 }, gender = "" };
        public static CloseRelation _rExPartners { get; set; } = new CloseRelation { rName = "_rExPartners", dName = "Eksabikaasad", rTList = new List<int>() { 4 }, gender = "" };

        public static CompoundRelation rSelf { get; set; }
        public static CompoundRelation rSelfFemale { get; set; }
        public static CompoundRelation rSelfMale { get; set; }

        /// <summary>
        /// The self entries have an empty rTList and are the only ones that set self = true; the
        /// female and male variants add gender N or M. They serve as operands: Except uses rSelf to
        /// drop the starting person from the sibling sets, and the gendered variants narrow the
        /// partner relations.
        /// </summary>
        public static CloseRelation _rSelf { get; set; } = new CloseRelation { rName = "_rSelf", dName = "Ise", rTList = new List<int>() { }, gender = "", self = true };
        public static CloseRelation _rSelfMale { get; set; } = new CloseRelation { rName = "_rSelfMale", dName = "IseMees", rTList = new List<int>() { }, gender = "M", self = true };
        public static CloseRelation _rSelfFemale { get; set; } = new CloseRelation { rName = "_rSelfFemale", dName = "IseNaine", rTList = new List<int>() { }, gender = "N", self = true };

        /// <summary>
        /// The properties from here on have no underscore partner. Each one is produced in the
        /// static constructor by combining relations that were assigned before it.
        /// </summary>
        public static CompoundRelation rSistersBrothersAll { get; set; }
        public static CompoundRelation rSistersBrothers { get; set; }
        public static CompoundRelation rHalfSistersBrothers { get; set; }

        public static CompoundRelation rSistersAll { get; set; }
        public static CompoundRelation rSisters { get; set; }
        public static CompoundRelation rHalfSisters { get; set; }

        public static CompoundRelation rBrothersAll { get; set; }
        public static CompoundRelation rBrothers { get; set; }
        public static CompoundRelation rHalfBrothers { get; set; }

        /// <summary>
        /// Grandparent and great-grandparent properties come in pairs. The All form is composed
        /// from rParentsAll or another All relation, and the plain form is composed from rParents
        /// and the other narrow relations.
        /// </summary>
        public static CompoundRelation rGrandParentsAll { get; set; }
        public static CompoundRelation rGrandParents { get; set; }

        public static CompoundRelation rGrandFathersAll { get; set; }
        public static CompoundRelation rGrandFathers { get; set; }

        public static CompoundRelation rGrandMothersAll { get; set; }
        public static CompoundRelation rGrandMothers { get; set; }

        public static CompoundRelation rGrandChildrenAll { get; set; }
        public static CompoundRelation rGrandChildren { get; set; }

        public static CompoundRelation rGreatGrandParentsAll { get; set; }
        public static CompoundRelation rGreatGrandParents { get; set; }

        public static CompoundRelation rGreatGrandFathersAll { get; set; }
        public static CompoundRelation rGreatGrandFathers { get; set; }

        public static CompoundRelation rGreatGrandMothersAll { get; set; }
        public static CompoundRelation rGreatGrandMothers { get; set; }

        public static CompoundRelation rGreatGrandChildrenAll { get; set; }
        public static CompoundRelation rGreatGrandChildren { get; set; }

        public static CompoundRelation rUnclesAunts { get; set; }
        public static CompoundRelation rUncles { get; set; }
        public static CompoundRelation rAunts { get; set; }

        public static CompoundRelation rFatherUnclesAunts { get; set; }
        public static CompoundRelation rFatherUncles { get; set; }
        public static CompoundRelation rFatherAunts { get; set; }

        public static CompoundRelation rSistersOrBrothersChildren { get; set; }
        public static CompoundRelation rSistersChildren { get; set; }
        public static CompoundRelation rSistersDaughters { get; set; }
        public static CompoundRelation rSistersSons { get; set; }

        public static CompoundRelation rBrothersChildren { get; set; }
        public static CompoundRelation rBrothersDaughters { get; set; }
        public static CompoundRelation rBrothersSons { get; set; }

        public static CompoundRelation rUnclesAuntsChildren { get; set; }
        public static CompoundRelation rUnclesChildren { get; set; }
        public static CompoundRelation rUnclesDaughters { get; set; }
        public static CompoundRelation rUnclesSons { get; set; }

        public static CompoundRelation rAuntsChildren { get; set; }
        public static CompoundRelation rAuntsDaughters { get; set; }
        public static CompoundRelation rAuntsSons { get; set; }

        public static CompoundRelation rWifes { get; set; }
        public static CompoundRelation rHusbands { get; set; }

        public static CompoundRelation rMotherInLaw { get; set; }
        public static CompoundRelation rFatherInLaw { get; set; }

        public static CompoundRelation rDaughtersInLaw { get; set; }
        public static CompoundRelation rSonsInLaw { get; set; }

        public static CompoundRelation rWifesBrothers { get; set; }
        public static CompoundRelation rWifesSisters { get; set; }
        public static CompoundRelation rHusbandsBrothers { get; set; }
        public static CompoundRelation rHusbandsSisters { get; set; }

        public static CompoundRelation rChildrenPartnersParents { get; set; }
        public static CompoundRelation rWifesPartnersSistersHusbands { get; set; }

        /// <summary>
        /// Broad base for the tribal section. Most of the relations after it are clones of this
        /// value, each narrowed by a single filter property.
        /// </summary>
        public static CompoundRelation rTribalsAll { get; set; }

        // HÕIMLANIME ---------------------------------------------------------------
        public static CompoundRelation rDescendants { get; set; }
        public static CompoundRelation rAncestors { get; set; }

        /// <summary>
        /// rRelativesB2 through rRelativesBInc4 are clones of the ancestors-to-descendants chain
        /// rRelativesB and differ only in rChLengthFilter; rRelativesB1 is built separately.
        /// </summary>
        public static CompoundRelation rRelativesB { get; set; }
        public static CompoundRelation rRelativesB1 { get; set; }
        public static CompoundRelation rRelativesB2 { get; set; }
        public static CompoundRelation rRelativesBInc2 { get; set; }
        public static CompoundRelation rRelativesB3 { get; set; }
        public static CompoundRelation rRelativesBInc3 { get; set; }
        public static CompoundRelation rRelativesB4 { get; set; }
        public static CompoundRelation rRelativesBInc4 { get; set; }

        /// <summary>
        /// rTribals1 is built directly from the three All base relations. rTribals2 to rTribals4
        /// are differences between successive Inc clones of rTribalsAll.
        /// </summary>
        public static CompoundRelation rTribals1 { get; set; }
        public static CompoundRelation rTribalsInc2 { get; set; }
        public static CompoundRelation rTribals2 { get; set; }
        public static CompoundRelation rTribalsInc3 { get; set; }
        public static CompoundRelation rTribals3 { get; set; }
        public static CompoundRelation rTribalsInc4 { get; set; }
        public static CompoundRelation rTribals4 { get; set; }

        /// <summary>
        /// The father/mother, no-partners/no-parents and from-parents/from-children variants differ
        /// from rTribalsAll only in the relChainRegEx set on each clone.
        /// </summary>
        public static CompoundRelation rTribalsAllFather { get; set; }
        public static CompoundRelation rTribalsAllMother { get; set; }

        public static CompoundRelation rTribalsAllNoPartners { get; set; }
        public static CompoundRelation rTribalsAllNoParents { get; set; }

        public static CompoundRelation rTribalsAllFromParents { get; set; }
        public static CompoundRelation rTribalsAllFromChildren { get; set; }

        /// <summary>
        /// The G variants restrict clones of rTribalsAll through generationsFilterL. Gn holds the
        /// single value n, and IncGn holds every value from 0 up to n. An underscore before the
        /// number marks the negative forms, for example rTribalsG_2 holds {-2}.
        /// </summary>
        public static CompoundRelation rTribalsG0 { get; set; }
        public static CompoundRelation rTribalsG1 { get; set; }
        public static CompoundRelation rTribalsIncG1 { get; set; }
        public static CompoundRelation rTribalsG2 { get; set; }
        public static CompoundRelation rTribalsIncG2 { get; set; }
        public static CompoundRelation rTribalsG3 { get; set; }
        public static CompoundRelation rTribalsIncG3 { get; set; }
        public static CompoundRelation rTribalsG4 { get; set; }
        public static CompoundRelation rTribalsIncG4 { get; set; }

        public static CompoundRelation rTribalsG_1 { get; set; }
        public static CompoundRelation rTribalsIncG_1 { get; set; }
        public static CompoundRelation rTribalsG_2 { get; set; }
        public static CompoundRelation rTribalsIncG_2 { get; set; }
        public static CompoundRelation rTribalsG_3 { get; set; }
        public static CompoundRelation rTribalsIncG_3 { get; set; }
        public static CompoundRelation rTribalsG_4 { get; set; }
        public static CompoundRelation rTribalsIncG_4 { get; set; }

        /// <summary>
        /// Runs once, after all field and property initializers, in three stages: wrapping the base
        /// CloseRelation entries, deriving the named kinship relations, then cloning and filtering
        /// the tribal relations. Every derived relation reads properties assigned by earlier
        /// statements. Moving a statement above one it depends on would pass a null property into
        /// Chain, Intersect, Union or Except.
        /// </summary>
        static Rels()
        {
            // Relations ==============================================================
            rChildrenAll = new CompoundRelation("rChildrenAll", null, _rChildrenAll);
            // Registration pattern used throughout: the dictionary key is the same string as the
            // property name. For base entries it is also the first constructor argument, and for
            // derived entries rName is set to that same string right before Add.
            rels.Add("rChildrenAll", rChildrenAll);

            rChildren = new CompoundRelation("rChildren", null, _rChildren);
            rels.Add("rChildren", rChildren);

            rStepChildren = new CompoundRelation("rStepChildren", null, _rStepChildren);
            rels.Add("rStepChildren", rStepChildren);

            rDaughtersAll = new CompoundRelation("rDaughtersAll", null, _rDaughtersAll);
            rels.Add("rDaughtersAll", rDaughtersAll);

            rDaughters = new CompoundRelation("rDaughters", null, _rDaughters);
            rels.Add("rDaughters", rDaughters);

            rStepDaughters = new CompoundRelation("rStepDaughters", null, _rStepDaughters);
            rels.Add("rStepDaughters", rStepDaughters);

            rSonsAll = new CompoundRelation("rSonsAll", null, _rSonsAll);
            rels.Add("rSonsAll", rSonsAll);

            rSons = new CompoundRelation("rSons", null, _rSons);
            rels.Add("rSons", rSons);

            rStepSons = new CompoundRelation("rStepSons", null, _rStepSons);
            rels.Add("rStepSons", rStepSons);

            rParentsAll = new CompoundRelation("rParentsAll", null, _rParentsAll);
            rels.Add("rParentsAll", rParentsAll);

            rParents = new CompoundRelation("rParents", null, _rParents);
            rels.Add("rParents", rParents);

            rStepParents = new CompoundRelation("rStepParents", null, _rStepParents);
            rels.Add("rStepParents", rStepParents);

            rMother = new CompoundRelation("rMother", null, _rMother);
            rels.Add("rMother", rMother);

            rStepMother = new CompoundRelation("rStepMother", null, _rStepMother);
            rels.Add("rStepMother", rStepMother);

            rMotherAll = new CompoundRelation("rMotherAll", null, _rMotherAll);
            rels.Add("rMotherAll", rMotherAll);

            rFather = new CompoundRelation("rFather", null, _rFather);
            rels.Add("rFather", rFather);

            rStepFather = new CompoundRelation("rStepFather", null, _rStepFather);
            rels.Add("rStepFather", rStepFather);

            rFatherAll = new CompoundRelation("rFatherAll", null, _rFatherAll);
            rels.Add("rFatherAll", rFatherAll);

            rPartnersAll = new CompoundRelation("rPartnersAll", null, _rPartnersAll);
            rels.Add("rPartnersAll", rPartnersAll);

            rPartners = new CompoundRelation("rPartners", null, _rPartners);
            rels.Add("rPartners", rPartners);

            rExPartners = new CompoundRelation("rExPartners", null, _rExPartners);
            rels.Add("rExPartners", rExPartners);

            rSelf = new CompoundRelation("rSelf", null, _rSelf);
            rels.Add("rSelf", rSelf);

            rSelfFemale = new CompoundRelation("rSelfFemale", null, _rSelfFemale);
            rels.Add("rSelfFemale", rSelfFemale);

            rSelfMale = new CompoundRelation("rSelfMale", null, _rSelfMale);
            rels.Add("rSelfMale", rSelfMale);

            // All siblings are the children of either parent. rSelf is subtracted because the
            // starting person is one of their own parents' children and would otherwise be
            // returned as their own sibling.
            rSistersBrothersAll = rParentsAll.Chain(null, rChildrenAll)
                .Except("Õed-vennad", rSelf);
            // The combinators receive a display string or null as their first argument, while
            // rName is assigned separately afterwards. Every derived relation in this constructor
            // gets its rName this way, so the name always matches its dictionary key.
            rSistersBrothersAll.rName = "rSistersBrothersAll";
            rels.Add("rSistersBrothersAll", rSistersBrothersAll);

            // Full siblings are the children reached through the father intersected with the
            // children reached through the mother, minus self. rFather and rMother carry only code
            // 1, so entries reached through code 6 do not contribute to this set.
            rSistersBrothers = rFather.Chain(null, rChildren)
                .Intersect(null, rMother.Chain(null, rChildren))
                .Except("Õed-vennadL", rSelf);
            rSistersBrothers.rName = "rSistersBrothers";
            rels.Add("rSistersBrothers", rSistersBrothers);

            // Half siblings are everything in rSistersBrothersAll that is not in rSistersBrothers.
            // Both operands must already be complete, which is why this block comes after the two
            // above it.
            rHalfSistersBrothers = rSistersBrothersAll
                .Except("Poolõed-vennad", rSistersBrothers);
            rHalfSistersBrothers.rName = "rHalfSistersBrothers";
            rels.Add("rHalfSistersBrothers", rHalfSistersBrothers);

            // Sisters and brothers repeat the sibling pattern with rDaughtersAll or rSonsAll as
            // the last hop. The full-sibling forms chain rFather and rMother into these All
            // relations, not into rDaughters or rSons.
            rSistersAll = rParentsAll.Chain(null, rDaughtersAll)
                .Except("Õed", rSelf);
            rSistersAll.rName = "rSistersAll";
            rels.Add("rSistersAll", rSistersAll);

            rSisters = rFather.Chain(null, rDaughtersAll)
                .Intersect(null, rMother.Chain(null, rDaughtersAll))
                .Except("ÕedL", rSelf);
            rSisters.rName = "rSisters";
            rels.Add("rSisters", rSisters);

            rHalfSisters = rSistersAll
                .Except("Poolõed", rSisters);
            rHalfSisters.rName = "rHalfSisters";
            rels.Add("rHalfSisters", rHalfSisters);

            rBrothersAll = rParentsAll.Chain(null, rSonsAll)
                .Except("Vennad", rSelf);
            rBrothersAll.rName = "rBrothersAll";
            rels.Add("rBrothersAll", rBrothersAll);

            rBrothers = rFather.Chain(null, rSonsAll)
                .Intersect(null, rMother.Chain(null, rSonsAll))
                .Except("VennadL", rSelf);
            rBrothers.rName = "rBrothers";
            rels.Add("rBrothers", rBrothers);

            rHalfBrothers = rBrothersAll
                .Except("Poolvennad", rBrothers);
            rHalfBrothers.rName = "rHalfBrothers";
            rels.Add("rHalfBrothers", rHalfBrothers);

            // Grandparents chain the parent relation twice. The All form uses rParentsAll on both
            // hops, so code 6 may appear at either hop, while rGrandParents uses rParents, which
            // has only code 1, on both.
            rGrandParentsAll = rParentsAll.Chain("Vanavanemad", rParentsAll);
            rGrandParentsAll.rName = "rGrandParentsAll";
            rels.Add("rGrandParentsAll", rGrandParentsAll);

            rGrandParents = rParents.Chain("VanavanemadL", rParents);
            rGrandParents.rName = "rGrandParents";
            rels.Add("rGrandParents", rGrandParents);

            // Grandfathers and grandmothers take their gender from the last hop only: rParentsAll
            // followed by rFatherAll or rMotherAll. The parent in between may therefore be of
            // either gender.
            rGrandFathersAll = rParentsAll.Chain("Vanaisad", rFatherAll);
            rGrandFathersAll.rName = "rGrandFathersAll";
            rels.Add("rGrandFathersAll", rGrandFathersAll);

            rGrandFathers = rParents.Chain("VanaisadL", rFather);
            rGrandFathers.rName = "rGrandFathers";
            rels.Add("rGrandFathers", rGrandFathers);

            rGrandMothersAll = rParentsAll.Chain("Vanaemad", rMotherAll);
            rGrandMothersAll.rName = "rGrandMothersAll";
            rels.Add("rGrandMothersAll", rGrandMothersAll);

            rGrandMothers = rParents.Chain("VanaemadL", rMother);
            rGrandMothers.rName = "rGrandMothers";
            rels.Add("rGrandMothers", rGrandMothers);

            // Grandchildren mirror the grandparents downward, using rChildrenAll twice for the All
            // form and rChildren twice for the plain form.
            rGrandChildrenAll = rChildrenAll.Chain("Lapselapsed", rChildrenAll);
            rGrandChildrenAll.rName = "rGrandChildrenAll";
            rels.Add("rGrandChildrenAll", rGrandChildrenAll);

            rGrandChildren = rChildren.Chain("LapselapsedL", rChildren);
            rGrandChildren.rName = "rGrandChildren";
            rels.Add("rGrandChildren", rGrandChildren);

            // The great-grandparent forms reuse a grandparent relation as one hop.
            // rGreatGrandParentsAll puts rParentsAll before rGrandParentsAll, whereas the gendered
            // great-grandparent forms put rGrandParentsAll first and the gendered parent relation
            // last.
            rGreatGrandParentsAll = rParentsAll.Chain("Vanavanavanemad", rGrandParentsAll);
            rGreatGrandParentsAll.rName = "rGreatGrandParentsAll";
            rels.Add("rGreatGrandParentsAll", rGreatGrandParentsAll);

            rGreatGrandParents = rParents.Chain("VanavanavanemadL", rGrandParents);
            rGreatGrandParents.rName = "rGreatGrandParents";
            rels.Add("rGreatGrandParents", rGreatGrandParents);

            rGreatGrandFathersAll = rGrandParentsAll.Chain("Vanavanaisad", rFatherAll);
            rGreatGrandFathersAll.rName = "rGreatGrandFathersAll";
            rels.Add("rGreatGrandFathersAll", rGreatGrandFathersAll);

            rGreatGrandFathers = rGrandParents.Chain("VanavanaisadL", rFather);
            rGreatGrandFathers.rName = "rGreatGrandFathers";
            rels.Add("rGreatGrandFathers", rGreatGrandFathers);

            rGreatGrandMothersAll = rGrandParentsAll.Chain("Vanavanaemad", rMotherAll);
            rGreatGrandMothersAll.rName = "rGreatGrandMothersAll";
            rels.Add("rGreatGrandMothersAll", rGreatGrandMothersAll);

            rGreatGrandMothers = rGrandParents.Chain("VanavanaemadL", rMother);
            rGreatGrandMothers.rName = "rGreatGrandMothers";
            rels.Add("rGreatGrandMothers", rGreatGrandMothers);

            // The great-grandchildren forms append one more child hop to the grandchildren
            // relations, keeping the All and plain forms separate.
            rGreatGrandChildrenAll = rGrandChildrenAll.Chain("Lapselapselapsed", rChildrenAll);
            rGreatGrandChildrenAll.rName = "rGreatGrandChildrenAll";
            rels.Add("rGreatGrandChildrenAll", rGreatGrandChildrenAll);

            rGreatGrandChildren = rGrandChildren.Chain("LapselapselapsedL", rChildren);
            rGreatGrandChildren.rName = "rGreatGrandChildren";
            rels.Add("rGreatGrandChildren", rGreatGrandChildren);


            // Uncles and aunts are a parent's siblings. Because rSistersBrothersAll already
            // subtracts self, the parent is not returned as their own sibling here.
            rUnclesAunts = rParentsAll.Chain("Tädid-onud", rSistersBrothersAll);
            rUnclesAunts.rName = "rUnclesAunts";
            rels.Add("rUnclesAunts", rUnclesAunts);

            rUncles = rParentsAll.Chain("Onud", rBrothersAll);
            rUncles.rName = "rUncles";
            rels.Add("rUncles", rUncles);

            rAunts = rParentsAll.Chain("Tädid", rSistersAll);
            rAunts.rName = "rAunts";
            rels.Add("rAunts", rAunts);

            // The paternal variants start from rFatherAll instead of rParentsAll, so only the
            // father's side is followed. The gendered forms swap in rBrothersAll or rSistersAll as
            // the second hop.
            rFatherUnclesAunts = rFatherAll.Chain("Lelled-sõtsed (isa vennad-õed)", rSistersBrothersAll);
            rFatherUnclesAunts.rName = "rFatherUnclesAunts";
            rels.Add("rFatherUnclesAunts", rFatherUnclesAunts);

            rFatherUncles = rFatherAll.Chain("Lelled (isavennad)", rBrothersAll);
            rFatherUncles.rName = "rFatherUncles";
            rels.Add("rFatherUncles", rFatherUncles);

            rFatherAunts = rFatherAll.Chain("Sõtsed (isaõed)", rSistersAll);
            rFatherAunts.rName = "rFatherAunts";
            rels.Add("rFatherAunts", rFatherAunts);


            // The sibling-children relations chain a sibling relation (all siblings, sisters or
            // brothers) into rChildrenAll, rDaughtersAll or rSonsAll. The brother and uncle/aunt
            // blocks below repeat the same three-way shape.
            rSistersOrBrothersChildren = rSistersBrothersAll.Chain("Õe-vennalapsed", rChildrenAll);
            rSistersOrBrothersChildren.rName = "rSistersOrBrothersChildren";
            rels.Add("rSistersOrBrothersChildren", rSistersOrBrothersChildren);

            rSistersChildren = rSistersAll.Chain("Õelapsed", rChildrenAll);
            rSistersChildren.rName = "rSistersChildren";
            rels.Add("rSistersChildren", rSistersChildren);

            rSistersDaughters = rSistersAll.Chain("Õetütred", rDaughtersAll);
            rSistersDaughters.rName = "rSistersDaughters";
            rels.Add("rSistersDaughters", rSistersDaughters);

            rSistersSons = rSistersAll.Chain("Õepojad", rSonsAll);
            rSistersSons.rName = "rSistersSons";
            rels.Add("rSistersSons", rSistersSons);


            rBrothersChildren = rBrothersAll.Chain("Vennalapsed", rChildrenAll);
            rBrothersChildren.rName = "rBrothersChildren";
            rels.Add("rBrothersChildren", rBrothersChildren);

            rBrothersDaughters = rBrothersAll.Chain("Vennatütred", rDaughtersAll);
            rBrothersDaughters.rName = "rBrothersDaughters";
            rels.Add("rBrothersDaughters", rBrothersDaughters);

            rBrothersSons = rBrothersAll.Chain("Vennapojad", rSonsAll);
            rBrothersSons.rName = "rBrothersSons";
            rels.Add("rBrothersSons", rBrothersSons);


            // The cousin relations start from rUnclesAunts or its gendered parts, so they inherit
            // the All-parent and All-sibling breadth those relations were built from.
            rUnclesAuntsChildren = rUnclesAunts.Chain("Onu-tädilapsed", rChildrenAll);
            rUnclesAuntsChildren.rName = "rUnclesAuntsChildren";
            rels.Add("rUnclesAuntsChildren", rUnclesAuntsChildren);

            rUnclesChildren = rUncles.Chain("Onulapsed", rChildrenAll);
            rUnclesChildren.rName = "rUnclesChildren";
            rels.Add("rUnclesChildren", rUnclesChildren);

            rUnclesDaughters = rUncles.Chain("Onutütred", rDaughtersAll);
            rUnclesDaughters.rName = "rUnclesDaughters";
            rels.Add("rUnclesDaughters", rUnclesDaughters);

            rUnclesSons = rUncles.Chain("Onupojad", rSonsAll);
            rUnclesSons.rName = "rUnclesSons";
            rels.Add("rUnclesSons", rUnclesSons);


            rAuntsChildren = rAunts.Chain("Tädilapsed", rChildrenAll);
            rAuntsChildren.rName = "rAuntsChildren";
            rels.Add("rAuntsChildren", rAuntsChildren);

            rAuntsDaughters = rAunts.Chain("Täditütred", rDaughtersAll);
            rAuntsDaughters.rName = "rAuntsDaughters";
            rels.Add("rAuntsDaughters", rAuntsDaughters);

            rAuntsSons = rAunts.Chain("Tädipojad", rSonsAll);
            rAuntsSons.rName = "rAuntsSons";
            rels.Add("rAuntsSons", rAuntsSons);


            // Wives are the current partners intersected with current partners chained into
            // rSelfFemale. That last relation has no codes and differs from rSelf only by gender
            // N, so this step narrows rPartners by gender. rHusbands does the same with rSelfMale,
            // and neither uses rPartnersAll.
            rWifes = rPartners.Intersect("Naine", rPartners.Chain("NainePartner", rSelfFemale));
            rWifes.rName = "rWifes";
            rels.Add("rWifes", rWifes);
            rHusbands = rPartners.Intersect("Mees", rPartners.Chain("MeesPartner", rSelfMale));
            rHusbands.rName = "rHusbands";
            rels.Add("rHusbands", rHusbands);

            // The partner's parents chain rPartners, not rPartnersAll, into the All mother and
            // father relations.
            rMotherInLaw = rPartners.Chain("Ämm (abikaasa ema)", rMotherAll);
            rMotherInLaw.rName = "rMotherInLaw";
            rels.Add("rMotherInLaw", rMotherInLaw);

            rFatherInLaw = rPartners.Chain("Äi (abikaasa isa)", rFatherAll);
            rFatherInLaw.rName = "rFatherInLaw";
            rels.Add("rFatherInLaw", rFatherInLaw);

            // Children-in-law go from a child of one gender to that child's spouse: sons into
            // rWifes, daughters into rHusbands. These blocks therefore depend on the gendered
            // partner relations just built.
            rDaughtersInLaw = rSonsAll.Chain("Minia (pojanaine)", rWifes);
            rDaughtersInLaw.rName = "rDaughtersInLaw";
            rels.Add("rDaughtersInLaw", rDaughtersInLaw);

            rSonsInLaw = rDaughtersAll.Chain("Väimees (tütremees)", rHusbands);
            rSonsInLaw.rName = "rSonsInLaw";
            rels.Add("rSonsInLaw", rSonsInLaw);

            // The partner-sibling relations chain rWifes or rHusbands into the All brother and
            // sister relations, so they must follow the rWifes and rHusbands assignments.
            rWifesBrothers = rWifes.Chain("Näälud (nääl-naisevend)", rBrothersAll);
            rWifesBrothers.rName = "rWifesBrothers";
            rels.Add("rWifesBrothers", rWifesBrothers);

            rWifesSisters = rWifes.Chain("Kälid (käli-naiseõde)", rSistersAll);
            rWifesSisters.rName = "rWifesSisters";
            rels.Add("rWifesSisters", rWifesSisters);

            rHusbandsBrothers = rHusbands.Chain("Küdid (küdi-mehevend)", rBrothersAll);
            rHusbandsBrothers.rName = "rHusbandsBrothers";
            rels.Add("rHusbandsBrothers", rHusbandsBrothers);

            rHusbandsSisters = rHusbands.Chain("Nadud (nadu-meheõde)", rSistersAll);
            rHusbandsSisters.rName = "rHusbandsSisters";
            rels.Add("rHusbandsSisters", rHusbandsSisters);


            // Three hops: a child, that child's current partner, then that partner's parents. The
            // inner Chain is built first, and null is passed to both calls, so dName is assigned
            // explicitly on the next line.
            rChildrenPartnersParents = rChildrenAll.Chain(null, rPartners.Chain(null, rParentsAll));
            rChildrenPartnersParents.dName = "Langud (laste abik. vanemad)";
            rChildrenPartnersParents.rName = "rChildrenPartnersParents";
            rels.Add("rChildrenPartnersParents", rChildrenPartnersParents);

            // Built from rWifesSisters, which itself depends on rWifes, so this block has to come
            // after both.
            rWifesPartnersSistersHusbands = rWifesSisters.Chain("Kälimehed (naiseõdede mehed)", rHusbands);
            rWifesPartnersSistersHusbands.rName = "rWifesPartnersSistersHusbands";
            rels.Add("rWifesPartnersSistersHusbands", rWifesPartnersSistersHusbands);

            // Tribal Relations ============================================================

            rTribalsAll = rChildrenAll.Union(null, rParentsAll.Union(null, rPartnersAll));
            // The union of all children, all parents and all partners. Setting isGenericRelation
            // and rCycle = 0 here distinguishes it from rTribals1, which unions the same three
            // operands in another order and has no rCycle set in this constructor.
            rTribalsAll.dName = "Hõimlased";
            rTribalsAll.rName = "rTribalsAll";
            rTribalsAll.isGenericRelation = true;
            rTribalsAll.rCycle = 0;
            rels.Add("rTribalsAll", rTribalsAll);

            // rDescendants and rAncestors clone the one-hop child and parent relations and set
            // rCycle to 0, the same value given to rTribalsAll. Only the narrow codes are
            // included: 2 for children and 1 for parents.
            rDescendants = rChildren.Clone();
            rDescendants.rCycle = 0;
            rDescendants.dName = "Järeltulijad";
            rDescendants.rName = "rDescendants";
            rDescendants.isGenericRelation = true;
            rels.Add("rDescendants", rDescendants);

            rAncestors = rParents.Clone();
            rAncestors.rCycle = 0;
            rAncestors.dName = "Esivanemad (kõugud)";
            rAncestors.rName = "rAncestors";
            rAncestors.isGenericRelation = true;
            rels.Add("rAncestors", rAncestors);

            // Ancestors chained into descendants. This generic relation is the source that every
            // cloned rRelativesB variant below starts from, so it has to be built before them.
            rRelativesB = rAncestors.Chain("Sugulased", rDescendants);
            rRelativesB.rName = "rRelativesB";
            rRelativesB.isGenericRelation = true;
            rels.Add("rRelativesB", rRelativesB);

            // rRelativesB1 is not a clone of rRelativesB: it is the union of rParents and
            // rChildren. Its dName is passed to Union and is also assigned directly.
            rRelativesB1 = rParents.Union("Sugulased1", rChildren);
            rRelativesB1.dName = "Sugulased1";
            rRelativesB1.rName = "rRelativesB1";
            rRelativesB1.isGenericRelation = true;
            rels.Add("rRelativesB1", rRelativesB1);

            // Each variant below is a Clone of rRelativesB followed by field assignments, and the
            // variants differ only in the names and rChLengthFilter set on the clone.
            rRelativesB2 = rRelativesB.Clone();
            rRelativesB2.dName = "Sugulased2";
            rRelativesB2.rName = "rRelativesB2";
            rRelativesB2.isGenericRelation = true;
            // The exact-length variants get a positive rChLengthFilter of 2, 3 or 4, and the Inc
            // variants get the negated value: -2, -3 or -4. How that sign is interpreted is up to
            // CompoundRelation.
            rRelativesB2.rChLengthFilter = 2;
            rels.Add("rRelativesB2", rRelativesB2);

            rRelativesBInc2 = rRelativesB.Clone();
            rRelativesBInc2.dName = "SugulasedKuni2";
            rRelativesBInc2.rName = "rRelativesBInc2";
            rRelativesBInc2.rChLengthFilter = -2;
            rRelativesBInc2.isGenericRelation = true;
            rels.Add("rRelativesBInc2", rRelativesBInc2);

            rRelativesB3 = rRelativesB.Clone();
            rRelativesB3.dName = "Sugulased3";
            rRelativesB3.rName = "rRelativesB3";
            rRelativesB3.rChLengthFilter = 3;
            rRelativesB3.isGenericRelation = true;
            rels.Add("rRelativesB3", rRelativesB3);

            rRelativesBInc3 = rRelativesB.Clone();
            rRelativesBInc3.dName = "SugulasedKuni3";
            rRelativesBInc3.rName = "rRelativesBInc3";
            rRelativesBInc3.rChLengthFilter = -3;
            rRelativesBInc3.isGenericRelation = true;
            rels.Add("rRelativesBInc3", rRelativesBInc3);

            rRelativesB4 = rRelativesB.Clone();
            rRelativesB4.dName = "Sugulased4";
            rRelativesB4.rName = "rRelativesB4";
            rRelativesB4.rChLengthFilter = 4;
            rRelativesB4.isGenericRelation = true;
            rels.Add("rRelativesB4", rRelativesB4);

            rRelativesBInc4 = rRelativesB.Clone();
            rRelativesBInc4.dName = "SugulasedKuni4";
            rRelativesBInc4.rName = "rRelativesBInc4";
            rRelativesBInc4.rChLengthFilter = -4;
            rRelativesBInc4.isGenericRelation = true;
            rels.Add("rRelativesBInc4", rRelativesBInc4);

            // Same three one-hop operands as rTribalsAll, but built as a separate union and
            // without the rCycle assignment, so it stands as the first level that rTribals2
            // subtracts.
            rTribals1 = rParentsAll.Union(null, rPartnersAll.Union(null, rChildrenAll));
            rTribals1.dName = "Hõimlased1";
            rTribals1.rName = "rTribals1";
            rTribals1.isGenericRelation = true;
            rels.Add("rTribals1", rTribals1);

            // rTribalsInc2, rTribalsInc3 and rTribalsInc4 differ from rTribalsAll only by rCycle:
            // -2, -3 and -4 here, versus 0 on the source.
            rTribalsInc2 = rTribalsAll.Clone();
            rTribalsInc2.dName = "HõimlasedKuni2";
            rTribalsInc2.rName = "rTribalsInc2";
            rTribalsInc2.rCycle = -2;
            rTribalsInc2.isGenericRelation = true;
            rels.Add("rTribalsInc2", rTribalsInc2);

            // rTribals2 removes from rTribalsInc2 both rTribals1 and rSelf, which are combined by
            // an inner Union first. rTribals3 and rTribals4 instead subtract the previous Inc
            // relation; for example, rTribals3 is rTribalsInc3 minus rTribalsInc2.
            rTribals2 = rTribalsInc2.Except(null, rTribals1.Union(null, rSelf));
            rTribals2.dName = "Hõimlased2";
            rTribals2.rName = "rTribals2";
            rTribals2.isGenericRelation = true;
            rels.Add("rTribals2", rTribals2);

            rTribalsInc3 = rTribalsAll.Clone();
            rTribalsInc3.dName = "HõimlasedKuni3";
            rTribalsInc3.rName = "rTribalsInc3";
            rTribalsInc3.isGenericRelation = true;
            rTribalsInc3.rCycle = -3;
            rels.Add("rTribalsInc3", rTribalsInc3);

            // Depends on both rTribalsInc3 and rTribalsInc2, so it must follow their assignments;
            // rTribals4 below likewise follows rTribalsInc4 and rTribalsInc3.
            rTribals3 = rTribalsInc3.Except(null, rTribalsInc2);
            rTribals3.dName = "Hõimlased3";
            rTribals3.rName = "rTribals3";
            rTribals3.isGenericRelation = true;
            rels.Add("rTribals3", rTribals3);

            rTribalsInc4 = rTribalsAll.Clone();
            rTribalsInc4.dName = "HõimlasedKuni4";
            rTribalsInc4.rName = "rTribalsInc4";
            rTribalsInc4.isGenericRelation = true;
            rTribalsInc4.rCycle = -4;
            rels.Add("rTribalsInc4", rTribalsInc4);

            rTribals4 = rTribalsInc4.Except(null, rTribalsInc3);
            rTribals4.dName = "Hõimlased4";
            rTribals4.rName = "rTribals4";
            rTribals4.isGenericRelation = true;
            rels.Add("rTribals4", rTribals4);

            // Each relChainRegEx below is written against strings of semicolon-separated segments,
            // each segment having four colon-separated fields: two digit runs, an M or N letter,
            // and a field starting with a digit.
            rTribalsAllFather = rTribalsAll.Clone();
            rTribalsAllFather.dName = "Isapoolsed hõimlased";
            rTribalsAllFather.rName = "rTribalsAllFather";
            rTribalsAllFather.isGenericRelation = true;
            // The first alternative matches a whole string of one segment with letter M and a last
            // field of exactly 1 or 6, such as 12:34:M:1. The second matches when such an M
            // segment is followed by a segment with M or N and a last field starting with 1 or 6.
            // It has no end anchor, so 12:34:M:6;56:78:N:1;9:9:M:2 matches, while 12:34:N:1 does
            // not.
            rTribalsAllFather.relChainRegEx = new Regex(@"(^\d+:\d+:[M]:[16]$)|(^\d+:\d+:[M]:[16];\d+:\d+:[MN]:[16])");
            rels.Add("rTribalsAllFather", rTribalsAllFather);

            rTribalsAllMother = rTribalsAll.Clone();
            rTribalsAllMother.dName = "Emapoolsed hõimlased";
            rTribalsAllMother.rName = "rTribalsAllMother";
            rTribalsAllMother.isGenericRelation = true;
            // Same shape as the father pattern with N required in the first segment, so 12:34:N:6
            // matches here and not there. A string whose first segment has a last field starting
            // with 2, 3, 4 or 5 matches neither pattern.
            rTribalsAllMother.relChainRegEx = new Regex(@"(^\d+:\d+:[N]:[16]$)|(^\d+:\d+:[N]:[16];\d+:\d+:[MN]:[16])");
            rels.Add("rTribalsAllMother", rTribalsAllMother);

            rTribalsAllNoPartners = rTribalsAll.Clone();
            rTribalsAllNoPartners.dName = "Hõimlased-Partnerid";
            rTribalsAllNoPartners.rName = "rTribalsAllNoPartners";
            rTribalsAllNoPartners.isGenericRelation = true;
            // Accepts the empty string, or any string whose first segment has M or N and a last
            // field starting with 1, 2, 5 or 6. Only the first segment is tested because .*
            // absorbs the rest. For example, 12:34:N:3 fails, while 12:34:N:2;56:78:M:3 passes.
            rTribalsAllNoPartners.relChainRegEx = new Regex(@"(^$)|(^\d+:\d+:[MN]:[1256].*)");
            rels.Add("rTribalsAllNoPartners", rTribalsAllNoPartners);

            rTribalsAllNoParents = rTribalsAll.Clone();
            rTribalsAllNoParents.dName = "Hõimlased-Vanemad";
            rTribalsAllNoParents.rName = "rTribalsAllNoParents";
            rTribalsAllNoParents.isGenericRelation = true;
            // [2345] accepts first segments whose last field starts with 2, 3, 4 or 5, and rejects
            // those starting with 1 or 6, the digits of the parent entries. The empty string is
            // accepted as in the other patterns.
            rTribalsAllNoParents.relChainRegEx = new Regex(@"(^$)|(^\d+:\d+:[MN]:[2345].*)");
            rels.Add("rTribalsAllNoParents", rTribalsAllNoParents);

            rTribalsAllFromParents = rTribalsAll.Clone();
            rTribalsAllFromParents.dName = "Hõimlased->Vanemad";
            rTribalsAllFromParents.rName = "rTribalsAllFromParents";
            rTribalsAllFromParents.isGenericRelation = true;
            // Accepts the empty string or a first segment whose last field starts with 1 or 6, the
            // same digits as _rParentsAll. For example, 12:34:M:6;56:78:N:2 passes and 12:34:M:2
            // fails.
            rTribalsAllFromParents.relChainRegEx = new Regex(@"(^$)|(^\d+:\d+:[MN]:[16].*)");
            rels.Add("rTribalsAllFromParents", rTribalsAllFromParents);

            rTribalsAllFromChildren = rTribalsAll.Clone();
            rTribalsAllFromChildren.dName = "Järeltulijad koos hõimlastega";
            rTribalsAllFromChildren.rName = "rTribalsAllFromChildren";
            rTribalsAllFromChildren.isGenericRelation = true;
            // Accepts the empty string or a first segment whose last field starts with 2 or 5, the
            // same digits as _rChildrenAll. A first segment ending in 3 or 4, the partner digits,
            // is rejected.
            rTribalsAllFromChildren.relChainRegEx = new Regex(@"(^$)|(^\d+:\d+:[MN]:[25].*)");
            rels.Add("rTribalsAllFromChildren", rTribalsAllFromChildren);

            rTribalsG0 = rTribalsAll.Clone();
            rTribalsG0.dName = "Hõimlased G0";
            rTribalsG0.rName = "rTribalsG0";
            rTribalsG0.isGenericRelation = true;
            // Every Gn clone gets a one-element list; rTribalsG0 holds {0}.
            rTribalsG0.generationsFilterL = new List<int>() { 0 };
            rels.Add("rTribalsG0", rTribalsG0);

            rTribalsG1 = rTribalsAll.Clone();
            rTribalsG1.dName = "Hõimlased G1";
            rTribalsG1.rName = "rTribalsG1";
            rTribalsG1.isGenericRelation = true;
            rTribalsG1.generationsFilterL = new List<int>() { 1 };
            rels.Add("rTribalsG1", rTribalsG1);

            rTribalsIncG1 = rTribalsAll.Clone();
            rTribalsIncG1.dName = "HõimlasedKuni G1";
            rTribalsIncG1.rName = "rTribalsIncG1";
            rTribalsIncG1.isGenericRelation = true;
            // The Inc lists for positive n run from 0 up to n in ascending order, so rTribalsIncG1
            // is {0, 1} and rTribalsIncG4 is {0, 1, 2, 3, 4}.
            rTribalsIncG1.generationsFilterL = new List<int>() { 0, 1 };
            rels.Add("rTribalsIncG1", rTribalsIncG1);

            rTribalsG2 = rTribalsAll.Clone();
            rTribalsG2.dName = "Hõimlased G2";
            rTribalsG2.rName = "rTribalsG2";
            rTribalsG2.isGenericRelation = true;
            rTribalsG2.generationsFilterL = new List<int>() { 2 };
            rels.Add("rTribalsG2", rTribalsG2);

            rTribalsIncG2 = rTribalsAll.Clone();
            rTribalsIncG2.dName = "HõimlasedKuni G2";
            rTribalsIncG2.rName = "rTribalsIncG2";
            rTribalsIncG2.isGenericRelation = true;
            rTribalsIncG2.generationsFilterL = new List<int>() { 0, 1, 2 };
            rels.Add("rTribalsIncG2", rTribalsIncG2);

            rTribalsG3 = rTribalsAll.Clone();
            rTribalsG3.dName = "Hõimlased G3";
            rTribalsG3.rName = "rTribalsG3";
            rTribalsG3.isGenericRelation = true;
            rTribalsG3.generationsFilterL = new List<int>() { 3 };
            rels.Add("rTribalsG3", rTribalsG3);

            rTribalsIncG3 = rTribalsAll.Clone();
            rTribalsIncG3.dName = "HõimlasedKuni G3";
            rTribalsIncG3.rName = "rTribalsIncG3";
            rTribalsIncG3.isGenericRelation = true;
            rTribalsIncG3.generationsFilterL = new List<int>() { 0, 1, 2, 3 };
            rels.Add("rTribalsIncG3", rTribalsIncG3);

            rTribalsG4 = rTribalsAll.Clone();
            rTribalsG4.dName = "Hõimlased G4";
            rTribalsG4.rName = "rTribalsG4";
            rTribalsG4.isGenericRelation = true;
            rTribalsG4.generationsFilterL = new List<int>() { 4 };
            rels.Add("rTribalsG4", rTribalsG4);

            rTribalsIncG4 = rTribalsAll.Clone();
            rTribalsIncG4.dName = "HõimlasedKuni G4";
            rTribalsIncG4.rName = "rTribalsIncG4";
            rTribalsIncG4.isGenericRelation = true;
            rTribalsIncG4.generationsFilterL = new List<int>() { 0, 1, 2, 3, 4 };
            rels.Add("rTribalsIncG4", rTribalsIncG4);

            rTribalsG_1 = rTribalsAll.Clone();
            rTribalsG_1.dName = "Hõimlased G-1";
            rTribalsG_1.rName = "rTribalsG_1";
            rTribalsG_1.isGenericRelation = true;
            // The negative-generation clones mirror the positive ones, with _n in the name
            // standing for -n, so rTribalsG_1 holds {-1}.
            rTribalsG_1.generationsFilterL = new List<int>() { -1 };
            rels.Add("rTribalsG_1", rTribalsG_1);

            rTribalsIncG_1 = rTribalsAll.Clone();
            rTribalsIncG_1.dName = "HõimlasedKuni G-1";
            rTribalsIncG_1.rName = "rTribalsIncG_1";
            rTribalsIncG_1.isGenericRelation = true;
            // The negative Inc lists run from -n up to 0, so rTribalsIncG_1 is {-1, 0} and
            // rTribalsIncG_3 is {-3, -2, -1, 0}.
            rTribalsIncG_1.generationsFilterL = new List<int>() { -1, 0 };
            rels.Add("rTribalsIncG_1", rTribalsIncG_1);

            rTribalsG_2 = rTribalsAll.Clone();
            rTribalsG_2.dName = "Hõimlased G-2";
            rTribalsG_2.rName = "rTribalsG_2";
            rTribalsG_2.isGenericRelation = true;
            rTribalsG_2.generationsFilterL = new List<int>() { -2 };
            rels.Add("rTribalsG_2", rTribalsG_2);

            rTribalsIncG_2 = rTribalsAll.Clone();
            rTribalsIncG_2.dName = "HõimlasedKuni G-2";
            rTribalsIncG_2.rName = "rTribalsIncG_2";
            rTribalsIncG_2.isGenericRelation = true;
            rTribalsIncG_2.generationsFilterL = new List<int>() { -2, -1, 0 };
            rels.Add("rTribalsIncG_2", rTribalsIncG_2);

            rTribalsG_3 = rTribalsAll.Clone();
            rTribalsG_3.dName = "Hõimlased G-3";
            rTribalsG_3.rName = "rTribalsG_3";
            rTribalsG_3.isGenericRelation = true;
            rTribalsG_3.generationsFilterL = new List<int>() { -3 };
            rels.Add("rTribalsG_3", rTribalsG_3);

            rTribalsIncG_3 = rTribalsAll.Clone();
            rTribalsIncG_3.dName = "HõimlasedKuni G-3";
            rTribalsIncG_3.rName = "rTribalsIncG_3";
            rTribalsIncG_3.isGenericRelation = true;
            rTribalsIncG_3.generationsFilterL = new List<int>() { -3, -2, -1, 0 };
            rels.Add("rTribalsIncG_3", rTribalsIncG_3);

            rTribalsG_4 = rTribalsAll.Clone();
            rTribalsG_4.dName = "Hõimlased G-4";
            rTribalsG_4.rName = "rTribalsG_4";
            rTribalsG_4.isGenericRelation = true;
            rTribalsG_4.generationsFilterL = new List<int>() { -4 };
            rels.Add("rTribalsG_4", rTribalsG_4);

            rTribalsIncG_4 = rTribalsAll.Clone();
            rTribalsIncG_4.dName = "HõimlasedKuni G-4";
            rTribalsIncG_4.rName = "rTribalsIncG_4";
            rTribalsIncG_4.isGenericRelation = true;
            // Last registration: after it, every CompoundRelation property declared above has been
            // assigned and added to rels under its own name.
            rTribalsIncG_4.generationsFilterL = new List<int>() { -4, -3, -2, -1, 0 };
            rels.Add("rTribalsIncG_4", rTribalsIncG_4);
        }
    }
}
