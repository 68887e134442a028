namespace Sugupuu
{
    partial class SeotavaIsikuValik
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.oKBtn = new System.Windows.Forms.Button();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.relPGV = new System.Windows.Forms.DataGridView();
            this.currentPersonL = new System.Windows.Forms.Label();
            this.findNameBtn = new System.Windows.Forms.Button();
            this.findNameTbx = new System.Windows.Forms.TextBox();
            this.findNameL = new System.Windows.Forms.Label();
            this.isikuAndmedBindingSource = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.relPGV)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.isikuAndmedBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // oKBtn
            // 
            this.oKBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.oKBtn.AutoSize = true;
            this.oKBtn.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.oKBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.oKBtn.Location = new System.Drawing.Point(274, 529);
            this.oKBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.oKBtn.Name = "oKBtn";
            this.oKBtn.Size = new System.Drawing.Size(122, 27);
            this.oKBtn.TabIndex = 5;
            this.oKBtn.Text = "Valin sidumiseks";
            this.oKBtn.UseVisualStyleBackColor = true;
            this.oKBtn.Click += new System.EventHandler(this.oKBtn_Click);
            // 
            // cancelBtn
            // 
            this.cancelBtn.Anchor = System.Windows.Forms.AnchorStyles.Bottom;
            this.cancelBtn.AutoSize = true;
            this.cancelBtn.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.cancelBtn.Location = new System.Drawing.Point(406, 529);
            this.cancelBtn.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(135, 27);
            this.cancelBtn.TabIndex = 6;
            this.cancelBtn.Text = "Katkestan valimise";
            this.cancelBtn.UseVisualStyleBackColor = true;
            // 
            // relPGV
            // 
            this.relPGV.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.relPGV.Location = new System.Drawing.Point(12, 37);
            this.relPGV.Name = "relPGV";
            this.relPGV.Size = new System.Drawing.Size(791, 471);
            this.relPGV.TabIndex = 4;
            // 
            // currentPersonL
            // 
            this.currentPersonL.AutoSize = true;
            this.currentPersonL.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.currentPersonL.Location = new System.Drawing.Point(15, 4);
            this.currentPersonL.Name = "currentPersonL";
            this.currentPersonL.Size = new System.Drawing.Size(70, 13);
            this.currentPersonL.TabIndex = 0;
            this.currentPersonL.Text = "Seotav isik";
            // 
            // findNameBtn
            // 
            this.findNameBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findNameBtn.Location = new System.Drawing.Point(467, 4);
            this.findNameBtn.Name = "findNameBtn";
            this.findNameBtn.Size = new System.Drawing.Size(21, 20);
            this.findNameBtn.TabIndex = 3;
            this.findNameBtn.Text = ">";
            this.findNameBtn.UseVisualStyleBackColor = true;
            this.findNameBtn.Click += new System.EventHandler(this.findNameBtn_Click);
            // 
            // findNameTbx
            // 
            this.findNameTbx.Location = new System.Drawing.Point(233, 4);
            this.findNameTbx.Name = "findNameTbx";
            this.findNameTbx.Size = new System.Drawing.Size(223, 20);
            this.findNameTbx.TabIndex = 2;
            // 
            // findNameL
            // 
            this.findNameL.AutoSize = true;
            this.findNameL.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(186)));
            this.findNameL.Location = new System.Drawing.Point(174, 9);
            this.findNameL.Name = "findNameL";
            this.findNameL.Size = new System.Drawing.Size(48, 15);
            this.findNameL.TabIndex = 1;
            this.findNameL.Text = "Otsing";
            // 
            // isikuAndmedBindingSource
            // 
            this.isikuAndmedBindingSource.DataSource = typeof(Sugupuu.IsikuAndmed);
            // 
            // SeotavaIsikuValik
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(815, 571);
            this.Controls.Add(this.findNameBtn);
            this.Controls.Add(this.findNameTbx);
            this.Controls.Add(this.findNameL);
            this.Controls.Add(this.currentPersonL);
            this.Controls.Add(this.relPGV);
            this.Controls.Add(this.oKBtn);
            this.Controls.Add(this.cancelBtn);
            this.Name = "SeotavaIsikuValik";
            this.Text = "SeotavaIsikuValik";
            this.Load += new System.EventHandler(this.SeotavaIsikuValik_Load);
            ((System.ComponentModel.ISupportInitialize)(this.relPGV)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.isikuAndmedBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.Button oKBtn;
        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.DataGridView relPGV;
        private System.Windows.Forms.Label currentPersonL;
        private System.Windows.Forms.BindingSource isikuAndmedBindingSource;
        private System.Windows.Forms.Button findNameBtn;
        private System.Windows.Forms.TextBox findNameTbx;
        private System.Windows.Forms.Label findNameL;
    }
}
