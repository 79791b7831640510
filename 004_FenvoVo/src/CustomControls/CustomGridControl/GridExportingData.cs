using System;
using System.Text;

namespace EvteRio.Windows.iGridLib
{
    public delegate void ExportedCellInfoRequestedEventHandler(iGExportCellDataEventArgs e);

    /// <summary>
    /// What a grid copies or exports: the options of an export and the text made of its cells.
    /// </summary>
    public class GridExportingData
    {
        [Flags]
        public enum ExportGridDataOption
        {
            Copy = 1,
            IncludeHeaders = 2,
            ExportToExcel = 4,
            DataInExtraInfo = 8,
            TOpenBuyAndOpenSellInDynamicTicketIGridExportOption = 16
        }

        /// <summary>
        /// The exported cells by output row and display column.
        /// </summary>
        public class ExportedDataInfo
        {
            private ExportedCellInfo[,] _Cells;

            public ExportedDataInfo(ExportedCellInfo[,] cells)
            {
                _Cells = cells;
            }

            public ExportedCellInfo[,] Cells
            {
                get { return _Cells; }
            }

            /// <summary>
            /// One line per row and a tab between cells, as spreadsheets paste them; ignored
            /// cells (and empty slots) are left out, and a row with no cell left gives no line.
            /// </summary>
            public string ExportDataString()
            {
                StringBuilder text = new StringBuilder();
                for (int row = 0; row < _Cells.GetLength(0); row++)
                {
                    StringBuilder line = new StringBuilder();
                    bool first = true;
                    for (int col = 0; col < _Cells.GetLength(1); col++)
                    {
                        ExportedCellInfo cell = _Cells[row, col];
                        if (cell == null || cell.IsIgnored)
                            continue;
                        if (!first)
                            line.Append('\t');
                        line.Append(cell.Value);
                        first = false;
                    }
                    if (first)
                        continue;
                    text.Append(line).Append("\r\n");
                }
                return text.ToString();
            }
        }
    }

    /// <summary>
    /// The text of one exported cell, and whether it is left out.
    /// </summary>
    public class ExportedCellInfo
    {
        public string Value;
        public bool IsIgnored;
    }

    /// <summary>
    /// Asks the grid's owner for the exported text of one cell; the handler fills in
    /// ExportedCellInfo.
    /// </summary>
    public class iGExportCellDataEventArgs : EventArgs
    {
        private int _RowIndex;
        private int _ColIndex;
        private GridExportingData.ExportGridDataOption _ExportOption;
        private ExportedCellInfo _ExportedCellInfo = new ExportedCellInfo();

        public iGExportCellDataEventArgs(int rowIndex, int colIndex, GridExportingData.ExportGridDataOption exportOption)
        {
            _RowIndex = rowIndex;
            _ColIndex = colIndex;
            _ExportOption = exportOption;
        }

        public int RowIndex
        {
            get { return _RowIndex; }
        }

        public int ColIndex
        {
            get { return _ColIndex; }
        }

        public GridExportingData.ExportGridDataOption ExportOption
        {
            get { return _ExportOption; }
        }

        public ExportedCellInfo ExportedCellInfo
        {
            get { return _ExportedCellInfo; }
            set { _ExportedCellInfo = value; }
        }
    }
}
