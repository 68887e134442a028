using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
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

        /// <summary>
        /// Opens the main window; the box a missing Sugupuu.xml brings is answered and its title
        /// added to boxes.
        /// </summary>
        public static IsikuAndmed Open(List<string> boxes = null)
        {
            IsikuAndmed form = null;
            var titles = Answering("OK", () =>
            {
                form = new IsikuAndmed();
                form.Show();
                Application.DoEvents();
            });
            boxes?.AddRange(titles);
            return form;
        }

        /// <summary>Copies the name lists from the build output into the current folder.</summary>
        public static void CopyNameLists()
        {
            foreach (string f in new[] { "menNames.txt", "femaleNames.txt" })
                File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, f), f, true);
            ForgetNames();
        }

        /// <summary>Lets Names read its lists again.</summary>
        public static void ForgetNames() => typeof(Names).GetProperty("initialized").SetValue(null, false);

        /// <summary>Calls a private method of the form, where a file dialog stands before it.</summary>
        public static object Call(Form form, string method, params object[] args) =>
            form.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, args);

        /// <summary>Writes a CSV file with the program's header and the culture's list separator.</summary>
        public static string WriteCsv(string fileName, params string[] rows)
        {
            string sep = CultureInfo.CurrentCulture.TextInfo.ListSeparator;
            var lines = new[] { "isik,sugu,sünd,surm,abielu,mobiil,telefon,aadress,e-mail,kood,kontrollaeg,id" }.Concat(rows)
                .Select(l => l.Replace(",", sep));
            File.WriteAllLines(fileName, lines, Encoding.UTF8);
            return Path.GetFullPath(fileName);
        }

        /// <summary>The grid's column values by person name.</summary>
        public static Dictionary<string, string> GridColumn(Form form, string column) =>
            Find<DataGridView>(form, "personGV").Rows.Cast<DataGridViewRow>()
                .ToDictionary(r => (string)r.Cells["NameGV"].Value, r => Convert.ToString(r.Cells[column].FormattedValue));

        public static T Find<T>(Form form, string name) where T : Control => (T)form.Controls.Find(name, true).Single();

        public static void Click(Form form, string name) => Find<Button>(form, name).PerformClick();

        /// <summary>
        /// Runs action and answers each modal box that opens by clicking the button with the
        /// caption answer; returns the captions of the boxes' titles.
        /// </summary>
        public static List<string> Answering(string answer, Action action)
        {
            var titles = new List<string>();
            OnModal(f => Answer(f, answer, titles), action);
            return titles;
        }

        /// <summary>Clicks the box's button with the caption answer and notes its title, if it has one.</summary>
        static bool Answer(Form box, string answer, List<string> titles)
        {
            Button b = box.Controls.OfType<Button>().FirstOrDefault(x => x.Text == answer);
            if (b == null) return false;
            titles.Add(box.Text);
            b.PerformClick();
            return true;
        }

        /// <summary>Runs action while handle is offered each modal form that opens, until it takes it.</summary>
        public static void OnModal(Func<Form, bool> handle, Action action)
        {
            var taken = new HashSet<Form>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f.Modal && !taken.Contains(f)).ToList())
                    if (handle(f)) taken.Add(f);
            };
            timer.Start();
            try { action(); }
            finally { timer.Stop(); timer.Dispose(); }
        }

        /// <summary>
        /// Writes Sugupuu.xml with persons given as "Name|gender|birth" and binds given as triples
        /// (person, relative, type), each written both ways as the bind buttons do; ids run from 1.
        /// </summary>
        public static void WriteTree(string[] persons, params int[] binds)
        {
            var sPuu = new SuguPuuDataSet();
            foreach (string p in persons)
            {
                string[] f = p.Split('|');
                AddPerson(sPuu, f[0], f[1], f.Length > 2 ? f[2] : null);
            }
            int[] mirror = { 0, 2, 1, 3, 4, 6, 5 };
            for (int i = 0; i < binds.Length; i += 3)
            {
                sPuu.Relatives.Rows.Add(binds[i], binds[i + 1], binds[i + 2]);
                sPuu.Relatives.Rows.Add(binds[i + 1], binds[i], mirror[binds[i + 2]]);
            }
            sPuu.WriteXml("Sugupuu.xml", XmlWriteMode.WriteSchema);
        }

        /// <summary>Selects the rows of these persons in the grid, the first one current, as clicks do.</summary>
        public static void Select(Form form, params string[] names)
        {
            var gv = Find<DataGridView>(form, "personGV");
            var rows = gv.Rows.Cast<DataGridViewRow>().Where(r => names.Contains((string)r.Cells["NameGV"].Value)).ToList();
            gv.CurrentCell = rows.First(r => (string)r.Cells["NameGV"].Value == names[0]).Cells["NameGV"];
            gv.ClearSelection();
            rows.ForEach(r => r.Selected = true);
        }

        /// <summary>Clicks the grid's column header, as the mouse does.</summary>
        public static void SortBy(Form form, int column)
        {
            var gv = Find<DataGridView>(form, "personGV");
            var args = new DataGridViewCellMouseEventArgs(column, -1, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
            typeof(DataGridView).GetMethod("OnColumnHeaderMouseClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(gv, new object[] { args });
        }

        public static List<string> GridNames(Form form) =>
            Find<DataGridView>(form, "personGV").Rows.Cast<DataGridViewRow>().Select(r => (string)r.Cells["NameGV"].Value).ToList();

        public static int Id(Form form, string name) =>
            ((IsikuAndmed)form).suguPuuDataSet.Person.Single(r => r.Name == name).PersonId;

        static IEnumerable<Control> All(Control c) => c.Controls.Cast<Control>().SelectMany(x => new[] { x }.Concat(All(x)));

        /// <summary>
        /// Clicks the button, chooses path and file type (1 XML, 2 CSV) in the file dialog that
        /// opens, and answers the other boxes with the caption answer; returns their titles.
        /// </summary>
        public static List<string> ThroughFileDialog(Form form, string button, string path, int type, string answer = "OK")
        {
            var titles = new List<string>();
            OnModal(f =>
            {
                var combos = All(f).OfType<ComboBox>().Where(c => c.GetType() == typeof(ComboBox)).ToList();
                var types = combos.FirstOrDefault(c => c.Items.Count > 0 && c.Items[0].ToString().Contains("formaat"));
                if (types != null)
                {
                    types.SelectedIndex = type - 1;
                    combos.Single(c => c != types).Text = path;
                    All(f).OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                    return true;
                }
                return Answer(f, answer, titles);
            }, () => Click(form, button));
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
