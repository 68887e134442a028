// Stand-in for the MessageBoxManager library, which no package registry serves: while registered,
// the OK and Cancel buttons of the message box that opens carry the captions set in OK and Cancel.
// It looks for the box when the application goes idle, so it serves Mono's managed message box.
using System;
using System.Windows.Forms;

namespace MessageManager
{
    public static class MessageBoxManager
    {
        public static string OK = "OK";
        public static string Cancel = "Cancel";

        public static void Register()
        {
            Application.Idle -= relabel;
            Application.Idle += relabel;
        }

        public static void Unregister()
        {
            Application.Idle -= relabel;
        }

        private static void relabel(object sender, EventArgs e)
        {
            foreach (Form form in Application.OpenForms)
            {
                if (!form.Modal) continue;
                foreach (Control c in form.Controls)
                {
                    Button b = c as Button;
                    if (b == null) continue;
                    if (b.DialogResult == DialogResult.OK || b.Text == "OK") b.Text = OK;
                    else if (b.DialogResult == DialogResult.Cancel || b.Text == "Cancel") b.Text = Cancel;
                }
            }
        }
    }
}
