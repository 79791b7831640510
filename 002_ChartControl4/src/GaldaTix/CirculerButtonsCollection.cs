/*
 * A list of CircularButton items with no members of its own; constructing it only runs
 * ArabizingHelper.ArabizatingStringHandler.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using Common;


namespace ChartControl4.GaldaTix
{
    public class CirculerButtonsCollection:List<CircularButton>
    {
        public CirculerButtonsCollection()
        {
            ArabizingHelper.ArabizatingStringHandler();
        }
    }
}
