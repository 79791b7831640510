namespace TickerChartLive.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // The program's own resource class of 007, whose designer file the first commit lacks: the
    // strings that its callers read, from the resource set TickerChartLive.Properties.Resources.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                return global::My.Resources.Resources.ResourceManager;
            }
        }
        
        internal static string Button_Canel {
            get {
                return ResourceManager.GetString("Button_Canel", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CYVIVELSecurityAccountStatusActiveValue {
            get {
                return ResourceManager.GetString("CYVIVELSecurityAccountStatusActiveValue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CYVIVELSecurityAccountStatusBlockedValue {
            get {
                return ResourceManager.GetString("CYVIVELSecurityAccountStatusBlockedValue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CYVIVELSecurityAccountStatusClosedValue {
            get {
                return ResourceManager.GetString("CYVIVELSecurityAccountStatusClosedValue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CYVIVELSecurityAccountStatusDeprecatedValue {
            get {
                return ResourceManager.GetString("CYVIVELSecurityAccountStatusDeprecatedValue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CYVIVELSecurityAccountStatusSuspendedValue {
            get {
                return ResourceManager.GetString("CYVIVELSecurityAccountStatusSuspendedValue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Cancel {
            get {
                return ResourceManager.GetString("Cancel", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string CloudWorkSpace_SendEmail {
            get {
                return ResourceManager.GetString("CloudWorkSpace_SendEmail", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Cloud_WorkSpace_Contact_Us {
            get {
                return ResourceManager.GetString("Cloud_WorkSpace_Contact_Us", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ConfirmCloseWorkspace {
            get {
                return ResourceManager.GetString("ConfirmCloseWorkspace", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ConfirmClosingWorkSpaceQuestion {
            get {
                return ResourceManager.GetString("ConfirmClosingWorkSpaceQuestion", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Dialog_Title_Choose_Account_Type {
            get {
                return ResourceManager.GetString("Dialog_Title_Choose_Account_Type", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_DownloadFlatFilesDialog_DownloadingFlatFilesMarket {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_DownloadFlatFilesDialog_DownloadingFlatFilesMarket", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_DownloadFlatFilesDialog_Preparing {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_DownloadFlatFilesDialog_Preparing", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_DownloadFlatFiles_ErrorOccured_ErrorOccured {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_DownloadFlatFiles_ErrorOccured_ErrorOccured", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_ExtractFlatFiles_Extracting {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_ExtractFlatFiles_Extracting", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_ExtractFlatFiles_Inserting_market_history_data_to_database {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_ExtractFlatFiles_Inserting_market_history_data_to_database", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_HandleFinishing_Download_Completed {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_HandleFinishing_Download_Completed", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_SetControlsText_Close {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_SetControlsText_Close", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_SetControlsText_Downloading {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_SetControlsText_Downloading", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string DownloadFlatFilesDialog_SetControlsText_Hide {
            get {
                return ResourceManager.GetString("DownloadFlatFilesDialog_SetControlsText_Hide", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ErrorLoadingMarketTablesPleaseCheckInternetConnection {
            get {
                return ResourceManager.GetString("ErrorLoadingMarketTablesPleaseCheckInternetConnection", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ErrorOccuredInAuthorizedSessionLoader {
            get {
                return ResourceManager.GetString("ErrorOccuredInAuthorizedSessionLoader", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string FlatFilesMaintenanceDialog_SetControlsText_Close {
            get {
                return ResourceManager.GetString("FlatFilesMaintenanceDialog_SetControlsText_Close", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string FlatFilesMaintenanceDialog_SetControlsText_Data_Maintenance {
            get {
                return ResourceManager.GetString("FlatFilesMaintenanceDialog_SetControlsText_Data_Maintenance", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string FlatFilesMaintenanceDialog_SetControlsText_Local_Application_Data {
            get {
                return ResourceManager.GetString("FlatFilesMaintenanceDialog_SetControlsText_Local_Application_Data", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string FlatFilesMaintenanceDialog_SetControlsText_There_is_New_Market__Data_Available_for_ {
            get {
                return ResourceManager.GetString("FlatFilesMaintenanceDialog_SetControlsText_There_is_New_Market__Data_Available_for_", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string FlatFilesMaintenanceDialog_SetControlsText_TickerChart_Server_Market_Data {
            get {
                return ResourceManager.GetString("FlatFilesMaintenanceDialog_SetControlsText_TickerChart_Server_Market_Data", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string IndicatorAlertName_Price {
            get {
                return ResourceManager.GetString("IndicatorAlertName_Price", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string IndicatorAlertName_Value {
            get {
                return ResourceManager.GetString("IndicatorAlertName_Value", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string IndicatorAlerts_IndicatorAlertName {
            get {
                return ResourceManager.GetString("IndicatorAlerts_IndicatorAlertName", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string LoadingUserInformation {
            get {
                return ResourceManager.GetString("LoadingUserInformation", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string LoginInProgress {
            get {
                return ResourceManager.GetString("LoginInProgress", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string LostConnectionErrorMessage {
            get {
                return ResourceManager.GetString("LostConnectionErrorMessage", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Message_Menu_Filter_Import {
            get {
                return ResourceManager.GetString("Message_Menu_Filter_Import", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Msg_ImportInitializing_2B {
            get {
                return ResourceManager.GetString("Msg_ImportInitializing_2B", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Msg_ImportSuccess_2B {
            get {
                return ResourceManager.GetString("Msg_ImportSuccess_2B", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string Notice {
            get {
                return ResourceManager.GetString("Notice", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ObjectTree {
            get {
                return ResourceManager.GetString("ObjectTree", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string PlanScreen {
            get {
                return ResourceManager.GetString("PlanScreen", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string SECURITY_CODE_TO_SYMBOL_CHAR {
            get {
                return ResourceManager.GetString("SECURITY_CODE_TO_SYMBOL_CHAR", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string TS_Select_Account_Dialog_Account_Type {
            get {
                return ResourceManager.GetString("TS_Select_Account_Dialog_Account_Type", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string TS_Select_Account_Dialog_Label_Info {
            get {
                return ResourceManager.GetString("TS_Select_Account_Dialog_Label_Info", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string TWS_Login_Please_Wait {
            get {
                return ResourceManager.GetString("TWS_Login_Please_Wait", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string _filters__pbd64_p {
            get {
                return ResourceManager.GetString("_filters__pbd64_p", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string acceptOrder {
            get {
                return ResourceManager.GetString("acceptOrder", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string acceptSell {
            get {
                return ResourceManager.GetString("acceptSell", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string authentication_completed_title {
            get {
                return ResourceManager.GetString("authentication_completed_title", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string authentication_succeeded {
            get {
                return ResourceManager.GetString("authentication_succeeded", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Cancel {
            get {
                return ResourceManager.GetString("ft_Cancel", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Cannot_change_password_try_again {
            get {
                return ResourceManager.GetString("ft_Cannot_change_password_try_again", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Change_Password {
            get {
                return ResourceManager.GetString("ft_Change_Password", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Change_password_notice {
            get {
                return ResourceManager.GetString("ft_Change_password_notice", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Continue {
            get {
                return ResourceManager.GetString("ft_Continue", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Didnt_recieve_verification_code {
            get {
                return ResourceManager.GetString("ft_Didnt_recieve_verification_code", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Error {
            get {
                return ResourceManager.GetString("ft_Error", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Must_be_8_to_30_characters {
            get {
                return ResourceManager.GetString("ft_Must_be_8_to_30_characters", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Password_must_at_least_5_chars {
            get {
                return ResourceManager.GetString("ft_Password_must_at_least_5_chars", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Password_must_contain_letters_and_numbers {
            get {
                return ResourceManager.GetString("ft_Password_must_contain_letters_and_numbers", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Passwords_does_not_match {
            get {
                return ResourceManager.GetString("ft_Passwords_does_not_match", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Re_type_new_password {
            get {
                return ResourceManager.GetString("ft_Re_type_new_password", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_USER_ID {
            get {
                return ResourceManager.GetString("ft_USER_ID", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Verification_Code {
            get {
                return ResourceManager.GetString("ft_Verification_Code", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string ft_Your_user_id_is_ {
            get {
                return ResourceManager.GetString("ft_Your_user_id_is_", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string orderConfirmation {
            get {
                return ResourceManager.GetString("orderConfirmation", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string orderConfirmation1 {
            get {
                return ResourceManager.GetString("orderConfirmation1", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string orderConfirmation2 {
            get {
                return ResourceManager.GetString("orderConfirmation2", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string placeOrderNoConfirmation {
            get {
                return ResourceManager.GetString("placeOrderNoConfirmation", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string sellOrderNoConfirmation {
            get {
                return ResourceManager.GetString("sellOrderNoConfirmation", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string spAddConditionalFormat {
            get {
                return ResourceManager.GetString("spAddConditionalFormat", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string spColon {
            get {
                return ResourceManager.GetString("spColon", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string spConditionalFormat {
            get {
                return ResourceManager.GetString("spConditionalFormat", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string spNew {
            get {
                return ResourceManager.GetString("spNew", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string spSpace {
            get {
                return ResourceManager.GetString("spSpace", global::My.Resources.Resources.Culture);
            }
        }
        
        internal static string txtCustomColumn {
            get {
                return ResourceManager.GetString("txtCustomColumn", global::My.Resources.Resources.Culture);
            }
        }
    }
}
