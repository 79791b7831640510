using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Common;
using Common.Market;
using ObtaRia;
using FenvoVo.CustomControls.ChartDrawingProperty;

namespace FenvoVo.CustomControls.AutoCompleteTextBox
{
    public class AvailableCompaniesContiner : UserControl
    {
        public delegate void CompanySelectedEventHandler(CompanyRowInfo company);

        private IContainer components;

        public event CompanySelectedEventHandler CompanySelected;

        private CompanyDrawableControl selectedItem2;

        public CompanyDrawableControl SelectedItem
        {
            get { return selectedItem2; }
            set
            {
                selectedItem2 = value;
                ResetSelectedState();
                selectedItem2.IsSelected = true;
                selectedItem2.Invalidate();
            }
        }

        private SearchableCompanyInfo firstItem;
        public SearchableCompanyInfo FirstItem
        {
            get { return firstItem; }
            set { firstItem = value; }
        }

        public AvailableCompaniesContiner()
        {
            //
            // Load Colors
            //
            this.BackColor = Color.Transparent;

            InitializeComponent();
            InitDesginer();

        }

        private CustomPanel panel2;
        private void InitDesginer()
        {
            panel2 = new FenvoVo.CustomControls.ChartDrawingProperty.CustomPanel();

            this.SuspendLayout();

            panel2.BackColor = Color.Transparent;
            panel2.Dock = DockStyle.Fill;
            this.Controls.Add(panel2);

            this.ResumeLayout(false);
            this.PerformLayout();
        }

        public void FillCompanies(List<SearchableCompanyInfo> availableCompanies)
        {
            DrawingUtils.beginUpdate(panel2);
            try
            {
                // remove old items
                Control[] oldItems = new Control[panel2.Controls.Count];
                panel2.Controls.CopyTo(oldItems, 0);
                foreach (var item in oldItems)
                {
                    ((Control)item).Dispose();
                }
                panel2.Controls.Clear();

                bool needDisableDrawOriginalFirst = false;
                if (availableCompanies.Count > 9)
                {
                    needDisableDrawOriginalFirst = true;
                }

                List<CompanyDrawableControl> companies = new List<CompanyDrawableControl>();
                for (int curCompany = 0; curCompany < availableCompanies.Count; curCompany++)
                {
                    CompanyDrawableControl currentCompanyControl = CreateCompanyControl(availableCompanies[curCompany], needDisableDrawOriginalFirst, curCompany);
                    currentCompanyControl.Tag = availableCompanies[curCompany];
                    companies.Add(currentCompanyControl);
                }
                panel2.Controls.AddRange(companies.ToArray());
            }
            finally
            {
                DrawingUtils.endUpdate(panel2);
            }
        }

        private CompanyDrawableControl CreateCompanyControl(SearchableCompanyInfo companyInfo, bool needToPreserveVScollbarWidth, int index)
        {
            int XOffset = 5;
            int formWidth = Width - XOffset * 2;
            if (needToPreserveVScollbarWidth)
            {
                formWidth -= panel2.VerticalScroll.Width;
            }

            CompanyDrawableControl currentCompanyControl = new CompanyDrawableControl(companyInfo);
            currentCompanyControl.Size = new Size(formWidth, 35);
            currentCompanyControl.Location = new Point(XOffset, index * currentCompanyControl.Height);
            currentCompanyControl.CompanySelected += CompanyControl_CompanySelected;
            return currentCompanyControl;
        }

        private void ResetSelectedState()
        {
            foreach (CompanyDrawableControl curCompanyControl in panel2.Controls)
            {
                if (curCompanyControl.IsSelected)
                {
                    curCompanyControl.IsSelected = false;
                    curCompanyControl.Invalidate();
                }
            }
        }

        public void SelectPreviousCompany()
        {
            if (panel2.Controls.Count == 0)
            {
                return;
            }
            // if we don't have a selected values then we should return the value zero as the first
            int index = 1;
            if (SelectedItem != null)
            {
                index = panel2.Controls.IndexOf(SelectedItem);
            }

            int curIndex = index - 1;
            if (curIndex < 0)
            {
                return;
            }

            SelectedItem = (CompanyDrawableControl)panel2.Controls[curIndex];
            EnsureSelectedVisible();
        }

        public void SelectNextCompany()
        {
            if (panel2.Controls.Count == 0)
            {
                return;
            }
            // if we don't have a selected values then we should return the value zero as the first
            int index = -1;
            if (SelectedItem != null)
            {
                index = panel2.Controls.IndexOf(SelectedItem);
            }

            int curIndex = index + 1;
            if (curIndex >= panel2.Controls.Count)
            {
                return;
            }

            SelectedItem = (CompanyDrawableControl)panel2.Controls[curIndex];
            EnsureSelectedVisible();
        }

        private void EnsureSelectedVisible()
        {
            if (SelectedItem.Location.Y < 0)
            {
                int newValue = SelectedItem.Top + panel2.VerticalScroll.Value;
                panel2.VerticalScroll.Value = newValue;
            }
            else if (panel2.Height < SelectedItem.Location.Y + SelectedItem.Height)
            {
                int newValue = SelectedItem.Top + SelectedItem.Height - panel2.Height + panel2.VerticalScroll.Value;
                panel2.VerticalScroll.Value = newValue;
            }
        }

        private void CompanyControl_CompanySelected(CompanyRowInfo company)
        {
            if (CompanySelected != null)
            {
                CompanySelected(company);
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(800, 300);
        }
    }
}
