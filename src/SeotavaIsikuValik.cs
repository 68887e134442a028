/*
 * Shows a selection dialog listing every person in IsikuAndmed.pAllBindPersons with their relation
 * to IsikuAndmed.curPId, as filled in by sPuu. On load, the dialog computes the relations, binds
 * the grid and selects the row of IsikuAndmed.relatedPId. The search button moves the selection to
 * the next name match. OK copies the selected person's id into the static resultPId. sPuu must be
 * assigned before the form is shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Sugupuu
{
    public partial class SeotavaIsikuValik : Form
    {
        /// <summary>
        /// Static, so the value outlives the dialog. It is written only when OK is clicked with a
        /// current row; on Cancel it keeps its earlier value.
        /// </summary>
        public static int resultPId;
        public int relatedCurPId;

        public static SuguPuuDataSet sPuu = null;

        public SeotavaIsikuValik()
        {
            InitializeComponent();
        }


        private void SeotavaIsikuValik_Load(object sender, EventArgs e)
        {
            // Blanks relations left over from an earlier call, so that only freshly computed ones
            // remain.
            foreach (Person p in IsikuAndmed.pAllBindPersons)
                p.rootRelation = "";

            sPuu.fillRootRelations(
                IsikuAndmed.curPId,
                IsikuAndmed.pAllBindPersons,
                PersonLExtensions.pIdIndex(IsikuAndmed.pAllBindPersons));

            foreach (Person p in IsikuAndmed.pAllBindPersons)
                if (p.rootRelation == null || p.rootRelation.Trim() == "")
                    p.rootRelation = "Pole sugulane";


            // Column indexes follow the anonymous type's property order: 0 name, 1 birth, 2
            // relation, 3 id. The code below, goToPId and oKBtn_Click all depend on index 3
            // holding the id.
            relPGV.DataSource = (from p in IsikuAndmed.pAllBindPersons
                                 select new
                                 {
                                     Nimi = p.name,
                                     Sünd = p.birth,
                                     Sugulus = p.rootRelation,
                                     id = p.pId
                                 })
                                  .ToList();

            relPGV.Columns[0].Name = "NameGV";
            relPGV.Columns[3].Name = "personIdGV";

            relPGV.Columns[0].HeaderCell.Value = "Nimi";
            relPGV.Columns[0].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            relPGV.Columns[1].HeaderCell.Value = "Sünd";
            relPGV.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;

            relPGV.Columns[2].AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
            relPGV.Columns[2].HeaderCell.Value = "Sugulus seotavaga";

            relPGV.Columns[3].Visible = false;


            Person currentPerson = sPuu.getPersonFromPId(IsikuAndmed.curPId, false);

            currentPersonL.Text = currentPersonL.Text + "\n" + currentPerson.name;
            
            relatedCurPId = IsikuAndmed.relatedPId;

            goToPId(relatedCurPId);
        }


        private void oKBtn_Click(object sender, EventArgs e)
        {
            if (relPGV.CurrentRow != null)
            {
                resultPId = (int)relPGV.CurrentRow.Cells[3].Value;
            }
        }

        /// <summary>
        /// Scans the rows one by one. If no id matches, the selection is simply left cleared.
        /// </summary>
        private void goToPId(int pId, int pIdColumn=3)
        {
            relPGV.ClearSelection();

            int rowIx = -1;

            var rowQuery =
            from DataGridViewRow row in relPGV.Rows
            where (int)row.Cells[pIdColumn].Value == pId
            select row;

            DataGridViewRow findRow = rowQuery.FirstOrDefault();

            if (findRow != null)
            {
                rowIx = findRow.Index;
                if (rowIx >= relPGV.Rows.Count)
                    return;
                relPGV.CurrentCell = relPGV.Rows[rowIx].Cells[0];
                relPGV.Rows[rowIx].Selected = true;
            }
        }

        private void findNameBtn_Click(object sender, EventArgs e)
        {
            List<int> idCollection = TextFinder.findPIdsFromGridView(
                findNameTbx.Text,
                TextFinder.TextFindModes.Matching,
                TextFinder.TextFindFields.Name,
                relPGV);

            if (idCollection == null || idCollection.Count == 0) return;

            // Cycles through the matches. With ids [5, 9, 12] and current id 9, index 1 becomes 2,
            // giving 12. From 12, it wraps to 5. An id not in the list starts at 5.
            int foundIndex = idCollection.IndexOf(relatedCurPId);

            if (foundIndex == -1 || foundIndex == idCollection.Count - 1)
                foundIndex = 0;
            else
                foundIndex++;

            relatedCurPId = idCollection[foundIndex];
            goToPId(relatedCurPId);
        }
 
    }
}
