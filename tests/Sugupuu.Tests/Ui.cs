using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sugupuu.Tests
{
    /// <summary>
    /// Starts the main window the way Program.Main does, in a folder of the test's own, and answers
    /// the message boxes it opens.
    /// </summary>
    static class Ui
    {
        public static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), "sugupuu-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            Directory.SetCurrentDirectory(dir);
            return dir;
        }

        public static IsikuAndmed Open()
        {
            var form = new IsikuAndmed();
            form.Show();
            Application.DoEvents();
            return form;
        }

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Click(Form form, string name) => Find<Button>(form, name).PerformClick();

        /// <summary>
        /// Runs action and answers each modal box that opens by clicking the button with the
        /// caption answer; returns the captions of the boxes' titles.
        /// </summary>
        public static List<string> Answering(string answer, Action action)
        {
            var titles = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal).ToList())
                {
                    Button b = f.Controls.OfType<Button>().FirstOrDefault(x => x.Text == answer);
                    if (b == null) continue;
                    titles.Add(f.Text);
                    b.PerformClick();
                }
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
            return titles;
        }

        public static int GridRows(Form form) => Find<DataGridView>(form, "personGV").Rows.Count;

        public static SuguPuuDataSet.PersonRow AddPerson(SuguPuuDataSet sPuu, string name, string gender, string birth = null)
        {
            var row = sPuu.Person.NewPersonRow();
            row.Name = name;
            row.Gender = gender;
            if (birth != null) row.Birth = DateTime.Parse(birth);
            sPuu.Person.Rows.Add(row);
            return row;
        }
    }
}
