/*
 * Checks how the main window starts from the working file Sugupuu.xml, which it looks for in the
 * current folder that Ui.NewFolder sets. With a file holding two persons, the grid shows both rows
 * and the title reads saved. Without a file, one message box is answered, the grid stays empty and
 * a new file is written.
 */
using System.Collections.Generic;
using System.Data;
using System.IO;
using Xunit;

namespace Sugupuu.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartLoadsTheWorkingFileIntoTheGrid()
        {
            Ui.NewFolder();
            var sPuu = new SuguPuuDataSet();
            Ui.AddPerson(sPuu, "Jaan Tamm", "M", "15.03.1950");
            Ui.AddPerson(sPuu, "Mari Tamm", "N", "02.07.1952");
            // The schema is written with the data so the window can read the file back as this
            // dataset.
            sPuu.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);

            var form = Ui.Open();

            Assert.Equal(2, Ui.GridRows(form));
            Assert.Equal("Sugupuu programm: SALVESTATUD  Fail: Sugupuu.xml", form.Text);
            form.Dispose();
        }

        [Fact]
        public void StartWithoutWorkingFileMakesAnEmptyTree()
        {
            string dir = Ui.NewFolder();
            var boxes = new List<string>();

            var form = Ui.Open(boxes);

            // Only one box opens, and its title is !!!.
            Assert.Equal(new[] { "!!!" }, boxes);
            Assert.Equal(0, Ui.GridRows(form));
            Assert.True(File.Exists(Path.Combine(dir, "Sugupuu.xml")));
            form.Dispose();
        }
    }
}
