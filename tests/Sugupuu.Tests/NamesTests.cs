/*
 * Tests check that a CSV load fills an empty gender from the name lists in the working folder, and
 * that one list file can be dropped while the other still loads.
 */
using System.IO;
using Xunit;

namespace Sugupuu.Tests
{
    public class NamesTests
    {
        [Fact]
        public void CsvLoadFillsAnEmptyGenderFromTheFirstName()
        {
            Ui.NewFolder();
            Ui.CopyNameLists();
            var form = Ui.Open();
            // Gender fields are empty in all three rows; the name missing from the lists is
            // expected to stay empty.
            string csv = Ui.WriteCsv("tamm.csv", "Jaan Tamm,,15.03.1950,,,,,,,0,,1", "Mari Tamm,,02.07.1952,,,,,,,A,,2", "Kalle Kusta,,,,,,,,,,,3");

            Ui.Call(form, "loadDataAndBind", csv, true, false);

            var genders = Ui.GridColumn(form, "GenderGV");
            Assert.Equal("M", genders["Jaan Tamm"]);
            Assert.Equal("N", genders["Mari Tamm"]);
            Assert.Equal("", genders["Kalle Kusta"]);
            form.Dispose();
        }

        [Fact]
        public void AListWithoutItsGuardIsDropped()
        {
            Ui.NewFolder();
            // Both files use the same line form; the men's list is expected to be dropped and the
            // women's kept.
            File.WriteAllText("menNames.txt", ">Jaan<\n>Peeter<\n");
            File.WriteAllText("femaleNames.txt", ">Mari<\n>Yvonne<\n");
            Ui.ForgetNames();

            Assert.True(Names.initalizeDictionaries());

            Assert.Equal("", Names.getGender("Jaan"));
            Assert.Equal("N", Names.getGender("Mari"));
            Ui.ForgetNames();
        }
    }
}
