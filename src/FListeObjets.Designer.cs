namespace BrareLor
{
    partial class FListeObjets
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FListeObjets));
            this.splitContainerListeHor = new System.Windows.Forms.SplitContainer();
            this.grdObjet = new System.Windows.Forms.DataGridView();
            this.myGraphiqueObjet = new BrareLor.MyGraphiqueObjet();
            this.splitContainerListeHor.Panel1.SuspendLayout();
            this.splitContainerListeHor.Panel2.SuspendLayout();
            this.splitContainerListeHor.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grdObjet)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainerListeHor
            // 
            this.splitContainerListeHor.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerListeHor.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainerListeHor.Location = new System.Drawing.Point(0, 0);
            this.splitContainerListeHor.Margin = new System.Windows.Forms.Padding(4);
            this.splitContainerListeHor.Name = "splitContainerListeHor";
            this.splitContainerListeHor.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerListeHor.Panel1
            // 
            this.splitContainerListeHor.Panel1.Controls.Add(this.grdObjet);
            // 
            // splitContainerListeHor.Panel2
            // 
            this.splitContainerListeHor.Panel2.Controls.Add(this.myGraphiqueObjet);
            this.splitContainerListeHor.Size = new System.Drawing.Size(1280, 741);
            this.splitContainerListeHor.SplitterDistance = 481;
            this.splitContainerListeHor.SplitterWidth = 7;
            this.splitContainerListeHor.TabIndex = 89;
            // 
            // grdObjet
            // 
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdObjet.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.grdObjet.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.grdObjet.DefaultCellStyle = dataGridViewCellStyle2;
            this.grdObjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grdObjet.Location = new System.Drawing.Point(0, 0);
            this.grdObjet.Margin = new System.Windows.Forms.Padding(4);
            this.grdObjet.Name = "grdObjet";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.grdObjet.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.grdObjet.RowTemplate.Height = 24;
            this.grdObjet.Size = new System.Drawing.Size(1280, 481);
            this.grdObjet.TabIndex = 1;
            this.grdObjet.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.grdObjet_CellContentClick);
            // 
            // myGraphiqueObjet
            // 
            this.myGraphiqueObjet.Dock = System.Windows.Forms.DockStyle.Fill;
            this.myGraphiqueObjet.Location = new System.Drawing.Point(0, 0);
            this.myGraphiqueObjet.Margin = new System.Windows.Forms.Padding(5);
            this.myGraphiqueObjet.Name = "myGraphiqueObjet";
            this.myGraphiqueObjet.Size = new System.Drawing.Size(1280, 253);
            this.myGraphiqueObjet.TabIndex = 1;
            // 
            // FListeObjets
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1280, 741);
            this.Controls.Add(this.splitContainerListeHor);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(4);
            this.MinimizeBox = false;
            this.Name = "FListeObjets";
            this.Tag = "2530";
            this.Text = "Ephémérides";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FListeObjets_FormClosing);
            this.Shown += new System.EventHandler(this.FListeObjets_Shown);
            this.splitContainerListeHor.Panel1.ResumeLayout(false);
            this.splitContainerListeHor.Panel2.ResumeLayout(false);
            this.splitContainerListeHor.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.grdObjet)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainerListeHor;
        private System.Windows.Forms.DataGridView grdObjet;
        private MyGraphiqueObjet myGraphiqueObjet;
    }
}
