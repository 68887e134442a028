/*
 * Round-trip and error tests cover saving, loading and merging trees, driven through the form's
 * buttons with the Ui helpers and mostly starting from RelationTests.OpenFamily, whose tree the
 * assertions count at 11 persons. Ui.ThroughFileDialog is expected to return the titles of the
 * message boxes raised during the action, so an empty result means none appeared. Persons and
 * Relations flatten a tree into sorted strings without PersonId values, so trees whose ids differ
 * still compare equal. Files are written relative to the working directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Sugupuu.Tests
{
    public class FileTests
    {
        /// <summary>
        /// One line per person in name order; dates print as dd.MM.yyyy, so an unset date shows as
        /// 01.01.0001 and still compares.
        /// </summary>
        static List<string> Persons(IsikuAndmed form) => form.suguPuuDataSet.Person.OrderBy(r => r.Name)
            .Select(r => string.Join("|", r.Name, r.Gender, r.Birth.ToString("dd.MM.yyyy"), r.Death.ToString("dd.MM.yyyy"), r.Mobile, r.Code, r.RootRelation)).ToList();

        /// <summary>
        /// Names are looked up by id from the same DataSet, giving lines such as A&gt;B:3 for a row
        /// from A to relative B of type 3; an id with no Person row would throw
        /// KeyNotFoundException.
        /// </summary>
        static List<string> Relations(SuguPuuDataSet sPuu)
        {
            var names = sPuu.Person.ToDictionary(r => r.PersonId, r => r.Name);
            return sPuu.Relatives.Select(r => names[r.PersonId] + ">" + names[r.PersonRelativeId] + ":" + r.RelativeType).OrderBy(x => x).ToList();
        }

        [Fact]
        public void SavedXmlAndCsvLoadBackAsTheSameTree()
        {
            var form = RelationTests.OpenFamily();
            var kati = form.suguPuuDataSet.Person.Single(r => r.Name == "Kati Kask");
            // A changed text field and a set death date make the round trip carry more than the
            // fixture's defaults.
            kati.Mobile = "5550002";
            kati.Death = new DateTime(2020, 12, 24);
            var persons = Persons(form);
            var relations = Relations(form.suguPuuDataSet);

            // The second value is passed as the dialog's type choice: 1 together with the .xml
            // file and 2 with the .csv file.
            foreach (var (file, type) in new[] { ("pere.xml", 1), ("pere.csv", 2) })
            {
                string path = Path.GetFullPath(file);
                Assert.Empty(Ui.ThroughFileDialog(form, "saveToDiskBtn", path, type));
                // Emptying the tree between save and load makes the later equality come from the
                // file, not from rows left open.
                Ui.Click(form, "newTreeBtn");

                Assert.Empty(Ui.ThroughFileDialog(form, "loadFromDiskBtn", path, type));

                Assert.Equal(persons, Persons(form));
                Assert.Equal(relations, Relations(form.suguPuuDataSet));
                Assert.Equal("Sugupuu programm: SALVESTATUD  Fail: " + path, form.Text);
            }
            form.Dispose();
        }

        [Fact]
        public void CsvRowsFollowTheGridsSortColumn()
        {
            var form = RelationTests.OpenFamily();
            form.suguPuuDataSet.Person.Single(r => r.Name == "Kati Kask").Email = "a@kask.ee";
            form.suguPuuDataSet.Person.Single(r => r.Name == "Jaan Tamm").Email = "b@tamm.ee";
            // The email values put the two persons in the reverse of their name order; after
            // sorting the grid on column 10, the CSV line of the one with the earlier email is
            // expected first.
            Ui.SortBy(form, 10);
            string path = Path.GetFullPath("jarjestus.csv");

            Ui.ThroughFileDialog(form, "saveToDiskBtn", path, 2);

            var lines = File.ReadAllLines(path).ToList();
            Assert.True(lines.FindIndex(l => l.StartsWith("Kati Kask")) < lines.FindIndex(l => l.StartsWith("Jaan Tamm")));
            form.Dispose();
        }

        [Fact]
        public void SavingOverTheWorkingFileIsRefused()
        {
            var form = RelationTests.OpenFamily();

            // Choosing the working file in the base directory as the save target is expected to
            // raise one box with that title and to leave no file there.
            var boxes = Ui.ThroughFileDialog(form, "saveToDiskBtn", AppDomain.CurrentDomain.BaseDirectory + "Sugupuu.xml", 1);

            Assert.Equal(new[] { "Viga!" }, boxes);
            Assert.False(File.Exists(AppDomain.CurrentDomain.BaseDirectory + "Sugupuu.xml"));
            form.Dispose();
        }

        [Fact]
        public void FilteredSaveWarnsAndWritesOnlyTheFilteredPersonsAndTheirRelations()
        {
            var form = RelationTests.OpenFamily();
            // Three persons go into the filter and the filter is turned on; the current person is
            // then chosen inside it, while relatedPId is set to a person left outside.
            Ui.Select(form, "Peeter Tamm", "Mari Tamm", "Kati Kask");
            Ui.Click(form, "filterAddSelectedBtn");
            Ui.Click(form, "filterBtn");
            Ui.Select(form, "Mari Tamm");
            IsikuAndmed.relatedPId = Ui.Id(form, "Karl Tamm");
            string path = Path.GetFullPath("filter.xml");

            // With the extra answer given, the warning ends with no file written; answered by
            // default, the same warning is followed by the write.
            Assert.Equal(new[] { "Hoiatus" }, Ui.ThroughFileDialog(form, "saveToDiskBtn", path, 1, "Kontrollin üle"));
            Assert.False(File.Exists(path));
            Assert.Equal(new[] { "Hoiatus" }, Ui.ThroughFileDialog(form, "saveToDiskBtn", path, 1));

            // The saved file keeps only the three filtered persons and only the two relation rows
            // whose both ends are among them. curPId is stored as it was, while relatedPId, which
            // pointed outside the filter, is stored as the saved id of a filtered person.
            var saved = new SuguPuuDataSet().loadDataFromXMLToDataSet(path);
            Assert.Equal(new[] { "Kati Kask", "Mari Tamm", "Peeter Tamm" }, saved.Person.Select(r => r.Name).OrderBy(n => n));
            Assert.Equal(new[] { "Mari Tamm>Peeter Tamm:3", "Peeter Tamm>Mari Tamm:3" }, Relations(saved));
            int peeter = saved.Person.Single(r => r.Name == "Peeter Tamm").PersonId;
            Assert.Equal(Ui.Id(form, "Mari Tamm"), saved.getConfigInt("curPId"));
            Assert.Equal(peeter, saved.getConfigInt("relatedPId"));
            // A filtered save does not narrow the open tree.
            Assert.Equal(11, form.suguPuuDataSet.Person.Count());

            Ui.Click(form, "filterClearBtn");
            Ui.Select(form, "Kati Kask");
            Ui.Click(form, "filterAddSelectedBtn");
            Ui.Click(form, "filterBtn");
            path = Path.GetFullPath("kati.xml");
            // With one person in the filter, the file holds that person and no relation rows.
            Assert.Equal(new[] { "Hoiatus" }, Ui.ThroughFileDialog(form, "saveToDiskBtn", path, 1));
            saved = new SuguPuuDataSet().loadDataFromXMLToDataSet(path);
            Assert.Equal(new[] { "Kati Kask" }, saved.Person.Select(r => r.Name));
            Assert.Empty(saved.Relatives);
            form.Dispose();
        }

        [Fact]
        public void CsvDatesTakeABareYearAndLeaveAYearOutOfRangeEmpty()
        {
            var form = RelationTests.OpenFamily();
            // The third field is read as the birth date and the fourth as the death date: a bare
            // year 1923 is expected as 01.01.1923, while 0 and the five-digit year leave the cell
            // empty.
            string path = Ui.WriteCsv("aastad.csv", "Jaan Tamm,M,1923,0,,,,,,0,,1", "Mari Tamm,N,12345,,,,,,,A,,2");

            Assert.Empty(Ui.ThroughFileDialog(form, "loadFromDiskBtn", path, 2));

            Assert.Equal(new[] { "01.01.1923", "", "" }, new[] { "Jaan Tamm|BirthGV", "Jaan Tamm|DeathGV", "Mari Tamm|BirthGV" }
                .Select(c => Ui.GridColumn(form, c.Split('|')[1])[c.Split('|')[0]]));
            form.Dispose();
        }

        [Theory]
        [InlineData("!!!", "Jaan Tamm,M,,,,,,,,0Q,,1")]
        [InlineData("Süntaksiviga!", "Jaan Tamm,M,,,,,,,,0,,1", "Mari Tamm,N,,,,,,,,0,,2")]
        [InlineData("Süntaksiviga!", "Jaan Tamm,M,15.03.1950,,,,,,,0,,1", "Jaan Tamm,M,15.03.1950,,,,,,,1L,,2")]
        [InlineData("Viga!", "Jaan Tamm,M,,,,,,,,0,,1", "Mari Tamm,N,,,,,,,,1L1L,,2")]
        [InlineData("!!!")]
        public void CsvErrorsAreReportedAndLeaveTheOpenTree(string title, params string[] rows)
        {
            var form = RelationTests.OpenFamily();
            string path = Ui.WriteCsv("vigane.csv", rows);

            // Each case is expected to raise exactly one box with the given title, the last one
            // for a file with no rows, and to leave the grid at the 11 persons of the open tree.
            Assert.Equal(new[] { title }, Ui.ThroughFileDialog(form, "loadFromDiskBtn", path, 2));

            Assert.Equal(11, Ui.GridRows(form));
            form.Dispose();
        }

        [Fact]
        public void LoadingAMissingFileIsReportedAndLeavesTheOpenTree()
        {
            var form = RelationTests.OpenFamily();

            // Calls loadDataAndBind directly with a path that does not exist, answering the one
            // box it raises with OK.
            var boxes = Ui.Answering("OK", () => Ui.Call(form, "loadDataAndBind", Path.GetFullPath("puudub.csv"), true, false));

            Assert.Equal(new[] { "!!!" }, boxes);
            Assert.Equal(11, Ui.GridRows(form));
            form.Dispose();
        }

        [Fact]
        public void CsvCodesBuildRootsInOrderAndBothParents()
        {
            Ui.NewFolder();
            var form = Ui.Open();
            string path = Ui.WriteCsv("juured.csv", "Kalle Kusta,M,,,,,,,,,,1", "Peeter Tamm,M,,,,,,,,1R,,2", "Jaan Tamm,M,,,,,,,,0,,3",
                "Mari Tamm,N,,,,,,,,A,,4", "Ants Tamm,M,,,,,,,,1L,,5", "Kati Kask,N,,,,,,,,E,,6", "Rein Kask,M,,,,,,,,1L1X,,7");

            Assert.Empty(Ui.ThroughFileDialog(form, "loadFromDiskBtn", path, 2));

            Assert.Equal(new[] { "Jaan Tamm", "Peeter Tamm", "Kalle Kusta" }, IsikuAndmed.rootPIdL.Select(id => form.suguPuuDataSet.Person.Single(r => r.PersonId == id).Name));
            var rel = Relations(form.suguPuuDataSet);
            Assert.Contains("Ants Tamm>Mari Tamm:1", rel);
            Assert.Contains("Rein Kask>Kati Kask:1", rel);
            // The first row, whose code field is empty, is expected to receive code 2R.
            Assert.Equal("2R", Ui.GridColumn(form, "CodeGV")["Kalle Kusta"]);
            form.Dispose();
        }

        [Theory]
        [InlineData(false, false)]
        [InlineData(true, true)]
        public void MergeJoinsSharedPersonsAndAddsNewOnes(bool csv, bool preferNew)
        {
            Ui.NewFolder();
            // Two persons and one relation row are written as the working tree; each
            // pipe-separated string carries name, gender and birth date.
            Ui.WriteTree(new[] { "Jaan Tamm|M|15.03.1950", "Mari Tamm|N|02.07.1952" }, 1, 2, 3);
            var form = Ui.Open();
            form.suguPuuDataSet.Person.Single(r => r.Name == "Jaan Tamm").Mobile = "111";
            string path;
            if (csv)
                path = Ui.WriteCsv("teine.csv", "Jaan Tamm,M,15.03.1950,,,222,333,,,0,,1", "Ants Tamm,M,01.02.1980,,,,,,,1L,,2");
            else
            {
                // This person has the same name and birth as one already open, with a different
                // mobile and a phone the open row lacks; one new person is added beside it.
                var other = new SuguPuuDataSet();
                var jaan = Ui.AddPerson(other, "Jaan Tamm", "M", "15.03.1950");
                jaan.Mobile = "222";
                jaan.Phone = "333";
                Ui.AddPerson(other, "Ants Tamm", "M", "01.02.1980");
                // Rows.Add takes values in column order PersonId, PersonRelativeId, RelativeType;
                // ids 1 and 2 hold because a fresh set numbers its persons from 1.
                other.Relatives.Rows.Add(1, 2, 2);
                other.Relatives.Rows.Add(2, 1, 1);
                path = Path.GetFullPath("teine.xml");
                // WriteSchema stores column types with the data, so the file reads back as the
                // same typed columns.
                other.WriteXml(path, XmlWriteMode.WriteSchema);
            }
            Ui.Find<CheckBox>(form, "mergeNewPrefCbx").Checked = preferNew;

            // The merge is expected to raise no boxes and leave 3 persons. The shared person is
            // matched by name and birth, and its mobile is kept or replaced according to the
            // checkbox. The missing phone is filled either way, and the incoming relation rows are
            // moved onto the matched ids.
            Assert.Empty(Ui.ThroughFileDialog(form, "mergeBtn", path, csv ? 2 : 1));

            var jaanRow = form.suguPuuDataSet.Person.Single(r => r.Name == "Jaan Tamm");
            Assert.Equal(3, form.suguPuuDataSet.Person.Count());
            Assert.Equal(preferNew ? "222" : "111", jaanRow.Mobile);
            Assert.Equal("333", jaanRow.Phone);
            Assert.Equal(new[] { "Ants Tamm>Jaan Tamm:1", "Jaan Tamm>Ants Tamm:2", "Jaan Tamm>Mari Tamm:3", "Mari Tamm>Jaan Tamm:3" }, Relations(form.suguPuuDataSet));
            form.Dispose();
        }

        [Fact]
        public void MergeRefusesATreeWithADuplicateNameAndBirth()
        {
            var form = RelationTests.OpenFamily();
            var other = new SuguPuuDataSet();
            Ui.AddPerson(other, "Jaan Tamm", "M", "15.03.1950");
            Ui.AddPerson(other, "Jaan Tamm", "M", "15.03.1950");
            string path = Path.GetFullPath("topelt.xml");
            other.WriteXml(path, XmlWriteMode.WriteSchema);

            // Two persons with the same name and birth in the incoming tree are expected to make
            // the merge fail with one box, adding nothing to the 11 persons.
            Assert.Equal(new[] { "Mestimisviga!" }, Ui.ThroughFileDialog(form, "mergeBtn", path, 1));
            Assert.Equal(11, form.suguPuuDataSet.Person.Count());
            form.Dispose();
        }
    }
}
