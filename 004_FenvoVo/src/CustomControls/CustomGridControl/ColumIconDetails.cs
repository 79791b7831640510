/*
 * Holds a grid icon type with a priority and an active flag. An inactive entry reports
 * int.MaxValue as its priority, so it compares as the largest possible value.
 */
namespace FenvoVo.CustomControls.CustomGridControl
{
    public class ColumIconDetails
    {
        private GridIconType icon;
        private int priority;
        private bool isActive;

        public GridIconType Icon
        {
            get
            {
                return icon;
            }
            private set
            {
                icon = value;
            }
        }

        public int Priority
        {
            get
            {
                // The stored priority is kept while inactive, so setting Active back to true
                // restores it.
                if (!Active)
                {
                    return int.MaxValue;
                }

                return priority;
            }

            set
            {
                priority = value;
            }
        }

        public bool Active
        {
            get
            {
                return isActive;
            }

            set
            {
                isActive = value;
            }
        }

        public ColumIconDetails(GridIconType icon, int priority)
        {
            Icon = icon;
            Priority = priority;

            // New entries start active, so Priority returns the given value at once.
            Active = true;
        }
    }
}
