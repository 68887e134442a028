/*
 * Shows the current filter expression next to a list of named filters, both held in static fields
 * that the caller fills before showing the dialog and reads back after it closes. Load copies
 * chFExpr and chFExpressions into the label, the read-only text box and the list. The "->" button
 * names the current filter through the NimiUueleFiltrile dialog, which returns the name through
 * newfilterName. "<-" copies a list entry into chFExpr, and the delete button removes an entry
 * from both the list and the collection.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Sugupuu
{
    public class Filtrid : Form
    {
        /// <summary>
        /// The current filter, or null for none; every handler reads and updates this shared
        /// object, and an empty dName marks it as unnamed.
        /// </summary>
        public static FilterExpression chFExpr = null;
        /// <summary>
        /// Must be set before the form loads, because Load iterates it without a null check.
        /// </summary>
        public static List<FilterExpression> chFExpressions = null;
        /// <summary>
        /// Written by NimiUueleFiltrile's OK handler and read here once ShowDialog returns.
        /// </summary>
        public static string newfilterName = "";

        private Button oKBtn;
        private Button cancelBtn;
        private RichTextBox curFilterExpression;
        private ListBox filtersLbx;
        private Button newFilterBtn;
        private Button chooseFilterBtn;
        private Button delFilterBtn;
        private Label filterNameLabel;
        private Label filtersLabel;
        private System.ComponentModel.IContainer components = null;

        public Filtrid()
        {
            InitializeComponent();
        }

        private void Filtrid_Load(object sender, EventArgs e)
        {
            if (chFExpr == null)
            {
                filterNameLabel.Text = "Filter ";
                curFilterExpression.Text = "";
            }
            else
            {
                filterNameLabel.Text = "Filter " + chFExpr.dName;
                curFilterExpression.Text = chFExpr.dExpression;
            }
            filtersLbx.Items.Clear();
            for (int f = 0; f < chFExpressions.Count; f++)
                filtersLbx.Items.Add(chFExpressions[f].dName);
            // Selecting by name works because newFilterBtn refuses duplicate names, so at most one
            // item matches.
            if (chFExpr != null && chFExpr.dName != "")
                filtersLbx.SelectedItem = chFExpr.dName;
        }

        private void newFilterBtn_Click(object sender, EventArgs e)
        {
            // Only an existing, unnamed current filter can be added; one that already has a name
            // is assumed to be in the list.
            if (chFExpr == null || chFExpr.dName != "") return;
            NimiUueleFiltrile f = new NimiUueleFiltrile();
            DialogResult result = f.ShowDialog(this);
            // The entered name is already in the static newfilterName, so the dialog can be
            // disposed before the result is checked.
            f.Dispose();
            if (result == DialogResult.OK)
            {
                if (chFExpressions.Where(f1 => f1.dName == newfilterName).Any())
                {
                    StringExtensions.ErrorMessage("Sellise nimega filter on olemas");
                    return;
                }
                // The list gets a clone, not the chFExpr object itself, and chFExpr then takes the
                // same name.
                FilterExpression fe = chFExpr.Clone();
                fe.dName = newfilterName;

                chFExpressions.Add(fe);
                chFExpr.dName = newfilterName;
                filterNameLabel.Text = "Filter " + newfilterName;
                filtersLbx.Items.Add(newfilterName);
            }
        }

        private void chooseFilterBtn_Click(object sender, EventArgs e)
        {
            if (filtersLbx.SelectedItem == null) return;
            string fName = filtersLbx.SelectedItem.ToString();
            FilterExpression fe = chFExpressions.Where(f => f.dName == fName).FirstOrDefault();
            if (fe != null)
            {
                // The current filter becomes a clone of the stored entry, not the entry object
                // itself.
                chFExpr = fe.Clone();
                filterNameLabel.Text = "Filter " + fName;
                curFilterExpression.Text = chFExpr.dExpression;
            }
        }

        private void delFilterBtn_Click(object sender, EventArgs e)
        {
            if (filtersLbx.SelectedItem == null) return;
            string fName = filtersLbx.SelectedItem.ToString(); if (fName == "") return;
            FilterExpression fe = chFExpressions.Where(f => f.dName == fName).FirstOrDefault();
            if (fe != null)
            {
                filtersLbx.Items.Remove(filtersLbx.SelectedItem);
                chFExpressions.Remove(fe);
                // Deleting the current filter keeps its expression but clears its name, which
                // makes it addable again through newFilterBtn.
                if (chFExpr != null && fName == chFExpr.dName)
                {
                    chFExpr.dName = "";
                    filterNameLabel.Text = "Filter ";
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// OK and Cancel have no click handlers; their DialogResult closes the dialog, and the
        /// caller reads the static fields.
        /// </summary>
        private void InitializeComponent()
        {
            this.oKBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.curFilterExpression = new System.Windows.Forms.RichTextBox();
            this.filtersLbx = new System.Windows.Forms.ListBox();
            this.newFilterBtn = new System.Windows.Forms.Button();
            this.chooseFilterBtn = new System.Windows.Forms.Button();
            this.delFilterBtn = new System.Windows.Forms.Button();
            this.filterNameLabel = new System.Windows.Forms.Label();
            this.filtersLabel = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // oKBtn
            // 
            this.oKBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.oKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.oKBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.oKBtn.Location = new System.Drawing.Point(208, 217);
            this.oKBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oKBtn.Name = "oKBtn";
            this.oKBtn.Size = new System.Drawing.Size(75, 22);
            this.oKBtn.TabIndex = 7;
            this.oKBtn.Text = "OK";
            this.oKBtn.UseVisualStyleBackColor = true;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.cancelBtn.Location = new System.Drawing.Point(289, 217);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 22);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Katkesta";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // curFilterExpression
            // 
            this.curFilterExpression.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.curFilterExpression.HideSelection = false;
            this.curFilterExpression.Location = new System.Drawing.Point(8, 30);
            this.curFilterExpression.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.curFilterExpression.Name = "curFilterExpression";
            this.curFilterExpression.ReadOnly = true;
            this.curFilterExpression.Size = new System.Drawing.Size(311, 173);
            this.curFilterExpression.TabIndex = 1;
            this.curFilterExpression.Text = "";
            // 
            // filtersLbx
            // 
            this.filtersLbx.FormattingEnabled = true;
            this.filtersLbx.Location = new System.Drawing.Point(428, 30);
            this.filtersLbx.Name = "filtersLbx";
            this.filtersLbx.Size = new System.Drawing.Size(169, 173);
            this.filtersLbx.TabIndex = 4;
            // 
            // newFilterBtn
            // 
            this.newFilterBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.newFilterBtn.Location = new System.Drawing.Point(363, 43);
            this.newFilterBtn.Name = "newFilterBtn";
            this.newFilterBtn.Size = new System.Drawing.Size(31, 23);
            this.newFilterBtn.TabIndex = 2;
            this.newFilterBtn.Text = "->";
            this.newFilterBtn.UseVisualStyleBackColor = true;
            this.newFilterBtn.Click += new System.EventHandler(this.newFilterBtn_Click);
            // 
            // chooseFilterBtn
            // 
            this.chooseFilterBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.chooseFilterBtn.Location = new System.Drawing.Point(363, 104);
            this.chooseFilterBtn.Name = "chooseFilterBtn";
            this.chooseFilterBtn.Size = new System.Drawing.Size(31, 23);
            this.chooseFilterBtn.TabIndex = 5;
            this.chooseFilterBtn.Text = "<-";
            this.chooseFilterBtn.UseVisualStyleBackColor = true;
            this.chooseFilterBtn.Click += new System.EventHandler(this.chooseFilterBtn_Click);
            // 
            // delFilterBtn
            // 
            this.delFilterBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.delFilterBtn.Location = new System.Drawing.Point(329, 165);
            this.delFilterBtn.Name = "delFilterBtn";
            this.delFilterBtn.Size = new System.Drawing.Size(89, 38);
            this.delFilterBtn.TabIndex = 6;
            this.delFilterBtn.Text = "Kustuta\r\nfilter loendist\r\n";
            this.delFilterBtn.UseVisualStyleBackColor = true;
            this.delFilterBtn.Click += new System.EventHandler(this.delFilterBtn_Click);
            // 
            // filterNameLabel
            // 
            this.filterNameLabel.AutoSize = true;
            this.filterNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterNameLabel.Location = new System.Drawing.Point(8, 8);
            this.filterNameLabel.Name = "filterNameLabel";
            this.filterNameLabel.Size = new System.Drawing.Size(40, 15);
            this.filterNameLabel.TabIndex = 0;
            this.filterNameLabel.Text = "Filter";
            // 
            // filtersLabel
            // 
            this.filtersLabel.AutoSize = true;
            this.filtersLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filtersLabel.Location = new System.Drawing.Point(428, 8);
            this.filtersLabel.Name = "filtersLabel";
            this.filtersLabel.Size = new System.Drawing.Size(135, 15);
            this.filtersLabel.TabIndex = 3;
            this.filtersLabel.Text = "Olemasolevad filtrid";
            // 
            // Filtrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(608, 247);
            this.Controls.Add(this.filtersLabel);
            this.Controls.Add(this.filterNameLabel);
            this.Controls.Add(this.delFilterBtn);
            this.Controls.Add(this.chooseFilterBtn);
            this.Controls.Add(this.newFilterBtn);
            this.Controls.Add(this.filtersLbx);
            this.Controls.Add(this.curFilterExpression);
            this.Controls.Add(this.oKBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "Filtrid";
            this.Text = "Filtrid/Vaated";
            this.Load += new System.EventHandler(this.Filtrid_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
