/*
 * Asks for a new filter name. Clicking OK copies the text into Filtrid.newfilterName before the
 * button's DialogResult closes the dialog, and Filtrid reads it after ShowDialog.
 */
using System;
using System.Windows.Forms;

namespace Sugupuu
{
    public class NimiUueleFiltrile : Form
    {
        private Button oKBtn;
        private Button cancelBtn;
        private Label filterNameLabel;
        private TextBox newFilterName;
        private System.ComponentModel.IContainer components = null;

        public NimiUueleFiltrile()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Any text, even empty, is copied; Filtrid checks for duplicate names.
        /// </summary>
        private void oKBtn_Click(object sender, EventArgs e)
        {
            Filtrid.newfilterName = newFilterName.Text;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.oKBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.filterNameLabel = new System.Windows.Forms.Label();
            this.newFilterName = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // oKBtn
            // 
            this.oKBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.oKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.oKBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.oKBtn.Location = new System.Drawing.Point(125, 52);
            this.oKBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oKBtn.Name = "oKBtn";
            this.oKBtn.Size = new System.Drawing.Size(75, 22);
            this.oKBtn.TabIndex = 7;
            this.oKBtn.Text = "OK";
            this.oKBtn.UseVisualStyleBackColor = true;
            this.oKBtn.Click += new System.EventHandler(this.oKBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.cancelBtn.Location = new System.Drawing.Point(206, 52);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 22);
            this.cancelBtn.TabIndex = 8;
            this.cancelBtn.Text = "Katkesta";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // filterNameLabel
            // 
            this.filterNameLabel.AutoSize = true;
            this.filterNameLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.filterNameLabel.Location = new System.Drawing.Point(10, 20);
            this.filterNameLabel.Name = "filterNameLabel";
            this.filterNameLabel.Size = new System.Drawing.Size(184, 15);
            this.filterNameLabel.TabIndex = 9;
            this.filterNameLabel.Text = "Sisestage lisatava filtri nimi";
            // 
            // newFilterName
            // 
            this.newFilterName.Location = new System.Drawing.Point(202, 19);
            this.newFilterName.Name = "newFilterName";
            this.newFilterName.Size = new System.Drawing.Size(193, 20);
            this.newFilterName.TabIndex = 10;
            // 
            // NimiUueleFiltrile
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(406, 86);
            this.Controls.Add(this.newFilterName);
            this.Controls.Add(this.filterNameLabel);
            this.Controls.Add(this.oKBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "NimiUueleFiltrile";
            this.Text = "Uue filtri nimi";
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
