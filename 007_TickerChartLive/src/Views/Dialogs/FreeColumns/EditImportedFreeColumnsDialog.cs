/*
 * A modal dialog that lists imported column names as children of one root node in a tree, each row
 * with edit and delete icons. The tree is built on Load from the list passed to the constructor.
 * The dialog never changes that list: edits and deletions are reported through ColumnNameUpdate
 * and ColumnDeleted, with the row's current position among the root's children, and the subscriber
 * applies them. Edit opens EditFreeColumnNameDialog for the row. Done only closes the dialog,
 * because every change has already been reported as it happened.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using FenvoVo.CustomControls;
using FenvoVo.CustomControls.TreeView;
using TickerChartLive.Services.TextTranslation;

namespace TickerChartLive.Views.Dialogs.FreeColumns
{
  public class EditImportedFreeColumnsDialog : CustomDialogBox
  {
    /// <summary>
    /// The index is the row's position among the root's remaining children at the moment of the
    /// event, not its place in the original list.
    /// </summary>
    public delegate void ColumnDeletedEventHandler(int columnIndex);

    public delegate void ColumnNameUpdatedEventHandler(int columnIndex, string newName);

    private CustomGroupBox grpFrmEditImportedFreeColumns;

    private CustomTreeView m_TreeView;

    private FenvoVo.CustomControls.CustomButton.CustomButton btnFrmEditImportedFreeColumnsOK;

    private List<string> columnsNames;

    private IContainer components;

    //Events

    public event ColumnDeletedEventHandler ColumnDeleted;

    public event ColumnNameUpdatedEventHandler ColumnNameUpdate;

    public EditImportedFreeColumnsDialog(List<string> columnNames)
    {
      InitializeComponent();
      InitDesigner();
      // Only the reference is kept, and it is read later when Load builds the tree.
      columnsNames = columnNames;
      IsResizable = false;
      ShowMaxButton = false;
      ShowMinButton = false;
      SetControlsText();
      UpdateLayout();
      Load += frm_EditImportedFreeColumns_Load;
    }

    private void InitDesigner()
    {
      grpFrmEditImportedFreeColumns = new FenvoVo.CustomControls.CustomGroupBox();
      m_TreeView = new CustomTreeView();
      btnFrmEditImportedFreeColumnsOK = new FenvoVo.CustomControls.CustomButton.CustomButton();
      this.SuspendLayout();

      grpFrmEditImportedFreeColumns.BackColor = Color.Transparent;
      grpFrmEditImportedFreeColumns.FlatStyle = FlatStyle.Flat;
      grpFrmEditImportedFreeColumns.Location = new Point(10, 40);
      // This depends on InitializeComponent having already set the client size, because the group
      // box is sized from the form's current Width and Height.
      grpFrmEditImportedFreeColumns.Size = new Size(this.Width - 20, this.Height - 94);
      m_TreeView.Font = ObtaRia.Main.CurrentTheme.NormalFont.NonResizableFont;
      m_TreeView.ExpandOnClick = false;
      m_TreeView.CanUserExpand = false;
      m_TreeView.BackColor = Color.Transparent;
      m_TreeView.Location = new Point(0, 0);
      m_TreeView.Dock = DockStyle.Fill;
      // The tree gets its own direction here because UpdateLayout moves only the form's top-level
      // controls, not the tree inside the group box.
      m_TreeView.RightToLeft = !GlobalFlags.IsArabic ? RightToLeft.No : RightToLeft.Yes;
      btnFrmEditImportedFreeColumnsOK.Size = new Size(75, 22);
      btnFrmEditImportedFreeColumnsOK.Location = new Point(this.Width - btnFrmEditImportedFreeColumnsOK.Width - 10, Bottom - btnFrmEditImportedFreeColumnsOK.Height - 13);
      btnFrmEditImportedFreeColumnsOK.NonResizableFont = true;
      btnFrmEditImportedFreeColumnsOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
      btnFrmEditImportedFreeColumnsOK.Click += BtnOk_Click;

      grpFrmEditImportedFreeColumns.Controls.Add(m_TreeView);
      this.Controls.Add(grpFrmEditImportedFreeColumns);
      this.Controls.Add(btnFrmEditImportedFreeColumnsOK);
      this.ResumeLayout(false);
    }

    private void SetControlsText()
    {
      TitleText = TcTextTranslation.ArabizingFormText("Edit Imported Free Columns", 26);
      btnFrmEditImportedFreeColumnsOK.Text = TcTextTranslation.ArabizingFormText("Done", 6);
    }

    private void UpdateLayout()
    {
      if (!GlobalFlags.IsArabic)
      {
        return;
      }

      RightToLeft = RightToLeft.Yes;
      foreach (Control control in Controls)
      {
        // The group box at X=10 with width Width-20 maps to Width-10-(Width-20) = 10, so it stays
        // put. The button at Width-bw-10 moves to X=10.
        control.Location = new Point(Width - control.Location.X - control.Width, control.Location.Y);
      }
    }

    private void LoadFreeColumns()
    {
      try
      {
        // The try/finally makes sure the loading indicator is hidden and the tree repainted even
        // if building the nodes throws.
        m_TreeView.ShowLoading();

        // Clearing first keeps the tree from collecting duplicate roots if this runs more than
        // once.
        m_TreeView.Nodes.Clear();

        CustomTreeNode mainNode = new CustomTreeNode();

        mainNode.Text = TcTextTranslation.ArabizingFormText("Imported Columns List", 25);

        mainNode.Hoverable = true;
        mainNode.CanUserCollaps = false;
        mainNode.IsExpanded = true;

        int counter = 0;

        foreach (string str in columnsNames)
        {
          CustomTreeNode curNode = new CustomTreeNode();

          curNode.Text = str;
          curNode.Hoverable = true;
          curNode.CanUserCollaps = false;

          CustomTreeNodeControl btnEditClumn = new CustomTreeNodeControl();
          btnEditClumn.Image = ObtaRia.Main.CurrentTheme.EditImage;
          // Each icon carries its row node in Tag, so the shared click handlers can find which row
          // was clicked.
          btnEditClumn.Tag = curNode;
          btnEditClumn.Click += BtnEditColumnName_Click;

          CustomTreeNodeControl btnDeleteColumn = new CustomTreeNodeControl();
          btnDeleteColumn.Image = ObtaRia.Main.CurrentTheme.DeleteImage;
          btnDeleteColumn.Tag = curNode;
          btnDeleteColumn.Click += BtnDeleteColumn_Click;

          curNode.Controls.Add(btnEditClumn);
          curNode.Controls.Add(btnDeleteColumn);

          mainNode.ChildNodes.Add(curNode);

          counter++;
        }

        m_TreeView.Nodes.Add(mainNode);
      }
      finally
      {
        m_TreeView.HideLoading();
        m_TreeView.Refresh();
      }
    }

    private void BtnEditColumnName_Click(object sender, MouseEventArgs e)
    {
      CustomTreeNode node = (CustomTreeNode)((CustomTreeNodeControl)sender).Tag;

      // Nodes[0] is the single root. For rows A, B, C, editing B gives index 1.
      int columnIndex = m_TreeView.Nodes[0].ChildNodes.IndexOf(node);

      EditFreeColumnNameDialog frm = new EditFreeColumnNameDialog(node.Text);

      // If the name dialog is cancelled, nothing is raised and the row keeps its text.
      if (frm.ShowDialog(this) == DialogResult.OK)
      {
        string newName = frm.FreeColumnNewName;

        if (ColumnNameUpdate != null)
        {
          // Subscribers get the event before the row text changes, with the index worked out
          // before the dialog opened.
          ColumnNameUpdate(columnIndex, newName);
        }

        node.Text = newName;
      }
    }

    private void BtnDeleteColumn_Click(object sender, MouseEventArgs e)
    {
      CustomTreeNode node = (CustomTreeNode)((CustomTreeNodeControl)sender).Tag;

      // Deleting removes the row, so later rows shift down. For A, B, C, deleting A raises 0, and
      // deleting C afterwards raises 1, not 2. Subscribers must apply deletions in the order they
      // arrive.
      int columnIndex = m_TreeView.Nodes[0].ChildNodes.IndexOf(node);

      if (ColumnDeleted != null)
      {
        ColumnDeleted(columnIndex);
      }

      m_TreeView.Nodes[0].ChildNodes.Remove(node);
    }

    private void BtnOk_Click(object sender, EventArgs e)
    {
      // No undo is needed here, because every edit and deletion has already been raised as it
      // happened.
      DialogResult = DialogResult.OK;
    }

    private void frm_EditImportedFreeColumns_Load(object sender, EventArgs e)
    {
      LoadFreeColumns();
    }

    protected override void Dispose(bool disposing)
    {
      if ((disposing) && (components != null)) components.Dispose();
        base.Dispose(disposing);
    }

        private void InitializeComponent()
    {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(350, 400);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowIcon = false;
    }
  }
}
