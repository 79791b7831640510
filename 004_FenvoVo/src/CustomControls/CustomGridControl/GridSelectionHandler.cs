/*
 * Switches a CustomGrid between row selection and cell selection based on its mouse events. A left
 * press on a cell records the cursor and restores RowMode to UserRowMode. If the cursor moves
 * while the button is still held, RowMode is turned off so a drag selects cells. Release restores
 * UserRowMode, and a header press forces row mode.
 */
using System.Drawing;
using System.Windows.Forms;
using Common;
using EvteRio.Windows.iGridLib;

namespace FenvoVo.CustomControls.CustomGridControl
{
    public class GridSelectionHandler
    {
        private CustomGrid customGrid;
        /// <summary>
        /// Set only by a left press on a cell. Cleared on mouse up or when a selection ends, and it
        /// gates the switch to cell mode on move.
        /// </summary>
        private bool cellMouseDown;
        private Point mousePointer;

        public GridSelectionHandler(CustomGrid customGrid)
        {
            mousePointer = Point.Empty;
            this.customGrid = customGrid;
            this.customGrid.CellBeforeMouseDown += CustomGridOnCellBeforeMouseDown;
            this.customGrid.CellBeforeMouseUp += CustomGridOnCellBeforeMouseUp;
            this.customGrid.CellBeforeMouseMove += CustomGridOnCellBeforeMouseMove;
            this.customGrid.SelectionStartChange += CustomGridOnSelectionStartChange;
            this.customGrid.SelectionEndChange += CustomGridOnSelectionEndChange;
            this.customGrid.RowHdrMouseDown += CustomGridOnRowHdrMouseDown;
        }

        private void CustomGridOnRowHdrMouseDown(object sender, iGRowHdrMouseDownEventArgs e)
        {
            // Row mode is forced here whatever UserRowMode is. The next cell press or release
            // resets it.
            customGrid.RowMode = true;
        }

        private void CustomGridOnSelectionEndChange(object sender, iGSelectionStartEndChangeEventArgs e)
        {
            cellMouseDown = false;
        }

        private void CustomGridOnSelectionStartChange(object sender, iGSelectionStartEndChangeEventArgs e)
        {
            // to select text in the target cell
            // NOTE: this actions is done internally in iGrid on mouse up,
            // but anyway I added it here to exclude the problem from certain side
            customGrid.PerformAction(iGActions.SelectText);
            // to hide the text editor because on Arabic version the editor text properties were incorrect
            customGrid.PerformAction(iGActions.ExitEditMode);

            // Cancel row and cell selection
            if (customGrid.CurCell != null)
            {
                // Deselects the current cell and row so they are not left selected as the new
                // selection range begins.
                customGrid.CurCell.Selected = false;
            }

            if (customGrid.CurRow != null)
            {
                customGrid.CurRow.Selected = false;
            }
        }

        private void CustomGridOnCellBeforeMouseMove(object sender, MouseButtons mouseButton)
        {
            // Compares against the press position, so a click without movement keeps the user's
            // row mode.
            if (cellMouseDown && mousePointer != Control.MousePosition)
            {
                customGrid.RowMode = false;
            }
        }

        private void CustomGridOnCellBeforeMouseUp(object sender, MouseButtons mouseButton)
        {
            // Leaves edit mode on release only when the user has not chosen row mode.
            if (!customGrid.UserRowMode)
            {
                customGrid.PerformAction(iGActions.ExitEditMode);
            }

            cellMouseDown = false;

            if (customGrid.RowMode != customGrid.UserRowMode)
            {
                customGrid.RowMode = customGrid.UserRowMode;
            }
        }

        private void CustomGridOnCellBeforeMouseDown(object sender, MouseButtons mouseButton)
        {
            // Only the left button starts drag tracking; other buttons leave the state unchanged.
            if (mouseButton == MouseButtons.Left)
            {
                cellMouseDown = true;
                mousePointer = Control.MousePosition;

                if (customGrid.RowMode != customGrid.UserRowMode)
                {
                    customGrid.RowMode = customGrid.UserRowMode;
                }
            }
        }
    }
}
