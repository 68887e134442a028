/*
 * Tests cover person editing on the main form, run on a working tree of three persons written by
 * OpenTamms. They exercise adding, saving fields, validation, deletion, choosing a root, a new
 * tree, undo and redo, and what a restart brings back after closing. Message boxes are answered
 * through Ui.Answering, which returns one entry per box it answered.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sugupuu.Tests
{
    public class PersonTests
    {
        /// <summary>
        /// Each entry is name, gender and birth date separated by pipes.
        /// </summary>
        static readonly string[] Tamms = { "Jaan Tamm|M|15.03.1950", "Mari Tamm|N|02.07.1952", "Ants Tamm|M|01.01.1980" };

        static IsikuAndmed OpenTamms()
        {
            Ui.NewFolder();
            // Mari is Jaan's partner, Ants their son.
            Ui.WriteTree(Tamms, 1, 2, 3, 1, 3, 2, 2, 3, 2);
            return Ui.Open();
        }

        [Fact]
        public void CloseAsksAboutUnsavedChangesAndTheNextStartComesBack()
        {
            var form = OpenTamms();
            Ui.Click(form, "addPersonBtn");
            Ui.Select(form, "Mari Tamm");
            // Sorting column 0 twice leaves it descending; the restart is expected to restore that
            // sort together with the grid order, the current person and the root.
            Ui.Click(form, "makeRootBtn");
            Ui.SortBy(form, 0);
            Ui.SortBy(form, 0);

            // The first answer leaves the form open, and the second closes it.
            Assert.Equal(new[] { "  Muudatused salvestada?  " }, Ui.Answering("Jätkan tööd", form.Close));
            Assert.False(form.IsDisposed);
            Ui.Answering("Lõpetan töö?", form.Close);
            Assert.True(form.IsDisposed);

            var again = Ui.Open();
            Assert.Equal(new[] { "Mari Tamm", "Jaan Tamm", "Ants Tamm", "UUS ISIK" }, Ui.GridNames(again));
            Assert.Equal(Ui.Id(again, "Mari Tamm"), IsikuAndmed.curPId);
            Assert.Equal(new[] { Ui.Id(again, "Mari Tamm") }, IsikuAndmed.rootPIdL);
            Assert.Equal(SortOrder.Descending, Ui.Find<DataGridView>(again, "personGV").Columns[0].HeaderCell.SortGlyphDirection);
            again.Dispose();
        }

        [Fact]
        public void AddPersonMakesUusIsikCurrentAndIsRefusedWhileFiltering()
        {
            var form = OpenTamms();

            Ui.Click(form, "addPersonBtn");

            Assert.Equal(4, Ui.GridRows(form));
            Assert.Equal(Ui.Id(form, "UUS ISIK"), IsikuAndmed.curPId);
            Assert.Equal("UUS ISIK", Ui.Find<TextBox>(form, "personNameTxt").Text);

            Ui.Select(form, "Jaan Tamm");
            Ui.Click(form, "filterAddSelectedBtn");
            Ui.Click(form, "filterBtn");
            // With the filter on, adding is expected to raise one box and add no row.
            Assert.Single(Ui.Answering("OK", () => Ui.Click(form, "addPersonBtn")));
            Assert.Equal(4, form.suguPuuDataSet.Person.Count());
            form.Dispose();
        }

        [Fact]
        public void SavePersonStoresEveryField()
        {
            var form = OpenTamms();
            Ui.Select(form, "Ants Tamm");
            var fields = new Dictionary<string, string>
            {
                ["personNameTxt"] = "Anne Kask", ["personGenderTxt"] = "naine", ["personBirthTxt"] = "15.03.1950",
                ["personDeathTxt"] = "01.02.2020", ["personMarriageTxt"] = "10.06.1975", ["personMobileTxt"] = "5551234",
                ["personPhoneTxt"] = "6401234", ["personEmailTxt"] = "anne@kask.ee", ["personControlTimeTxt"] = "14.12.2026",
            };
            // The gender is typed as a word and expected to be stored as its one-letter code;
            // every other field is stored as typed, and the title turns to the unsaved state.
            foreach (var f in fields) Ui.Find<TextBox>(form, f.Key).Text = f.Value;
            Ui.Find<RichTextBox>(form, "personAddressRtb").Text = "Tartu";

            Assert.True(form.ValidateChildren());
            Ui.Click(form, "savePersonBtn");

            var row = form.suguPuuDataSet.Person.Single(r => r.Name == "Anne Kask");
            Assert.Equal(new object[] { "N", "15.03.1950", "01.02.2020", "10.06.1975", "5551234", "6401234", "anne@kask.ee", "Tartu", "14.12.2026" },
                new object[] { row.Gender, row.Birth.ToString("dd.MM.yyyy"), row.Death.ToString("dd.MM.yyyy"), row.Marriage.ToString("dd.MM.yyyy"),
                    row.Mobile, row.Phone, row.Email, row.Address, row.ControlDate.ToString("dd.MM.yyyy") });
            Assert.StartsWith("Sugupuu programm: SALVESTAMATA!!", form.Text);
            form.Dispose();
        }

        [Theory]
        [InlineData("personBirthTxt", "31.02.1950", false, "31.02.1950")]
        [InlineData("personBirthTxt", "5.3.1950", true, "05.03.1950")]
        [InlineData("personDeathTxt", "", true, "")]
        [InlineData("personGenderTxt", "X", false, "X")]
        [InlineData("personGenderTxt", "f", true, "N")]
        [InlineData("personGenderTxt", "Mees", true, "M")]
        [InlineData("personGenderTxt", "", true, "M")]
        [InlineData("personGenderTxt", " ", false, " ")]
        public void FieldValidationRefusesBadDatesAndGenders(string box, string text, bool valid, string shown)
        {
            // Each case gives the box, the text typed, whether ValidateChildren passes, and the
            // text left after validation. An impossible date and unknown genders are refused with
            // one box and kept as typed, a short date is padded to dd.MM.yyyy, and accepted
            // genders become a one-letter code.
            var form = OpenTamms();
            Ui.Find<TextBox>(form, box).Text = text;
            bool result = true;

            var boxes = Ui.Answering("OK", () => result = form.ValidateChildren());

            Assert.Equal(valid, result);
            Assert.Equal(valid ? 0 : 1, boxes.Count);
            Assert.Equal(shown, Ui.Find<TextBox>(form, box).Text);
            form.Dispose();
        }

        [Fact]
        public void DeleteAsksFirstAndMovesCurrentRelatedAndRootToARowThatStays()
        {
            var form = OpenTamms();
            Ui.Click(form, "addPersonBtn");
            // Deleting the new row alone is expected to ask nothing.
            Ui.Select(form, "UUS ISIK");
            Ui.Click(form, "deletePersonBtn");
            Assert.Equal(3, Ui.GridRows(form));

            Ui.Select(form, "Jaan Tamm");
            Ui.Click(form, "makeRootBtn");
            IsikuAndmed.relatedPId = Ui.Id(form, "Ants Tamm");
            Ui.Select(form, "Jaan Tamm", "Ants Tamm");
            // Deleting two rows asks first; the first answer keeps all three rows, and the second
            // goes on with the deletion.
            Assert.Single(Ui.Answering("Katkestan?", () => Ui.Click(form, "deletePersonBtn")));
            Assert.Equal(3, Ui.GridRows(form));

            Assert.Single(Ui.Answering("Kustutan?", () => Ui.Click(form, "deletePersonBtn")));

            // The person left becomes current, related and root with RootRelation ISE. Every
            // relation row is gone, because each had a deleted end.
            int mari = Ui.Id(form, "Mari Tamm");
            Assert.Equal(new[] { "Mari Tamm" }, Ui.GridNames(form));
            Assert.Equal(mari, IsikuAndmed.curPId);
            Assert.Equal(mari, IsikuAndmed.relatedPId);
            Assert.Empty(form.suguPuuDataSet.Relatives);
            Assert.Equal("ISE", form.suguPuuDataSet.Person.Single().RootRelation);
            form.Dispose();
        }

        [Fact]
        public void MakeRootRecomputesCodesAndRelationsFromTheNewRoot()
        {
            var form = OpenTamms();
            Ui.Select(form, "Ants Tamm");

            // Making the child the root gives it code 0 and the relation ISE, and gives the
            // parents codes 02V and 01V.
            Ui.Click(form, "makeRootBtn");

            var rel = Ui.GridColumn(form, "RootRelationGV");
            var code = Ui.GridColumn(form, "CodeGV");
            Assert.Equal("ISE", rel["Ants Tamm"]);
            Assert.Equal("0", code["Ants Tamm"]);
            Assert.StartsWith("isa", rel["Jaan Tamm"]);
            Assert.StartsWith("ema", rel["Mari Tamm"]);
            Assert.Equal("02V", code["Jaan Tamm"]);
            Assert.Equal("01V", code["Mari Tamm"]);

            Ui.Click(form, "newTreeBtn");
            // On an empty tree, making a root leaves the root list empty, and adding stays
            // enabled.
            Ui.Click(form, "makeRootBtn");
            Assert.Empty(IsikuAndmed.rootPIdL);
            Assert.True(Ui.Find<Button>(form, "addPersonBtn").Enabled);
            form.Dispose();
        }

        [Fact]
        public void NewTreeEmptiesTheGridAndTheWorkingFile()
        {
            var form = OpenTamms();

            Ui.Click(form, "newTreeBtn");

            Assert.Equal(0, Ui.GridRows(form));
            // The working file is rewritten at once, without the old persons.
            Assert.DoesNotContain("Tamm", File.ReadAllText("Sugupuu.xml"));
            form.Dispose();
        }

        [Fact]
        public void UndoAndRedoStepThroughStatesAndTheTitleFollows()
        {
            var form = OpenTamms();
            Ui.Click(form, "addPersonBtn");
            Ui.Click(form, "addPersonBtn");

            // Two adds give two states ahead of the opened one; two undos return to 3 rows, the
            // saved title and a disabled back button.
            Ui.Click(form, "restoreBackBtn");
            Assert.Equal(4, Ui.GridRows(form));
            Ui.Click(form, "restoreBackBtn");
            Assert.Equal(3, Ui.GridRows(form));
            Assert.Equal("Sugupuu programm: SALVESTATUD  Fail: Sugupuu.xml", form.Text);
            Assert.False(Ui.Find<Button>(form, "restoreBackBtn").Enabled);

            // One redo restores 4 rows and the unsaved title, and the forward label is expected to
            // read ->1, with one added state still ahead.
            Ui.Click(form, "restoreForwardBtn");
            Assert.Equal(4, Ui.GridRows(form));
            Assert.StartsWith("Sugupuu programm: SALVESTAMATA!!", form.Text);
            Assert.Equal("->1", Ui.Find<Button>(form, "restoreForwardBtn").Text);
            form.Dispose();
        }
    }
}
