namespace BrareLor
{
    partial class FListeOculaire
    {
        /// <summary>
        /// Variable nécessaire au concepteur.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Nettoyage des ressources utilisées.
        /// </summary>
        /// <param name="disposing">true si les ressources managées doivent être supprimées ; sinon, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Code généré par le Concepteur Windows Form

        private void InitializeComponent()
        {
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FListeOculaire));
            this.cboTelescope = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cboBarlow = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.grdCalculOculaire = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.grdCalculOculaire)).BeginInit();
            this.SuspendLayout();
            // 
            // cboTelescope
            // 
            this.cboTelescope.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTelescope.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboTelescope.FormattingEnabled = true;
            this.cboTelescope.Location = new System.Drawing.Point(120, 12);
            this.cboTelescope.Margin = new System.Windows.Forms.Padding(4);
            this.cboTelescope.MaxDropDownItems = 15;
            this.cboTelescope.Name = "cboTelescope";
            this.cboTelescope.Size = new System.Drawing.Size(225, 25);
            this.cboTelescope.TabIndex = 5;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(16, 16);
            this.label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(74, 17);
            this.label1.TabIndex = 6;
            this.label1.Tag = "1140";
            this.label1.Text = "Télescope";
            // 
            // cboBarlow
            // 
            this.cboBarlow.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBarlow.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboBarlow.FormattingEnabled = true;
            this.cboBarlow.Location = new System.Drawing.Point(469, 12);
            this.cboBarlow.Margin = new System.Windows.Forms.Padding(4);
            this.cboBarlow.MaxDropDownItems = 15;
            this.cboBarlow.Name = "cboBarlow";
            this.cboBarlow.Size = new System.Drawing.Size(225, 25);
            this.cboBarlow.TabIndex = 7;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(381, 16);
            this.label2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(50, 17);
            this.label2.TabIndex = 8;
            this.label2.Tag = "1150";
            this.label2.Text = "Barlow";
            // 
            // grdCalculOculaire
            // 
            this.grdCalculOculaire.AllowUserToAddRows = false;
            this.grdCalculOculaire.AllowUserToDeleteRows = false;
            this.grdCalculOculaire.AllowUserToOrderColumns = true;
            this.grdCalculOculaire.AllowUserToResizeRows = false;
            this.grdCalculOculaire.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.grdCalculOculaire.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.None;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdCalculOculaire.DefaultCellStyle = dataGridViewCellStyle1;
            this.grdCalculOculaire.Location = new System.Drawing.Point(16, 53);
            this.grdCalculOculaire.Margin = new System.Windows.Forms.Padding(4);
            this.grdCalculOculaire.MultiSelect = false;
            this.grdCalculOculaire.Name = "grdCalculOculaire";
            this.grdCalculOculaire.ReadOnly = true;
            this.grdCalculOculaire.RowHeadersVisible = false;
            this.grdCalculOculaire.RowTemplate.Height = 24;
            this.grdCalculOculaire.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.grdCalculOculaire.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.grdCalculOculaire.Size = new System.Drawing.Size(740, 378);
            this.grdCalculOculaire.TabIndex = 9;
            // 
            // FListeOculaire
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(772, 446);
            this.Controls.Add(this.grdCalculOculaire);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.cboBarlow);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.cboTelescope);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "FListeOculaire";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Tag = "3230";
            this.Text = "Liste des oculaires";
            this.Shown += new System.EventHandler(this.FListeOculaire_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.grdCalculOculaire)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ComboBox cboTelescope;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cboBarlow;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView grdCalculOculaire;
    }
}
