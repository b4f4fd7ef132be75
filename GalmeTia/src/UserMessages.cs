using System;
using System.Text;
using System.Windows.Forms;

namespace GalmeTia
{
    /// <summary>
    /// Helper class to display 
    /// usermessages
    /// </summary>
    public sealed class UserMessages
    {
        /// <summary>
        /// Private constructor with only static members, so the class is never instantiated.
        /// </summary>
        private UserMessages()
        {

        }

        /// <summary>
        /// Numeric values are fixed so callers can compare or store them; keep existing numbers
        /// when adding members.
        /// </summary>
        public enum UserMsgRet
        {
            umr_ok = 1, //generic ok
            umr_overwrite_a_s   = 2, //data exists on server with same name
            umr_edit            = 3, //user needs to make some changes
            umr_discard         = 4, //user needs to discard changes and load from server
            umr_overwrite_a_s_ims = 5, //data exists on imsemtry and server
            umr_cancel_current_action = 6, // needs to cancel current action; in a sense, this is the generic return value and a placeholder for any user selected return we don't support right now.
            umr_save_first = 7,  // save local data first
            umr_no = 8 // no
        };

        /// <summary>
        /// Asks the user if he/she wants to save changes
        /// back to server or not.
        /// </summary>
        /// <param name="sType">Type of server-side data</param>
        /// <param name="bIMSEntry">Is this data AccessIT?</param>
        /// <returns>umr_overwrite_a_s if the user wants to save changes, umr_edit if he/she wants to edit, else umr_discard</returns>
        public static UserMsgRet AskForDuplicateResolution(string sType, bool bIMSEntry)
        {
            // The type name fills the placeholder in both the message and the title resource
            // strings.
            DialogResult res = YesNoCancelMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_OverwriteMsg"), sType), string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_OverriteTypeTitle"), sType));

            // Yes maps to overwrite, No to edit, and Cancel or any other result (such as closing
            // the box) to discard.
            if (res == DialogResult.Yes)
                return UserMsgRet.umr_overwrite_a_s;
            else if (res == DialogResult.No)
                return UserMsgRet.umr_edit;
            else
                return UserMsgRet.umr_discard;
        }

        /// <summary>
        /// Plain OK box with no return value; the caller decides how to recover from the bad data.
        /// </summary>
        public static void BadDataMsg()
        {
           OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToLoadDataMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToLoadDataTitle"));
        }

        /// <summary>
        /// Did the user make any changes to the data that need saving?
        /// </summary>
        /// <returns>umr_discard or umr_cancel_current_action or umr_save_first</returns>
        public static UserMsgRet AskForSaveModifiedData()
        {
            // Yes means save first, No means discard, and anything else cancels the current action
            // so nothing is lost.
            DialogResult res = YesNoCancelMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UnsavedChangesMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_UnsavedChangesTitle"));

            if (res == DialogResult.Yes)
                return UserMsgRet.umr_save_first;
            else if (res == DialogResult.No)
                return UserMsgRet.umr_discard;
            else
                return UserMsgRet.umr_cancel_current_action;
        }

        /// <summary>
        /// The user wants to save a data item
        /// with a new id.
        /// 
        /// Call to ask him/her if he/she really wants
        /// to do it.
        /// </summary>
        /// <param name="sOldId">The old id</param>
        /// <param name="sNewId">The current Id</param>
        /// <param name="bIMSEntry">Is it AccessIT?</param>
        public static UserMsgRet IdHasChangedResolution(string sOldId, string sNewId, bool bIMSEntry)
        {
            // Always returns umr_discard without showing a dialog, whatever ids or flag are
            // passed.
            return UserMsgRet.umr_discard;            
        }

        /// <summary>
        /// The sync result is not read; the same generic message is shown for every failure and
        /// umr_ok is always returned.
        /// </summary>
        public static UserMsgRet IMSDownloadError(SyncWrapper.SyncWrapperRet swIn)
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToRetrieveDataMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToRetrieveDataTitle"));
            return UserMsgRet.umr_ok;
        }

        /// <summary>
        /// Same as IMSDownloadError but with a different message resource; swIn is not read.
        /// </summary>
        public static UserMsgRet CacheDownloadError(SyncWrapper.SyncWrapperRet swIn)
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToRetrieveDataAAMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToRetrieveDataTitle"));
            return UserMsgRet.umr_ok;
        }

        /// <summary>
        /// Puts up a yes or no for upload message box
        /// </summary>
        /// <returns>true=upload, false=don't upload</returns>
        public static bool IsUploadConfirmed()
        {
            // put friendly msg to ask for permission to save data back
            DialogResult res = YesNoMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMSMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_IMSUploadConfirmationTitle"));
            // Only an explicit Yes confirms; closing the box counts as no upload.
            return res == DialogResult.Yes;
        }

        /// <summary>
        /// The item name goes into the title, not the message body.
        /// </summary>
        public static void UploadToIMSGenericFailure(string sName)
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMSFailureMsg"), string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToUploadToIMSServerSingleTitle"), sName));
        }

        /// <summary>
        /// Shares the failure message with the single-item version; only the title differs.
        /// </summary>
        public static void UploadMultiDataToIMSGenericFailure()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMSFailureMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToUploadDataToIMSServerMultiTitle"));
        }

        /// <summary>
        /// Here the name goes into the message body, unlike the failure variant where it goes into
        /// the title.
        /// </summary>
        public static void UploadToIMSSuccess(string sName)
        {
            OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_SuccessfulUploadMsg"), sName), ASResourceProvider.GetInstance().GetString("AS_RES_SuccessfulUploadTitle"));
        }

        public static void UploadMultiDataToIMSSuccess()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_SuccessfulUploadMultiMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_SuccessfulUploadTitle"));
        }

        public static void DeleteFromIMSGenericFailure(string sName)
        {
            // Reuses the upload failure message text; only the formatted title is delete-specific.
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_UploadToIMSFailureMsg"), string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToDeleteFailureTitle"), sName));
        }

        public static void DeleteFromIMSSuccess(string sName)
        {
            OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_DeleteFromIMSServerSuccessfulMsg"), sName), ASResourceProvider.GetInstance().GetString("AS_RES_DeleteFromIMSServerSuccessfulTitle"));
        }

        public static UserMsgRet DoDeleteFromIMS(string sName)
        {
            // Yes confirms deletion as umr_ok, No returns umr_no, and any other result cancels the
            // action.
            DialogResult res = YesNoCancelMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_DeleteASIMSMsg"), sName), ASResourceProvider.GetInstance().GetString("AS_RES_DeleteConfirmationTitle"));

            if (res == DialogResult.Yes)
                return UserMsgRet.umr_ok;
            else if (res == DialogResult.No)
                return UserMsgRet.umr_no;
            else
                return UserMsgRet.umr_cancel_current_action;
        }

        public static void CouldNotStartTesting()
        {
            // Unlike the other OK boxes, this one passes an extra true argument to
            // OKMessageBox.Show.
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToLaunchTestModeMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToLaunchTestModeTitle"), true);
        }

        public static void CouldNotStopTesting()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToExitTestModeMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToExitTestModeTitle"));
        }

        public static void SuccessSysScopeDnld(string sFileName)
        {
            OKMessageBox.Show(string.Format(ASResourceProvider.GetInstance().GetString("AS_RES_BackupSystemDataSuccessfulMsg"), sFileName), ASResourceProvider.GetInstance().GetString("AS_RES_BackupSystemDataSuccessfulTitle"));
        }

        public static void FailedSysScopeDnld()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailedToBackupSystemDataMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailedToBackupSystemDataTitle"));
        }

        public static void AnotherInstanceRunning()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_AccessStudioAlreadyRunningMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_AccessStudioAlreadyRunningTitle"));
        }

        public static void TestingInstanceRunning()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_TestFacilityNotEnabledMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_TestFacilityNotEnabledTitle"));
        }

        public static void HTMLSignaturesError()
        {
            OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_HighlightWindowHTMLError"), ASResourceProvider.GetInstance().GetString("AS_RES_WindowNotFound"));
        }

        /// <summary>
        /// Shown over the given parent window rather than with the default owner.
        /// </summary>
        public static void InvalidSignature(IWin32Window wndParent)
        {
            OKMessageBox.Show(wndParent, ASResourceProvider.GetInstance().GetString("AS_RES_WindowInvalid"), ASResourceProvider.GetInstance().GetString("AS_RES_WindowNotFound"));
        }

        public static void MultipleWindowMatch(IWin32Window wndParent)
        {
            OKMessageBox.Show(wndParent, ASResourceProvider.GetInstance().GetString("AS_RES_MultipleMatch"), ASResourceProvider.GetInstance().GetString("AS_RES_WindowNotFound"));
        }

        public static void ParseXMLError()
         {		 
               OKMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_FailureToParseXMLMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_FailureToParseXMLTitle"));
         }	
        /// <summary>
        /// Same mapping as DoDeleteFromIMS but with a fixed message that takes no item name.
        /// </summary>
        public static UserMsgRet DoDeleteFromIMSEx()
        {
            DialogResult res = YesNoCancelMessageBox.Show(ASResourceProvider.GetInstance().GetString("AS_RES_DeleteConfirmationMsg"), ASResourceProvider.GetInstance().GetString("AS_RES_DeleteConfirmationTitle"));

            if (res == DialogResult.Yes)
                return UserMsgRet.umr_ok;
            else if (res == DialogResult.No)
                return UserMsgRet.umr_no;
            else
                return UserMsgRet.umr_cancel_current_action;
        }
    }
}
