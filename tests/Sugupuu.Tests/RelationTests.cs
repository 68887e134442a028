/*
 * Drives the family-tree main window through its relation features. Each test writes an
 * eleven-person family to Sugupuu.xml in a fresh folder, opens the window and makes a root. It
 * then selects persons, clicks buttons or answers modal dialogs, and reads the results back from
 * the grid, the list boxes, the static ids on IsikuAndmed and the Relatives table. OpenFamily and
 * Relate build the state most tests start from, while the last two tests check code splitting and
 * header sorting.
 */
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sugupuu.Tests
{
    public class RelationTests
    {
        /// <summary>
        /// Each entry is name|gender|birth, and a person's id in the written file is its position
        /// here plus one, so Jaan is 1, Ants 6 and Rasmus 11.
        /// </summary>
        static readonly string[] Family =
        {
            "Jaan Tamm|M|12.03.1920", "Liis Tamm|N|23.05.1922", "Peeter Tamm|M|14.02.1950", "Mari Tamm|N|05.11.1952",
            "Toomas Tamm|M|30.08.1948", "Ants Tamm|M|17.04.1975", "Kati Kask|N|09.06.1977", "Kristi Tamm|N|21.10.1976",
            "Karl Tamm|M|03.12.1999", "Mikk Tamm|M|28.07.1980", "Rasmus Rebane|M|11.09.1995",
        };

        // Grandparents Jaan and Liis, their sons Peeter and Toomas, Peeter's wife Mari and son Ants,
        // Ants's wife Kristi, ex-wife Kati, son Karl and step-son Rasmus, Toomas's son Mikk.
        internal static IsikuAndmed OpenFamily(string root = "Ants Tamm")
        {
            Ui.NewFolder();
            // Each triple is (person id, relative id, type). For example, 1, 3, 2 links Jaan to
            // his son Peeter with type 2, and WriteTree adds the mirrored row 3, 1, 1. The pair 6,
            // 7, 4 ties Ants to his ex-wife Kati, and 6, 11, 5 ties him to his step-son Rasmus.
            Ui.WriteTree(Family, 1, 2, 3, 1, 3, 2, 2, 3, 2, 1, 5, 2, 2, 5, 2, 3, 4, 3, 3, 6, 2, 4, 6, 2,
                6, 7, 4, 6, 8, 3, 6, 9, 2, 8, 9, 2, 5, 10, 2, 6, 11, 5);
            var form = Ui.Open();
            Ui.Select(form, root);
            // After this click the chosen person shows ISE in RootRelationGV and code 0 in CodeGV,
            // which the tests below rely on.
            Ui.Click(form, "makeRootBtn");
            return form;
        }

        internal static void Relate(IsikuAndmed form, string current, string related)
        {
            // The related id is stored first and the selection comes last, so the button states
            // and relation text that tests read right after Relate come from that selection.
            IsikuAndmed.relatedPId = Ui.Id(form, related);
            Ui.Select(form, current);
        }

        [Fact]
        public void ChoosingTheRelatedPersonListsEveryoneAndSetsTheRelation()
        {
            var form = OpenFamily();
            Ui.Select(form, "Karl Tamm");
            int rows = 0;
            string relation = null;

            // The handler is offered the chooser dialog that relatedPersonChoiceBtn opens, and it
            // reads and drives the dialog while the click is still running.
            Ui.OnModal(f =>
            {
                var gv = Ui.Find<DataGridView>(f, "relPGV");
                rows = gv.Rows.Count;
                // The relation from Karl to Jaan is written as three steps up, Karl to Ants to
                // Peeter to Jaan, in the dialog's third column.
                relation = (string)gv.Rows.Cast<DataGridViewRow>().Single(r => (string)r.Cells[0].Value == "Jaan Tamm").Cells[2].Value;
                Ui.Find<TextBox>(f, "findNameTbx").Text = "Peet";
                Ui.Click(f, "findNameBtn");
                Ui.Click(f, "oKBtn");
                // Returning true marks the dialog as taken, so the timer does not offer it again.
                return true;
            }, () => Ui.Click(form, "relatedPersonChoiceBtn"));

            // The count is the whole Family, including Karl himself.
            Assert.Equal(11, rows);
            Assert.StartsWith("isa->isa->isa", relation);
            Assert.Equal(Ui.Id(form, "Peeter Tamm"), IsikuAndmed.relatedPId);
            // Peeter is the father of Karl's father Ants, so the chosen pair reads as grandfather.
            Assert.StartsWith("vanaisa", Ui.Find<RichTextBox>(form, "bindPersonRelationRtb").Text);
            form.Dispose();
        }

        [Fact]
        public void BindButtonsWriteBothRowsAndAreOffForSelfAndRelatedPairs()
        {
            var form = OpenFamily();
            Relate(form, "Mikk Tamm", "Kati Kask");
            Assert.True(Ui.Find<Button>(form, "bindPersonPartnerBtn").Enabled);

            Ui.Click(form, "bindPersonPartnerBtn");

            int mikk = Ui.Id(form, "Mikk Tamm"), kati = Ui.Id(form, "Kati Kask");
            // A partner bind writes one row each way, and both rows carry type 3, the same type
            // WriteTree's mirror table keeps unchanged.
            var rows = form.suguPuuDataSet.Relatives.Where(r => r.PersonId == mikk && r.PersonRelativeId == kati || r.PersonId == kati && r.PersonRelativeId == mikk).ToList();
            Assert.Equal(new[] { 3, 3 }, rows.Select(r => r.RelativeType));
            string[] bindButtons = { "bindPersonChildBtn", "bindPersonParentBtn", "bindPersonStepChildBtn", "bindPersonStepParentBtn", "bindPersonPartnerBtn", "bindPersonExPartnerBtn" };
            // Once the pair is bound, every bind button turns off and only clearing stays
            // possible.
            Assert.All(bindButtons, b => Assert.False(Ui.Find<Button>(form, b).Enabled));
            Assert.True(Ui.Find<Button>(form, "clearRelationsBtn").Enabled);
            Assert.Equal("naine", Ui.Find<RichTextBox>(form, "bindPersonRelationRtb").Text);

            // A person related to itself gets no bind or clear buttons and the text Ise.
            Relate(form, "Kati Kask", "Kati Kask");
            Assert.All(bindButtons.Append("clearRelationsBtn"), b => Assert.False(Ui.Find<Button>(form, b).Enabled));
            Assert.Equal("Ise", Ui.Find<RichTextBox>(form, "bindPersonRelationRtb").Text);
            form.Dispose();
        }

        [Theory]
        [InlineData("Ants Tamm", "Ants Tamm", "bindPersonChildBtn")]
        [InlineData("Ants Tamm", "Kristi Tamm", "bindPersonPartnerBtn")]
        [InlineData("Ants Tamm", "Kristi Tamm", "bindPersonChildBtn")]
        [InlineData("Ants Tamm", "Karl Tamm", "bindPersonExPartnerBtn")]
        [InlineData("Ants Tamm", "Karl Tamm", "bindPersonStepChildBtn")]
        public void ControlBindPersonsRefusesSelfAndConflictingBinds(string current, string related, string button)
        {
            var form = OpenFamily();
            Relate(form, current, related);
            int before = form.suguPuuDataSet.Relatives.Count();
            // The handler is called through reflection, bypassing the button's Enabled state, so
            // the refusal has to come from the handler itself.
            var click = typeof(IsikuAndmed).GetMethod(button + "_Click", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);

            var boxes = Ui.Answering("OK", () => click.Invoke(form, new object[] { null, System.EventArgs.Empty }));

            // Exactly one answered message box and an unchanged Relatives count show the bind was
            // refused without writing anything.
            Assert.Single(boxes);
            Assert.Equal(before, form.suguPuuDataSet.Relatives.Count());
            form.Dispose();
        }

        [Fact]
        public void ClearingARelationMakesThePersonCutOffFromItsRootARoot()
        {
            var form = OpenFamily();
            // Toomas is Mikk's only link into the tree, so clearing it cuts Mikk off from the root
            // Ants.
            Relate(form, "Toomas Tamm", "Mikk Tamm");

            Ui.Click(form, "clearRelationsBtn");

            int mikk = Ui.Id(form, "Mikk Tamm");
            Assert.DoesNotContain(form.suguPuuDataSet.Relatives, r => r.PersonId == mikk || r.PersonRelativeId == mikk);
            // Once cut off, Mikk is added to the root list and named ISE, like the root itself.
            Assert.Contains(mikk, IsikuAndmed.rootPIdL);
            Assert.Equal("ISE", Ui.GridColumn(form, "RootRelationGV")["Mikk Tamm"]);
            form.Dispose();
        }

        [Fact]
        public void RelativesListsShowTheCurrentPersonsFamilyAndMoveTheGrid()
        {
            var form = OpenFamily();
            Ui.Select(form, "Peeter Tamm");

            Assert.Equal(new[] { "Ants Tamm" }, Ui.Find<ListBox>(form, "personChildrenLbx").Items.Cast<string>());
            // The parents are expected in this order, Liis before Jaan.
            Assert.Equal(new[] { "Liis Tamm", "Jaan Tamm" }, Ui.Find<ListBox>(form, "personParentsLbx").Items.Cast<string>());
            Assert.Equal(new[] { "Mari Tamm" }, Ui.Find<ListBox>(form, "personPartnersLbx").Items.Cast<string>());
            Assert.Equal(new[] { "Toomas Tamm" }, Ui.Find<ListBox>(form, "personSistersBrothersLbx").Items.Cast<string>());

            // The choice button moves the current person to the first sibling, Toomas.
            Ui.Click(form, "personSistersBrothersChoiceBtn");
            Assert.Equal(Ui.Id(form, "Toomas Tamm"), IsikuAndmed.curPId);
            form.Dispose();
        }

        [Theory]
        [InlineData("Karl Tamm", "Vanaisad", "Peeter Tamm")]
        [InlineData("Ants Tamm", "Onud", "Toomas Tamm")]
        [InlineData("Peeter Tamm", "Minia (pojanaine)", "Kristi Tamm")]
        [InlineData("Ants Tamm", "Hõimlased G-2", "Jaan Tamm vanaisa", "Liis Tamm vanaema")]
        [InlineData("Ants Tamm", "Hõimlased G1", "Karl Tamm poeg", "Rasmus Rebane kasupoeg")]
        [InlineData("Mikk Tamm", "Sugulased3", "Peeter Tamm onu")]
        [InlineData("Ants Tamm", "Isapoolsed hõimlased", "Peeter Tamm isa", "Liis Tamm vanaema", "Jaan Tamm vanaisa", "Toomas Tamm onu", "Mikk Tamm onupoeg")]
        public void ChosenRelationListsThoseRelativesAndMovesTheGrid(string current, string relation, params string[] listed)
        {
            var form = OpenFamily();
            Ui.Select(form, current);

            // Setting SelectedItem raises the list's selection change, which fills
            // personCustomLbx.
            Ui.Find<ListBox>(form, "relChoiceLbx").SelectedItem = relation;

            var custom = Ui.Find<ListBox>(form, "personCustomLbx");
            // Both sides are sorted, so only the set of entries is checked, not their order.
            Assert.Equal(listed.OrderBy(x => x), custom.Items.Cast<string>().OrderBy(x => x));
            custom.SelectedItem = listed[0];
            Ui.Click(form, "personCustomChoiceBtn");
            // Some entries carry a relation word after the name, so the grid name is matched as a
            // prefix of the first entry.
            Assert.StartsWith(Ui.GridColumn(form, "NameGV").Keys.Single(n => listed[0].StartsWith(n)), listed[0]);
            Assert.Equal(form.suguPuuDataSet.Person.Single(r => listed[0].StartsWith(r.Name)).PersonId, IsikuAndmed.curPId);
            form.Dispose();
        }

        [Theory]
        [InlineData("Ants Tamm", "Peeter Tamm", "isa")]
        [InlineData("Ants Tamm", "Jaan Tamm", "vanaisa")]
        [InlineData("Ants Tamm", "Toomas Tamm", "onu")]
        [InlineData("Ants Tamm", "Kati Kask", "eksnaine")]
        [InlineData("Ants Tamm", "Rasmus Rebane", "kasupoeg")]
        [InlineData("Toomas Tamm", "Ants Tamm", "vennapoeg")]
        [InlineData("Peeter Tamm", "Kristi Tamm", "minia")]
        public void RootRelationIsNamedFromTheRoot(string root, string person, string name)
        {
            var form = OpenFamily(root);

            // Only the first word of the root relation is compared, since the cell may hold more
            // after a space.
            Assert.Equal(name, Ui.GridColumn(form, "RootRelationGV")[person].Split(' ')[0]);
            Assert.Equal("ISE", Ui.GridColumn(form, "RootRelationGV")[root]);
            form.Dispose();
        }

        [Fact]
        public void CodesCountParentsPartnersAndChildrenFromTheRoot()
        {
            var form = OpenFamily();

            var codes = Ui.GridColumn(form, "CodeGV");

            // The expected codes follow the Family order. Ants as root gets 0, Peeter 02V and Karl
            // 01L, while Mikk's 02V2V1L1L takes two V steps up to Jaan and two L steps down
            // through Toomas.
            Assert.Equal(new[] { "02V2V", "02V1V", "02V", "01V", "02V2V1L", "0", "0E", "0A", "01L", "02V2V1L1L", "01LKX" },
                Family.Select(p => codes[p.Split('|')[0]]));
            form.Dispose();
        }

        [Theory]
        [InlineData("0", true, "0R", "0R")]
        [InlineData("12M", true, "0R12E", "0R 12E")]
        [InlineData("1V2V1L", true, "0R1V2V1L", "0R 1V 2V 1L")]
        [InlineData("2R1LKX", true, "02R1lX", "02R 1lX")]
        [InlineData("0Q", false, "", "")]
        [InlineData("1R1R", false, "", "")]
        [InlineData("X", false, "", "")]
        [InlineData("12", false, "", "")]
        [InlineData("", false, "", "")]
        public void CodesSplitIntoTokensOrAreRejected(string code, bool valid, string nCode, string tokens)
        {
            var node = new PersonNode();

            // In the valid rows, a code not starting with 0 comes back prefixed with 0R, 12M comes
            // back with E, and LKX folds into lX.
            Assert.Equal(valid, node.splitCodeToTokens(code));
            // For rejected codes, nCode and tokenL are not checked.
            if (!valid) return;
            Assert.Equal(nCode, node.nCode);
            Assert.Equal(tokens, string.Join(" ", node.tokenL.Select(t => t.tokenStr)));
        }

        [Fact]
        public void HeaderClicksSortByNameKeyAndRelationKeyAndTurnOnTheSecondClick()
        {
            var form = OpenFamily();

            // Kati Kask comes first, which rules out plain full-name order, where Ants Tamm would
            // lead. A second click on the same header reverses it.
            Ui.SortBy(form, 0);
            Assert.Equal("Kati Kask", Ui.GridNames(form).First());
            Ui.SortBy(form, 0);
            Assert.Equal("Kati Kask", Ui.GridNames(form).Last());

            Ui.SortBy(form, 4);
            // Column 4 sorts by RelationsKey in ordinal order, with the root Ants first.
            var keys = form.suguPuuDataSet.Person.OrderBy(r => r.RelationsKey, System.StringComparer.Ordinal).Select(r => r.Name);
            Assert.Equal(keys, Ui.GridNames(form));
            Assert.Equal("Ants Tamm", Ui.GridNames(form).First());
            form.Dispose();
        }
    }
}
