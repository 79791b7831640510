namespace TickerChartLive.Views.Dialogs.AddingObjectWays
{
    using Common;
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using FenvoVo.CustomControls;
    using FenvoVo.CustomControls.CustomButton;

    /// <summary>
    /// This Dialog will appear to allow the User to choose either adding a new object or adding it from a file
    /// </summary>
    public class ChooseAddingWayDialog : CustomDialogBox
    {
        #region Fields

        private string headline;
        private string btnAddNewObjectText;
        private string btnAddNewObjectFromFile;
        private CustomLabel lblheadlabel;
        private CustomButton btnAddObjectFromFile;
        private CustomButton btnAddNewObject;
        private IContainer components;

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ChooseAddingWayDialog"/> class.
        /// </summary>
        /// <param name="title">The title.</param>
        /// <param name="headline">The headline.</param>
        /// <param name="btnAddNewObjectText">Text of the Button used to Add New Object</param>
        /// <param name="btnAddNewObjectFromFile">The BTN add new object from file.</param>
        public ChooseAddingWayDialog(string title, string headline, string btnAddNewObjectText, string btnAddNewObjectFromFile)
        {
            #region TickerChart_Auto_Obfuscation

            TickerChart_Auto_Obfuscation_Code.Black_TickerChart_Auto_Obfuscation();

            #endregion

            TitleText = title;
            this.headline = headline;
            this.btnAddNewObjectText = btnAddNewObjectText;
            this.btnAddNewObjectFromFile = btnAddNewObjectFromFile;

            //-Initialize Designer
            InitializeComponent();

            // Runs after InitializeComponent so that Width and Height already reflect the 500 by
            // 149 client size the layout below is computed from.
            InitDesigner();

            //Update Layout
            UpdateLayout();
        }

        #endregion

        private void InitDesigner()
        {
            lblheadlabel = new CustomLabel();
            btnAddObjectFromFile = new CustomButton();
            btnAddNewObject = new CustomButton();
            //lblheadlabel
            lblheadlabel.BackColor = Color.Transparent;
            lblheadlabel.Location = new Point(16, 47);
            lblheadlabel.AutoSize = true;
            // Equal maximum and minimum sizes pin the auto-sized label to the dialog width less 22
            // and height less 100, so long headlines wrap instead of widening the form.
            lblheadlabel.MaximumSize = new Size(this.Width - 22, this.Height - 100);
            lblheadlabel.MinimumSize = new Size(this.Width - 22, this.Height - 100);

            lblheadlabel.Text = headline;
            lblheadlabel.NonResizableFont = true;
            //lblheadlabel

            //btnAddNewObject
            btnAddNewObject.Text = btnAddNewObjectText;
            btnAddNewObject.AutoSize = true;
            // Both buttons share this fixed size; with a 500-wide client area each is 200 by 25.
            btnAddNewObject.MaximumSize = new Size(((this.Width / 2) - 50), 25);
            btnAddNewObject.MinimumSize = new Size(((this.Width / 2) - 50), 25);
            // Places the new-object button just right of the centre line and near the bottom edge,
            // so it must be sized before its Height is read here.
            btnAddNewObject.Location = new Point((this.Width) / 2 + 5, this.Bottom - btnAddNewObject.Height - 13);
            btnAddNewObject.NonResizableFont = true;
            btnAddNewObject.Click += new EventHandler(BtnAddNewObject_Click);
            //btnAddNewObject

            //btnAddObjectFromFile
            btnAddObjectFromFile.Text = btnAddNewObjectFromFile;
            btnAddObjectFromFile.AutoSize = true;
            btnAddObjectFromFile.MaximumSize = new Size(((this.Width / 2) - 50), 25);
            btnAddObjectFromFile.MinimumSize = new Size(((this.Width / 2) - 50), 25);
            // Depends on btnAddNewObject already being positioned, since the file button is placed
            // 10 pixels to its left on the same row.
            btnAddObjectFromFile.Location = new Point(btnAddNewObject.Left - btnAddObjectFromFile.Width - 10, btnAddNewObject.Top);
            btnAddObjectFromFile.NonResizableFont = true;
            btnAddObjectFromFile.Click += new EventHandler(BtnAddObjectFromFile_Click);

            Controls.Add(lblheadlabel);
            Controls.Add(btnAddObjectFromFile);
            Controls.Add(btnAddNewObject);


            ResumeLayout(false);
        }

        #region "Properties"

        /// <summary>
        /// Property to Access Selected Adding Way from Outside
        /// </summary>
        public AddingObjectWay SelectedAddingWay
        {
            get { return addingObjectWay; }
            set { addingObjectWay = value; }
        }

        private AddingObjectWay addingObjectWay;
        #endregion

        #region "Methods"

        #region "Update Layout"

        /// <summary>
        /// Update the layout for all components by calling the method updating Controls Location
        /// </summary>
        private void UpdateLayout()
        {
          // Mirroring only applies to the Arabic layout; other languages keep the left-to-right
          // positions set in InitDesigner.
          if (!GlobalFlags.IsArabic) return;

          RightToLeft = RightToLeft.Yes;

          // Reflects each control horizontally; for example, a control at X 16 and 200 wide in a
          // 500-wide form moves to X 284.
          foreach (Control control in Controls)
            control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);

        }

        #endregion

        #region ChooseWayForAddingControl
        /// <summary>
        /// Buttons Add New Object on Click ( Change the Selected Adding Way to New and Dialog Result To OK )
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BtnAddNewObject_Click(object sender, EventArgs e)
        {
            // Setting DialogResult on a modal form closes it, so the caller reads
            // SelectedAddingWay only after OK.
            SelectedAddingWay = AddingObjectWay.New;
            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// Button Add Object From File on Click ( Change the Selected Adding Way to File and Dialog Result To OK )
        /// </summary>
        /// <param name="sender">sender</param>
        /// <param name="e">e</param>
        private void BtnAddObjectFromFile_Click(object sender, EventArgs e)
        {
            SelectedAddingWay = AddingObjectWay.File;
            DialogResult = DialogResult.OK;
        }
        #endregion
        #endregion

        #region "CodeSpit DesignerHelper"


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
            components = new Container();
            AutoScaleMode = AutoScaleMode.None;
            IsResizable = false;
            ShowMaxButton = false;
            ShowMinButton = false;
            ClientSize = new Size(500, 149);
        }
        #endregion
    }
}
