/*
 * Modal dialog that edits observing settings and a table of places. mDisplay stores the caller's
 * DsParam and object-type table. SetControls then binds the place grid and both combos and builds
 * a checkable type list, LoadConfig fills the controls from cParameters, and ShowDialog runs. OK
 * commits grid edits, saves pending place changes through mSave, writes the controls back with
 * SaveConfig and sets _Modif, which mDisplay returns. Cancel rejects pending changes, and closing
 * by other means with unsaved edits asks whether to save, discard or stay open. SetControls must
 * run before LoadConfig, which looks up items in the bound combos.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace BrareLor
{
    public class FObservatoire : Form
    {
        private Button btnOk;

        private Button btnAnnuler;

        private DataGridView grdLieu;

        private TabControl tabControl1;

        private TabPage tabPage2;

        private TabPage tabPage3;

        private CheckBox chkNomConstellation;

        private Label label7;

        private ComboBox cboOrientation;

        private Label label6;

        private ComboBox cboLieu;

        private CheckBox chkObjetPhoto;

        private Label label5;

        private NumericUpDown numAngleVision;

        /// <summary>
        /// Dataset given to mDisplay. Its Lieu table backs both the grid and the place combo, and
        /// its Orientation table backs the orientation combo. It stays null until mDisplay runs.
        /// </summary>
        private DsParam _DsLieu = null;

        /// <summary>
        /// Set only after a save, either OK or Yes at the closing prompt. mDisplay returns it, and
        /// FormClosing skips its prompt once it is true.
        /// </summary>
        private bool _Modif = false;

        /// <summary>
        /// Rows that supply the object-type list. Each row's IdTypeObjet becomes its item's Tag as
        /// text.
        /// </summary>
        private DsPlanetarium.TypeObjetDataTable _DtTypeObjet = null;

        private System.ComponentModel.IContainer components = null;

        private TabPage tabPage1;

        private ListView lstTypeObjet;

        public FObservatoire()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because it walks the created controls and replaces
            // the Text of any control whose Tag holds a number.
            cT.TranslateForm(this);
        }

        /// <summary>
        /// Runs on every close, including the Close calls of both buttons. After OK, _Modif is
        /// already true, and after Cancel the changes are already rejected, so HasChanges is false.
        /// Only a close by other means with pending edits shows the prompt.
        /// </summary>
        private void FObservatoire_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_Modif)
            {
                // Commits the cell being edited so its value reaches the table before HasChanges
                // is checked.
                grdLieu.EndEdit();
                if (_DsLieu.HasChanges())
                {
                    DialogResult r = MessageBox.Show(cT.Trans(1540, "Voulez-vous enregistrer les changements ?"), cVersion._ProductName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
                    if (r == DialogResult.Yes)
                    {
                        _DsLieu.mSave();

                        SaveConfig();

                        _Modif = true;
                    }
                    else
                        if (r == DialogResult.No)
                    {
                        // Discards the edits made in the place table; the settings on the first
                        // tab are not written in this branch.
                        _DsLieu.RejectChanges();
                    }
                    else
                            if (r == DialogResult.Cancel)
                    {
                        // Keeps the form open with its pending edits intact.
                        e.Cancel = true;
                    }
                }
            }
        }

        /// <summary>
        /// Shows the grid's conversion or validation error, e.g. text typed into a numeric column,
        /// in a message box with the product name as title.
        /// </summary>
        private void DataGridView_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            MessageBox.Show(e.Exception.Message, cVersion._ProductName, MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }

        private void btnOk_Click(object sender, System.EventArgs e)
        {
            grdLieu.EndEdit();

            if (_DsLieu.HasChanges())
                _DsLieu.mSave();

            // Settings are saved whether or not the place table changed.
            SaveConfig();

            // Marks the save before Close so FormClosing does not prompt again.
            _Modif = true;
            Close();
        }

        private void btnAnnuler_Click(object sender, System.EventArgs e)
        {
            // Undoes grid edits; the settings controls are simply not saved.
            _DsLieu.RejectChanges();
            Close();
        }

        /// <summary>
        /// Called once per mDisplay, before LoadConfig. Columns are added explicitly because
        /// AutoGenerateColumns is false.
        /// </summary>
        private void SetControls()
        {
            grdLieu.AllowUserToAddRows = true;
            grdLieu.AllowUserToDeleteRows = true;
            grdLieu.AllowUserToOrderColumns = false;
            grdLieu.AllowUserToResizeColumns = true;
            grdLieu.AllowUserToResizeRows = false;
            grdLieu.RowHeadersVisible = true;
            grdLieu.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grdLieu.MultiSelect = false;
            grdLieu.ReadOnly = false;

            grdLieu.AutoGenerateColumns = false;
            grdLieu.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            // Giving the row headers the header height as width makes the top-left corner cell
            // square.
            grdLieu.RowHeadersWidth = grdLieu.ColumnHeadersHeight;

            grdLieu.Columns.Add(cCommun.mCreerColonne("Ville", cT.Trans(1520, "Ville"), 104, DataGridViewContentAlignment.MiddleLeft));
            grdLieu.Columns.Add(cCommun.mCreerColonne("Longitude", cT.Trans(2780, "Long."), 50, DataGridViewContentAlignment.MiddleCenter, "0.0"));
            grdLieu.Columns.Add(cCommun.mCreerColonne("Latitude", cT.Trans(2790, "Lat."), 50, DataGridViewContentAlignment.MiddleCenter, "0.0"));
            grdLieu.Columns.Add(cCommun.mCreerColonne("Zone", cT.Trans(2800, "Zone"), 50, DataGridViewContentAlignment.MiddleCenter, "0.0"));
            grdLieu.DataSource = _DsLieu.Lieu;
            // Sorting the default view by Ville orders both the grid and the place combo, since
            // both bind to this table.
            _DsLieu.Lieu.DefaultView.Sort = "Ville";

            // The combo shares the grid's table, so places added in the grid appear in the list.
            // LoadConfig and SaveConfig match places by their Ville text.
            cboLieu.ValueMember = "Ville";
            cboLieu.DisplayMember = "Ville";
            cboLieu.DataSource = _DsLieu.Lieu;


            // Items keep the type id as a string in Tag, and LoadConfig and SaveConfig parse it
            // back to an int.
            lstTypeObjet.CheckBoxes = true;
            lstTypeObjet.View = View.List;
            lstTypeObjet.Items.Clear();
            ListViewItem item;


            foreach (DataRow row in _DtTypeObjet)
            {
                item = new ListViewItem();
                item.Text = row["LibTypeObjet"].ToString();
                item.Tag = row["IdTypeObjet"].ToString();
                lstTypeObjet.Items.Add(item);
            }


            cboOrientation.DisplayMember = "Orientation";
            // Shows the orientation label but uses AngleDeg as value, which is what gets saved and
            // looked up again.
            cboOrientation.ValueMember = "AngleDeg";
            cboOrientation.DataSource = _DsLieu.Orientation;
        }

        /// <summary>
        /// Copies saved settings into the controls, with defaults for missing keys: orientation
        /// 180, vision angle 360, and both check boxes on.
        /// </summary>
        private void LoadConfig()
        {
           
            String ville= cParameters.mGetParameter("VilleObservation", "").ToString();
            Int32 nIndex = cboLieu.FindStringExact(ville);
            // If the saved place is missing or was never set, the first place is used; with no place
            // at all, none is selected.
            if (nIndex == -1 && cboLieu.Items.Count > 0) nIndex = 0;
            cboLieu.SelectedIndex = nIndex;


            // The saved angle is mapped to its Orientation row, and the combo is selected by that
            // row's label text; e.g. a saved 180 selects the label of the row whose AngleDeg is
            // 180.
            Int32 nOrientation = Convert.ToInt32(cParameters.mGetParameter("OrientationDeg", 180));
            DsParam.OrientationRow orientation = _DsLieu.Orientation.FindByAngleDeg(nOrientation);
            cboOrientation.SelectedIndex = cboOrientation.FindStringExact(orientation.Orientation);
           

            // The control only accepts 10 to 360, as set in InitializeComponent.
            numAngleVision.Value = Convert.ToInt32(cParameters.mGetParameter("AngleVisionDeg", 360));


            chkNomConstellation.Checked = cParameters.mGetParameter("NomConstellation", true);
            chkObjetPhoto.Checked = cParameters.mGetParameter("PhotoObjet", true);


            List<int> types = cParameters.mGetParameterList("ListTypeObjet", new List<int>());
            // An empty saved list is treated as all types, so every id from the type table is
            // checked.
            if (types.Count == 0)
            {
                foreach (DataRow row in _DtTypeObjet)
                {
                    types.Add((int)row["IdTypeObjet"]);
                }
            }
            // Items whose Tag parses to an id in the list are checked; the rest stay unchecked as
            // created.
            foreach (ListViewItem item in lstTypeObjet.Items)
                if (types.Contains(int.Parse(item.Tag.ToString())))
                    item.Checked = true;

        }

        /// <summary>
        /// Writes the controls back under the same keys LoadConfig reads; called from OK and from
        /// Yes at the closing prompt.
        /// </summary>
        private void SaveConfig()
        {
            // The place is stored by its displayed text, which is the Ville value because
            // DisplayMember is Ville.
            String ville = cboLieu.Text;
            cParameters.mSetParameter("VilleObservation", ville);


            // The selected item is a DataRowView over the Orientation table, and its row gives the
            // angle to store rather than the label.
            DataRowView row = (DataRowView)cboOrientation.SelectedItem;
            DsParam.OrientationRow rowOrientation = (DsParam.OrientationRow)row.Row;
            cParameters.mSetParameter("OrientationDeg", rowOrientation.AngleDeg);


            cParameters.mSetParameter("AngleVisionDeg", numAngleVision.Value);

           
            cParameters.mSetParameter("NomConstellation", chkNomConstellation.Checked);
            cParameters.mSetParameter("PhotoObjet", chkObjetPhoto.Checked);

            // With no type checked, the first item is checked before the list is read, so the
            // saved list keeps at least one id.
            if (lstTypeObjet.CheckedItems.Count == 0)
                lstTypeObjet.Items[0].Checked = true;

            List<int> types = new List<int>();
            foreach (ListViewItem item in lstTypeObjet.CheckedItems)
                types.Add(int.Parse(item.Tag.ToString()));
            
            cParameters.mSetParameterList("ListTypeObjet", types);

        }

        /// <summary>
        /// Returns false without showing anything when either argument is null. Otherwise it shows
        /// the dialog modally and returns true only if a save happened.
        /// </summary>
        public Boolean mDisplay(DsParam dsParam, DsPlanetarium.TypeObjetDataTable dtTypeObjet)
        {
            if (dsParam == null || dtTypeObjet == null )
                return false;

            // Cleared before showing so the result reflects this display only.
            _Modif = false;
            _DtTypeObjet = dtTypeObjet;
            _DsLieu = dsParam;

            SetControls();

            LoadConfig();

            ShowDialog();

            return _Modif;
        }

        /// <summary>
        /// Sizes the grid columns to their content once the form is visible and the data is bound.
        /// </summary>
        private void FObservatoire_Shown(object sender, EventArgs e)
        {
            grdLieu.AutoResizeColumns();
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
        /// btnOk is the AcceptButton and btnAnnuler the CancelButton, so Enter and Escape trigger
        /// their click handlers.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FObservatoire));
            btnOk = new Button();
            btnAnnuler = new Button();
            grdLieu = new DataGridView();
            tabControl1 = new TabControl();
            tabPage2 = new TabPage();
            chkObjetPhoto = new CheckBox();
            label5 = new Label();
            numAngleVision = new NumericUpDown();
            label6 = new Label();
            cboLieu = new ComboBox();
            cboOrientation = new ComboBox();
            label7 = new Label();
            chkNomConstellation = new CheckBox();
            tabPage3 = new TabPage();
            tabPage1 = new TabPage();
            lstTypeObjet = new ListView();
            ((System.ComponentModel.ISupportInitialize)grdLieu).BeginInit();
            tabControl1.SuspendLayout();
            tabPage2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)numAngleVision).BeginInit();
            tabPage3.SuspendLayout();
            tabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOk
            // 
            btnOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnOk.Location = new System.Drawing.Point(275, 340);
            btnOk.Margin = new Padding(4);
            btnOk.Name = "btnOk";
            btnOk.Size = new System.Drawing.Size(109, 31);
            btnOk.TabIndex = 1;
            btnOk.Tag = "1850";
            btnOk.Text = "&Ok";
            btnOk.UseVisualStyleBackColor = true;
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            // 
            // btnAnnuler
            // 
            btnAnnuler.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            btnAnnuler.DialogResult = DialogResult.Cancel;
            btnAnnuler.Location = new System.Drawing.Point(392, 340);
            btnAnnuler.Margin = new Padding(4);
            btnAnnuler.Name = "btnAnnuler";
            btnAnnuler.Size = new System.Drawing.Size(109, 31);
            btnAnnuler.TabIndex = 2;
            btnAnnuler.Tag = "1860";
            btnAnnuler.Text = "&Annuler";
            btnAnnuler.UseVisualStyleBackColor = true;
            this.btnAnnuler.Click += new System.EventHandler(this.btnAnnuler_Click);
            // 
            // grdLieu
            // 
            grdLieu.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.EnableResizing;
            grdLieu.Dock = DockStyle.Fill;
            grdLieu.Location = new System.Drawing.Point(4, 4);
            grdLieu.Margin = new Padding(4);
            grdLieu.Name = "grdLieu";
            grdLieu.RowTemplate.Height = 24;
            grdLieu.Size = new System.Drawing.Size(517, 307);
            grdLieu.TabIndex = 6;
            grdLieu.DataError += new DataGridViewDataErrorEventHandler(this.DataGridView_DataError);
            // 
            // tabControl1
            // 
            tabControl1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            tabControl1.Controls.Add(tabPage2);
            tabControl1.Controls.Add(tabPage3);
            tabControl1.Controls.Add(tabPage1);
            tabControl1.Location = new System.Drawing.Point(16, 15);
            tabControl1.Margin = new Padding(4);
            tabControl1.Name = "tabControl1";
            tabControl1.SelectedIndex = 0;
            tabControl1.Size = new System.Drawing.Size(486, 317);
            tabControl1.SizeMode = TabSizeMode.Fixed;
            tabControl1.TabIndex = 0;
            // 
            // tabPage2
            // 
            tabPage2.Controls.Add(chkObjetPhoto);
            tabPage2.Controls.Add(label5);
            tabPage2.Controls.Add(numAngleVision);
            tabPage2.Controls.Add(label6);
            tabPage2.Controls.Add(cboLieu);
            tabPage2.Controls.Add(cboOrientation);
            tabPage2.Controls.Add(label7);
            tabPage2.Controls.Add(chkNomConstellation);
            tabPage2.Location = new System.Drawing.Point(4, 25);
            tabPage2.Margin = new Padding(4);
            tabPage2.Name = "tabPage2";
            tabPage2.Padding = new Padding(4);
            tabPage2.Size = new System.Drawing.Size(478, 288);
            tabPage2.TabIndex = 1;
            tabPage2.Tag = "1680";
            tabPage2.Text = "Observatoire";
            tabPage2.UseVisualStyleBackColor = true;
            // 
            // chkObjetPhoto
            // 
            chkObjetPhoto.AutoSize = true;
            chkObjetPhoto.Location = new System.Drawing.Point(39, 176);
            chkObjetPhoto.Margin = new Padding(4);
            chkObjetPhoto.Name = "chkObjetPhoto";
            chkObjetPhoto.Size = new System.Drawing.Size(145, 21);
            chkObjetPhoto.TabIndex = 7;
            chkObjetPhoto.Tag = "2760";
            chkObjetPhoto.Text = "Objets avec photo";
            chkObjetPhoto.UseVisualStyleBackColor = true;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label5.Location = new System.Drawing.Point(35, 101);
            label5.Margin = new Padding(4, 0, 4, 0);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(132, 17);
            label5.TabIndex = 50;
            label5.Tag = "2740";
            label5.Text = "Angle de vision (°) :";
            // 
            // numAngleVision
            // 
            numAngleVision.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            numAngleVision.Location = new System.Drawing.Point(209, 98);
            numAngleVision.Margin = new Padding(4);
            numAngleVision.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            numAngleVision.Minimum = new decimal(new int[] {
            10,
            0,
            0,
            0});
            numAngleVision.Name = "numAngleVision";
            numAngleVision.Size = new System.Drawing.Size(196, 23);
            numAngleVision.TabIndex = 2;
            numAngleVision.TextAlign = HorizontalAlignment.Right;
            numAngleVision.Value = new decimal(new int[] {
            360,
            0,
            0,
            0});
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.BackColor = System.Drawing.Color.Transparent;
            label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label6.Location = new System.Drawing.Point(35, 36);
            label6.Margin = new Padding(4, 0, 4, 0);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(124, 17);
            label6.TabIndex = 46;
            label6.Tag = "1600";
            label6.Text = "Lieu d\'observation";
            // 
            // cboLieu
            // 
            cboLieu.DropDownStyle = ComboBoxStyle.DropDownList;
            cboLieu.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            cboLieu.FormattingEnabled = true;
            cboLieu.Location = new System.Drawing.Point(209, 32);
            cboLieu.Margin = new Padding(4);
            cboLieu.MaxDropDownItems = 15;
            cboLieu.Name = "cboLieu";
            cboLieu.Size = new System.Drawing.Size(195, 25);
            cboLieu.TabIndex = 0;
            // 
            // cboOrientation
            // 
            cboOrientation.DropDownStyle = ComboBoxStyle.DropDownList;
            cboOrientation.FormattingEnabled = true;
            cboOrientation.Location = new System.Drawing.Point(209, 65);
            cboOrientation.Margin = new Padding(4);
            cboOrientation.Name = "cboOrientation";
            cboOrientation.Size = new System.Drawing.Size(195, 24);
            cboOrientation.TabIndex = 1;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
            label7.Location = new System.Drawing.Point(35, 69);
            label7.Margin = new Padding(4, 0, 4, 0);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(78, 17);
            label7.TabIndex = 41;
            label7.Tag = "2730";
            label7.Text = "Orientation";
            // 
            // chkNomConstellation
            // 
            chkNomConstellation.AutoSize = true;
            chkNomConstellation.Checked = true;
            chkNomConstellation.CheckState = CheckState.Checked;
            chkNomConstellation.Location = new System.Drawing.Point(39, 148);
            chkNomConstellation.Margin = new Padding(4);
            chkNomConstellation.Name = "chkNomConstellation";
            chkNomConstellation.Size = new System.Drawing.Size(176, 21);
            chkNomConstellation.TabIndex = 6;
            chkNomConstellation.Tag = "2750";
            chkNomConstellation.Text = "Nom des constellations";
            chkNomConstellation.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            tabPage3.Controls.Add(grdLieu);
            tabPage3.Location = new System.Drawing.Point(4, 25);
            tabPage3.Margin = new Padding(4);
            tabPage3.Name = "tabPage3";
            tabPage3.Padding = new Padding(4);
            tabPage3.Size = new System.Drawing.Size(478, 288);
            tabPage3.TabIndex = 2;
            tabPage3.Tag = "2770";
            tabPage3.Text = "Lieux";
            tabPage3.UseVisualStyleBackColor = true;
            // 
            // tabPage1
            // 
            tabPage1.Controls.Add(lstTypeObjet);
            tabPage1.Location = new System.Drawing.Point(4, 25);
            tabPage1.Margin = new Padding(4);
            tabPage1.Name = "tabPage1";
            tabPage1.Padding = new Padding(4);
            tabPage1.Size = new System.Drawing.Size(478, 288);
            tabPage1.TabIndex = 3;
            tabPage1.Tag = "1010";
            tabPage1.Text = "Type d\'objet";
            tabPage1.UseVisualStyleBackColor = true;
            // 
            // lstTypeObjet
            // 
            lstTypeObjet.Dock = DockStyle.Fill;
            lstTypeObjet.Location = new System.Drawing.Point(4, 4);
            lstTypeObjet.Margin = new Padding(4);
            lstTypeObjet.Name = "lstTypeObjet";
            lstTypeObjet.Size = new System.Drawing.Size(517, 307);
            lstTypeObjet.TabIndex = 0;
            lstTypeObjet.UseCompatibleStateImageBehavior = false;
            // 
            // FObservatoire
            // 
            this.AcceptButton = btnOk;
            this.AutoScaleDimensions = new SizeF(8F, 16F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.CancelButton = btnAnnuler;
            this.ClientSize = new System.Drawing.Size(515, 381);
            this.Controls.Add(tabControl1);
            this.Controls.Add(btnAnnuler);
            this.Controls.Add(btnOk);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new Padding(4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FObservatoire";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Tag = "1680";
            this.Text = "Observatoire";
            this.FormClosing += new FormClosingEventHandler(this.FObservatoire_FormClosing);
            this.Shown += new EventHandler(FObservatoire_Shown);
            ((System.ComponentModel.ISupportInitialize)grdLieu).EndInit();
            tabControl1.ResumeLayout(false);
            tabPage2.ResumeLayout(false);
            tabPage2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)numAngleVision).EndInit();
            tabPage3.ResumeLayout(false);
            tabPage1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
