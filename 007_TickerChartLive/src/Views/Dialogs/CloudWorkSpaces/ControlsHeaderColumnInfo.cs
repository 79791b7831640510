/*
 * Lists six column keys for the cloud workspace grids: five for the CloudWorkSpaceGrid and one,
 * SharedBy, for the CloudSharedWorkSpaceGrid. Each value is the constant's name split into words
 * at underscores and capitals.
 */
namespace TickerChartLive.Views.Dialogs.CloudWorkSpaces
{
    /// <summary>
    /// The keys of the cloud workspaces grid's columns.
    /// </summary>
    public static class ControlsHeaderColumnInfo
    {
        public const string ColumnName_CloudSharedWorkSpaceGrid_SharedBy = "Column Name Cloud Shared Work Space Grid Shared By";
        public const string ColumnName_CloudWorkSpaceGrid_AccessType = "Column Name Cloud Work Space Grid Access Type";
        public const string ColumnName_CloudWorkSpaceGrid_Description = "Column Name Cloud Work Space Grid Description";
        public const string ColumnName_CloudWorkSpaceGrid_Downloads = "Column Name Cloud Work Space Grid Downloads";
        public const string ColumnName_CloudWorkSpaceGrid_LastUpdated = "Column Name Cloud Work Space Grid Last Updated";
        public const string ColumnName_CloudWorkSpaceGrid_Title = "Column Name Cloud Work Space Grid Title";
    }
}
