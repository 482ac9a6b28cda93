/*
 * Runs the move-in setup page around one IMoveInSetup component, which SetDefaultValues creates
 * and stores in CompList under the ID "MoveInSetup", and which InitialLoad loads or creates.
 * Before a tab is refilled, its handler copies the grid orders or radio choice from the page into
 * that component, then redraws the tab from the component, so unsaved choices survive a tab
 * switch. Help-link rows live in a DataTable kept in page state, and each row carries a mode of
 * NONE, ADD, UPDATE or DELETE; Save hands the table to UpdateMoveInSetupContact, which acts on
 * each row by its mode. Reading rules, unlike help rows, are written to the database as soon as
 * they are deleted or rearranged. Child applets edit one section each and report back through
 * OnCloseConfigurationWindows, which reloads the record but keeps the message, limit and code
 * values held on this page.
 */
using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;


namespace Welririx.Billing
{
    /// <summary>
    /// Summary description for ManageMoveInSetupApplet.
    /// </summary>
    public class ManageMoveInSetupApplet : VisualApplet
    {
        #region Member Variables
        // Component Monikers
        private const string m_MOVEINSETUP = "MoveInSetup";
        /// <summary>
        /// Monikers of the business components this applet creates: the setup record and its
        /// collection, the help collection, and the reading rule with its collection.
        /// </summary>
        private const string m_MOVEINSETUPMoniker = "Welririx.Billing.MoveInSetup";
        private const string m_MOVEINSETUPSMoniker = "Welririx.Billing.MoveInSetupCollection";
        private const string m_MOVEINHELPSMoniker = "Welririx.Billing.MoveInHelpCollection";
        private const string m_MOVEINREADINGRULEMoniker = "Welririx.Billing.MoveInReadingRule";
        private const string m_MOVEINREADINGRULESMoniker = "Welririx.Billing.MoveInReadingRuleCollection";
        /// <summary>
        /// Child applets opened in popups: the CRM knowledge base search, used to pick an article
        /// for a help row, and the editor for a single reading rule.
        /// </summary>
        private const string m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
        private const string m_MOVEINSETUPREADINGRULEApplet = "Welririx.Billing.MoveInSetupReadingRuleApplet";

        private const string m_MOVEINHELPMoniker = "Welririx.Billing.MoveInHelp";
        private const string m_COMMENTMoniker = "Welririx.Billing.Comments";

        // Applets Used in the Applet
        private const string m_ADDRESSCONFIGURATIONApplet = "Welririx.Billing.MoveInSetupAddressConfigurationApplet";
        /// <summary>
        /// Together with the address applet above, one configuration applet for each Initialize
        /// section; OnClickConfigurationLink picks one by the section ID of the selected display
        /// sequence row.
        /// </summary>
        private const string m_CONTACTCONFIGURATIONApplet = "Welririx.Billing.MoveInSetupContactConfigurationApplet";
        private const string m_MOVEINDATECONFIGURATIONApplet = "Welririx.Billing.MoveInSetupDateConfigurationApplet";
        private const string m_OPTIONALSERVICESCONFIGURATIONApplet = "Welririx.Billing.MoveInSetupOptionalServicesConfigurationApplet";
        private const string m_PROVIDEDSERVICESCONFIGURATIONApplet = "Welririx.Billing.MoveInSetupProvidedServicesConfigurationApplet";



        // Modify Applets Used in the Applet
        private const string MODIFYCONFIRMCONTACT_APPLET = "Welririx.Billing.MoveInSetupModifyContactConfigurationApplet";
        /// <summary>
        /// Services applet of the Modify tab; the contact applet above serves the
        /// CONFIRMATIONCONTACTINFO section of that tab.
        /// </summary>
        private const string MODIFYSERVICES_APPLET = "Welririx.Billing.MoveInSetupModifyServicesConfigurationApplet";

        // Cancel Applets Used in the Applet
        private const string CANCELSERVICES_APPLET = "Welririx.Billing.MoveInSetupCancelServicesConfigurationApplet";


        // Pages
        private const string m_MOVEINSETUPPage = "ManageMoveInSetup.aspx";

        // User Control
        private const string MODIFYMOVEINSETUP_USERCONTROL = "MoveInModifySetup.ascx";
        /// <summary>
        /// User controls that FillTab loads into the Modify and Cancel tabs, each prefixed with
        /// PagePath.
        /// </summary>
        private const string CANCELMOVEINSETUP_USERCONTROL = "MoveInCancelSetup.ascx";

        // Controls on Manage MoveInSetup Page
        private const string m_MOVEINSETUPDISPLAYSEQUENCEGrid = "gdDisplaySequence";
        /// <summary>
        /// ID of the tab control; FillTab and SetCurrentTab name a tab page inside it, such as
        /// "tabPageInitialize".
        /// </summary>
        private const string m_TABCONTROL = "tabMoveInSetup";


        /// <summary>
        /// User controls of the Initialize and Finalize tabs; ApplicationType.ascx replaces the
        /// account creation criteria control only when the user holds both licences listed below.
        /// </summary>
        private const string m_MOVEININITIALIZESETUPUserControl = "MoveInInitializeSetup.ascx";
        private const string m_MOVEINFINALIZESETUPUserControl = "MoveInFinalizeSetup.ascx";
        private const string m_APPLICANTTYPEUserControl = "ApplicationType.ascx";
        /// <summary>
        /// Radio buttons on the Finalize tab. SetActiveAccount reads the posted value of rbFinalize
        /// alone, and OnClickFinalizeTab sets both radios when FinalizeWithActiveAccount is true.
        /// </summary>
        private const string m_FINALIZERadioButton = "rbFinalize";
        private const string m_DONOTFINALIZERadioButton = "rbDoNotFinalize";
        /// <summary>
        /// Grid IDs. Posted values are found through GetControlValueContaining, or by matching with
        /// Contains on the control key, rather than by exact name.
        /// </summary>
        private const string m_MOVEINREADINGRULEGrid = "gdMoveinReadingRule";
        private const string m_OccupantPromptQuestionEditBox = "ebOccupantPromptQuestion";
        private const string m_MANAGEMOVEINSETUPGrid = "gdManageMoveInSetup";
        private const string MODIFYSECTIONS_GRID = "gdDisplayModifySequence";
        private const string CANCELSECTIONS_GRID = "gdDisplayCancelSequence";

        // StageState Varabiable
        private const string m_SVMANAGEMOVEINSETUPDataTable = "ManageMoveInSetup"; //Saving MoveInHelp Each Row Changed

        // License
        private const string m_CDRBilling_License = "CDR Billing";
        /// <summary>
        /// OnClickInitializeTab checks both licence names; a user who holds both gets the
        /// integrated layout with the application type control.
        /// </summary>
        private const string m_UtilityBilling_License = "Utility Billing";

        #endregion

        #region Constructors
        /// <summary>
        /// Address of the page this applet shows; InitView passes it to SetViewPage.
        /// </summary>
        protected override string PageUrl
        {
            get { return base.PagePath + "/" + m_MOVEINSETUPPage; }
        }
        public ManageMoveInSetupApplet()
        {

        }

        #endregion

        #region Override
        /// <summary>
        /// Registers the setup component once for the applet. The handlers later fetch it with
        /// CompList.GetByID under the same ID, so when this step adds nothing they report a null
        /// component instead of working.
        /// </summary>
        protected override Welririx.Core.Result SetDefaultValues()
        {
            Welririx.Core.Result result = Welririx.Core.Result.Success;
            this.PageValidationMode = PageValidationMode.ActiveTab;
            result += base.SetDefaultValues();
            if (result.IsSuccess)
            {
                // The component is created for the current user; if the object returned is not an
                // IMoveInSetup, the cast gives null and nothing is registered.
                IMoveInSetup objMoveInSetup = ServerApplication.NewComponent(m_MOVEINSETUPMoniker, CurrentUser) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    CompList.Add(objMoveInSetup, m_MOVEINSETUP);
                }
            }
            return result;
        }
        /// <summary>
        /// Dropping the help table from state makes the next RenderMoveInHelpGrid rebuild it from
        /// the database, because that method loads only when state holds no table.
        /// </summary>
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            ClearStateValue(m_SVMANAGEMOVEINSETUPDataTable);
        }
        /// <summary>
        /// Only sets the view page; the data is loaded in InitialLoad and by the tab handlers.
        /// </summary>
        public override Result InitView()
        {
            Result result = Result.Success;

            result += base.SetViewPage(PageUrl);
            return result;
        }


        #endregion


        #region InitialLoad

        /// <summary>
        /// Runs when the applet opens. The base load, the tab title and LoadMoveInSetup each run
        /// only after the step before succeeded, so the component holds a stored record before any
        /// tab handler reads it.
        /// </summary>
        protected override Welririx.Core.Result InitialLoad()
        {
            Welririx.Core.Result result = Welririx.Core.Result.Success;
            result += base.InitialLoad();
            if (result.IsSuccess)
            {
                result += base.SetViewTabTitle("Move In Setup");
            }
            if (result.IsSuccess)
            {
                result += LoadMoveInSetup();
            }
            return result;
        }


        #endregion


        #region Manage Move In Setup tab

        /// <summary>
        /// Opens the child applet for the Initialize section of the selected display sequence row.
        /// The row's gcSectionId is upper-cased and parsed as MoveInSetupConfiguration;
        /// GetDisplaySequence fills that column with enum names, so the value maps straight back.
        /// An ID that names no enum member makes Enum.Parse throw.
        /// </summary>
        public Result OnClickConfigurationLink()
        {
            Result result = Result.Success;
            string strSelectedRowID = NullDefault.StringDefault;
            result += GetConfigurationID(out strSelectedRowID);
            if (result.IsSuccess)
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    MoveInSetupConfiguration enumLink = (MoveInSetupConfiguration)Enum.Parse(typeof(MoveInSetupConfiguration), strSelectedRowID.ToUpper());
                    switch (enumLink)
                    {
                        case (MoveInSetupConfiguration.ADDRESS):
                            // The address, contact and move-in date applets receive the setup key,
                            // while the two service applets receive null. All five report back to
                            // OnCloseConfigurationWindows.
                            result += CallChildApplet(m_ADDRESSCONFIGURATIONApplet, new EventDelegate(OnCloseConfigurationWindows), objMoveInSetup.MoveInSetupKey);
                            break;
                        case (MoveInSetupConfiguration.CONTACT):
                            result += CallChildApplet(m_CONTACTCONFIGURATIONApplet, new EventDelegate(OnCloseConfigurationWindows), objMoveInSetup.MoveInSetupKey);
                            break;
                        case (MoveInSetupConfiguration.MOVEINDATE):
                            result += CallChildApplet(m_MOVEINDATECONFIGURATIONApplet, new EventDelegate(OnCloseConfigurationWindows), objMoveInSetup.MoveInSetupKey);
                            break;
                        case (MoveInSetupConfiguration.OPTIONALSERVICES):
                            result += CallChildApplet(m_OPTIONALSERVICESCONFIGURATIONApplet, new EventDelegate(OnCloseConfigurationWindows),null);
                            break;
                        case (MoveInSetupConfiguration.PROVIDEDSERVICES):
                            result += CallChildApplet(m_PROVIDEDSERVICESCONFIGURATIONApplet, new EventDelegate(OnCloseConfigurationWindows), null);
                            break;
                    }
                }
                else
                {
                    // A missing component is returned as an error result and no applet opens.
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in OnClickConfigurationLink().");
                }
            }
            return result;
        }

        /// <summary>
        /// Opens the knowledge base search for the help row being edited; the choice comes back in
        /// OnCloseKnowledgeBase.
        /// </summary>
        public Result OnClickKnowledgeBase()
        {
            Result result = Result.Success;
            result += CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(OnCloseKnowledgeBase), null);
            return result;
        }

        /// <summary>
        /// Receives the search grid state from the popup. When the selected key is above 1, the
        /// article's description goes into the control that raised the event (VContext.SourceID)
        /// and the key goes into the edit row of the help grid. A key of 1 or less gives a
        /// localized error. An argument that is not a GridState leaves the help row as it was.
        /// </summary>
        public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
        {
            Result result = Result.Success;
            if (p_objKnowledgeBase != null && p_objKnowledgeBase.Length > 0 && p_objKnowledgeBase[0] is GridState)
            {
                GridState grdKnowledgeBase = (GridState)p_objKnowledgeBase[0];
                int iKnowledgeBaseKey = Converter.CastToInt(grdKnowledgeBase.SelectedKey);
                if (iKnowledgeBaseKey > 1)
                {
                    // The description is read from the first selected row, by its column name in
                    // the search grid.
                    object objDescription = grdKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
                    result += SetControlValueContaining(VContext.SourceID, objDescription);
                    if (result.IsSuccess)
                    {
                        // The key is set only after the description was written without error, so
                        // the row never gets a key without its text.
                        result += SetKnowledgeBaseKey(iKnowledgeBaseKey);
                    }

                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnCloseKnowledgeBaseUnabletoAssignValues", this));
                }
            }
            return result;
        }


        /// <summary>
        /// Moves the first added row of the help grid into the state table. The new row gets its ID
        /// from the table's auto-increment column, which starts at 1000. FillMoveInHelp turns its
        /// mode into ADD. Its order is then set to that ID, so it sorts after existing rows before
        /// SetMoveInHelpDisplayOrder renumbers them. Example: rows ordered 1, 2, 3 plus a new row
        /// with ID 1004 sort as 1, 2, 3, 1004, and renumbering makes the new row fourth.
        /// </summary>
        public Result OnClickManageMoveInSetupAdd()
        {
            Result result = Result.Success;
            GridState grdManageMoveInSetup = GetControlValueContaining(m_MANAGEMOVEINSETUPGrid) as GridState;
            if (grdManageMoveInSetup != null)
            {
                // With no added row there is nothing to do, and success is returned.
                if (grdManageMoveInSetup.AddedRows.Count > 0)
                {
                    DataTable dtManageMoveInSetup = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable;
                    if (dtManageMoveInSetup != null)
                    {
                        // NewRow fills in the column defaults: line ManageMoveInSetup and mode
                        // NONE. FillMoveInHelp then changes that mode to ADD, because the row is
                        // not yet in ADD.
                        DataRow drManageMoveInSetup = dtManageMoveInSetup.NewRow();
                        result += FillMoveInHelp(ref drManageMoveInSetup, grdManageMoveInSetup.AddedRows[0], MoveInSetupMode.ADD);
                        if (result.IsSuccess)
                        {
                            // Replaces the order copied from the grid. The ID is at least 1000,
                            // which places the new row last in any table whose orders are still
                            // below that.
                            drManageMoveInSetup["gcDisplayOrder"] = drManageMoveInSetup["gcMoveInHelpID"];
                            dtManageMoveInSetup.Rows.Add(drManageMoveInSetup);
                            result += SetMoveInHelpDisplayOrder(dtManageMoveInSetup);
                        }
                        if (result.IsSuccess)
                        {
                            // Commits the DataRowState of each row. What Save must do is recorded
                            // in the mode column, not in the row state.
                            dtManageMoveInSetup.AcceptChanges();
                            // The table is written back to state after each change, so the next
                            // postback works on it.
                            SaveStateValue(m_SVMANAGEMOVEINSETUPDataTable, dtManageMoveInSetup);
                            result += BindMoveInHelp(dtManageMoveInSetup);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupAddUnabletoGetStateValue", this));
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupAddUnabletoGetOptionalServicesGrid", this));
            }
            return result;
        }

        /// <summary>
        /// Copies the first updated grid row into its state row, found by gcMoveInHelpID, which is
        /// the table's primary key. A row still in ADD mode keeps ADD, so Save inserts it instead
        /// of updating it. The display order is taken from the grid as entered, without
        /// renumbering.
        /// </summary>
        public Result OnClickManageMoveInSetupUpdate()
        {
            Result result = Result.Success;
            GridState grdManageMoveInSetup = GetControlValueContaining(m_MANAGEMOVEINSETUPGrid) as GridState;
            if (grdManageMoveInSetup != null)
            {
                if (grdManageMoveInSetup.UpdatedRows.Count > 0)
                {
                    DataTable dtManageMoveInSetup = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable;
                    if (dtManageMoveInSetup != null)
                    {
                        // When no state row has that ID, Find returns null. Writing to it then
                        // fails inside the try of FillMoveInHelp, so an error result comes back
                        // instead of an exception.
                        DataRow drManageMoveInSetup = dtManageMoveInSetup.Rows.Find(grdManageMoveInSetup.UpdatedRows[0].Cells["gcMoveInHelpID"].Value);
                        result += FillMoveInHelp(ref drManageMoveInSetup, grdManageMoveInSetup.UpdatedRows[0], MoveInSetupMode.UPDATE);
                        if (result.IsSuccess)
                        {
                            // Only this row's changes are committed before the table is saved to
                            // state and rebound.
                            drManageMoveInSetup.AcceptChanges();
                            SaveStateValue(m_SVMANAGEMOVEINSETUPDataTable, dtManageMoveInSetup);
                        }
                        if (result.IsSuccess)
                        {
                            result += BindMoveInHelp(dtManageMoveInSetup);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupUpdateUnabletoGetStateValues", this));
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupUpdateUnabletoGetOptionalServicesGrid", this));
            }
            return result;
        }

        /// <summary>
        /// Removes the first deleted grid key from the state table. A row still in ADD mode was
        /// never stored, so it is dropped outright. Any other row stays in the table but is marked
        /// DELETE, so Save deletes it by key, and BindMoveInHelp and the renumbering skip it.
        /// </summary>
        public Result OnClickManageMoveInSetupDelete()
        {
            Result result = Result.Success;
            GridState grdManageMoveInSetup = GetControlValueContaining(m_MANAGEMOVEINSETUPGrid) as GridState;
            if (grdManageMoveInSetup != null)
            {
                if (grdManageMoveInSetup.DeletedKeys.Count > 0)
                {
                    DataTable dtManageMoveInSetup = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable;
                    if (dtManageMoveInSetup != null)
                    {
                        DataRow drManageMoveInSetup = dtManageMoveInSetup.Rows.Find(grdManageMoveInSetup.DeletedKeys[0]);
                        // The mode column holds text, so the stored value is compared with the
                        // string form of ADD.
                        if (drManageMoveInSetup["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
                        {
                            drManageMoveInSetup.Delete();
                        }
                        else
                        {
                            drManageMoveInSetup["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
                        }
                        // The Select inside SetMoveInHelpDisplayOrder skips rows in Deleted state
                        // as well as rows in DELETE mode, which closes the gap left by the removed
                        // row. Its AcceptChanges then takes the Deleted row out of the table.
                        result += SetMoveInHelpDisplayOrder(dtManageMoveInSetup);
                        if (result.IsSuccess)
                        {
                            dtManageMoveInSetup.AcceptChanges();
                            SaveStateValue(m_SVMANAGEMOVEINSETUPDataTable, dtManageMoveInSetup);
                            result += BindMoveInHelp(dtManageMoveInSetup);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupDeleteUnabletoGetStateValues", this));
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickManageMoveInSetupDeleteUnabletoGetOptionalServicesGrid", this));
            }
            return result;
        }

        /// <summary>
        /// Saves the whole setup. First the section orders of both sequence grids and the Finalize
        /// radio are copied into the component, because until now only the page controls hold them.
        /// UpdateMoveInSetupContact then saves the changed setup fields and applies each help row
        /// by its mode. Finally the help table is refilled from the database and rebound.
        /// </summary>
        public Result OnSaveMoveInSetup()
        {
            Result result = Result.Success;
            // When page validation fails, nothing is saved; the else branch only checks the
            // application type box.
            if (ValidatePageControls())
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    // Each copy runs only if the one before succeeded, so a failed order read
                    // stops the save before anything is written.
                    result += CheckDisplaySequenceGridOrder(ref objMoveInSetup);
                    if (result.IsSuccess)
                    {
                        result += CheckModifyDisplaySequenceGridOrder(ref objMoveInSetup);
                    }
                    if (result.IsSuccess)
                    {
                        result += SetActiveAccount(ref objMoveInSetup);
                    }
                    if (result.IsSuccess)
                    {
                        DataTable dtManageMoveInSetup = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable;
                        if (dtManageMoveInSetup != null)
                        {
                            // Passing null for the customer search rows means only the setup
                            // fields and the help rows are written.
                            result += objMoveInSetup.UpdateMoveInSetupContact(null, dtManageMoveInSetup);
                            if (result.IsSuccess)
                            {
                                // LoadMoveInHelp clears this table and refills it from the store
                                // with every mode at NONE and the stored keys, so a second Save
                                // does not repeat the inserts and deletes already made.
                                result += LoadMoveInHelp(dtManageMoveInSetup);
                            }
                            if (result.IsSuccess)
                            {
                                result += BindMoveInHelp(dtManageMoveInSetup);
                            }
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnSaveMoveInSetupNullStateValue", this));
                        }
                    }
                    if (result.IsSuccess)
                    {
                        // Marks the page as having no unsaved changes once the save and reload
                        // succeed.
                        IsClean = true;
                        result += OpenMessageBox(Welririx.Core.ServerApplication.Strings.LoadLocalString("MoveInSetupSaveSuccessfully", this));
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnSaveMoveInSetupNullMoveInSetupObj", this));
                }
            }
            else
            {
                // Checks the code typed in ebApplicationType. A box equal to
                // NullDefault.StringDefault sets the key to 1 without a lookup. A code whose
                // lookup finds no data gets a validation message and switches the page to the
                // Initialize tab, where OnClickInitializeTab places the application type control.
                IMoveInSetup objMoveInSetup = (IMoveInSetup)CompList.GetByID(m_MOVEINSETUP);
                bool blnValidationPromptMsgShown = NullDefault.BoolDefault;
                if (objMoveInSetup != null)
                {
                    if (VContext.ControlValues[GetDecoratedName("ebApplicationType")].ToString() == NullDefault.StringDefault)
                    {
                        objMoveInSetup.CDRBuildingApplicationType.ApplicationTypeKey = 1;
                    }
                    else
                    {
                        result += objMoveInSetup.CDRBuildingApplicationType.GetApplicationTypeByCode();
                        // A lookup that finds nothing still counts as success here, and that case
                        // is told apart by IsNoDataFound.
                        if (result.IsSuccess && result.IsNoDataFound)
                        {
                            result += SetValidationMessage(GetDecoratedName("ebApplicationType"), ServerApplication.Strings.LoadLocalString("InvalidBuildingPermitAPType", this));
                            blnValidationPromptMsgShown = true;
                        }
                    }
                }
                if (blnValidationPromptMsgShown)
                {
                    result += SetCurrentTab(m_TABCONTROL, "tabPageInitialize");
                }

            }
            return result;
        }

        /// <summary>
        /// Runs when a configuration child applet closes. Work is done only when the first argument
        /// equals "Updated". The record is then reloaded from the database to pick up what the
        /// child saved. The message, limit and code values held on this page are saved before the
        /// reload and written back after it, so unsaved edits to them survive. Every other field
        /// takes its stored value.
        /// </summary>
        public Result OnCloseConfigurationWindows(params object[] p_objUpdateMoveInSetup)
        {
            Result result = Result.Success;
            if (p_objUpdateMoveInSetup != null && p_objUpdateMoveInSetup.Length > 0 && p_objUpdateMoveInSetup[0].Equals("Updated"))
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    
                    // The MoveInSetup constructor creates sub-objects such as SecondOwnerMessage
                    // and ModifyLogType, and they are never null, so .Text and .Code are read
                    // without checks.
                    string strConfirmationMessage = objMoveInSetup.ConfirmationMessage;
                    string strSecondOwnerMessage = objMoveInSetup.SecondOwnerMessage.Text;
                    string strSecondTenantMessage = objMoveInSetup.SecondTenantMessage.Text;
                    string strTenantNoOwnerMessage = objMoveInSetup.TenantNoOwnerMessage.Text;

                  
                    int iMaximumDaysPastToAllowModify = objMoveInSetup.MaximumDaysPastToAllowModify;
                    string sModifyLogType = objMoveInSetup.ModifyLogType.Code;
                    string strModifyConfirmationMessage = objMoveInSetup.ModifyConfirmationMessage.Text;

                    int iMaximumDaysPastToAllowCancel = objMoveInSetup.MaximumDaysPastToAllowCancel;
                    string sCancelLogType = objMoveInSetup.CancelLogType.Code;

                    string sReadingRequestCode= objMoveInSetup.ReadingRequestResolution.Code;
                    string strCancelConfirmationMessage = objMoveInSetup.CancelConfirmationMsg.Text;



                    // MoveInSetup.LoadByKey also resets the application type, so an application
                    // type code typed since the last load is forgotten here.
                    result += objMoveInSetup.LoadByKey();
                    if (result.IsSuccess)
                    {
                        // A missing record is told apart from a failed load: success with
                        // IsNoDataFound gives NODATAFound, and a failure gives FAILEDLoad. In
                        // neither case are the saved values written back.
                        if (!result.IsNoDataFound)
                        {
                           
                            objMoveInSetup.ConfirmationMessage = strConfirmationMessage;
                            objMoveInSetup.SecondOwnerMessage.Text = strSecondOwnerMessage;
                            objMoveInSetup.SecondTenantMessage.Text = strSecondTenantMessage;
                            objMoveInSetup.TenantNoOwnerMessage.Text = strTenantNoOwnerMessage;

                           
                            objMoveInSetup.MaximumDaysPastToAllowModify = iMaximumDaysPastToAllowModify;
                            objMoveInSetup.ModifyLogType.Code = sModifyLogType;
                            objMoveInSetup.ModifyConfirmationMessage.Text = strModifyConfirmationMessage;
                            
                            objMoveInSetup.MaximumDaysPastToAllowCancel = iMaximumDaysPastToAllowCancel;
                            objMoveInSetup.CancelLogType.Code = sCancelLogType;

                            objMoveInSetup.ReadingRequestResolution.Code = sReadingRequestCode;

                            objMoveInSetup.CancelConfirmationMsg.Text = strCancelConfirmationMessage;
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NODATAFound, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnCloseConfigurationWindowsUnabletoLoadMoveInSetupRecord", this));
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnCloseConfigurationWindowsFailedtoLoadMoveInSetup", this));
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnCloseConfigurationWindowsNullObj", this));
                }
            }
            return result;
        }

        #endregion

        #region Initialize Tab
        /// <summary>
        /// Fills the Initialize tab. The current order of the display sequence grid is copied into
        /// the component before FillTab replaces the controls. RenderDisplaySequenceGrid then
        /// rebuilds that grid from the component, so a rearranged order survives the refill. The
        /// help grid comes from the state table whenever one exists.
        /// </summary>
        public Result OnClickInitializeTab(params object[] p_Keys)
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                result += CheckDisplaySequenceGridOrder(ref objMoveInSetup); // keeps an unsaved order when the tab is filled again
            }
            // FillTab runs even if the order copy failed, but the grids are drawn only when every
            // step so far succeeded.
            result += FillTab(m_TABCONTROL, "tabPageInitialize", PagePath + "/" + m_MOVEININITIALIZESETUPUserControl);
            if (CurrentUser.HasLicense(m_CDRBilling_License) && CurrentUser.HasLicense(m_UtilityBilling_License)) //Integrated Version
            {
                // In the integrated layout, the application type control takes the place of the
                // account creation criteria control inside the tab just filled.
                SwapView(GetDecoratedName("uccCDRAccountCreationCriteria"), PagePath + "/" + m_APPLICANTTYPEUserControl);
            }
            if (result.IsSuccess)
            {
                result += RenderDisplaySequenceGrid();
            }
            if (result.IsSuccess)
            {
                result += RenderMoveInHelpGrid();
            }
            return result;
        }
        #endregion

        #region FinalizeTab

        /// <summary>
        /// Fills the Finalize tab. The posted radio choice is stored in the component first, and
        /// after FillTab the radios are set from FinalizeWithActiveAccount. Only a true value is
        /// pushed to the controls; with false, both radios stay as the user control sets them. The
        /// reading rule grid is then loaded from the database.
        /// </summary>
        public Result OnClickFinalizeTab(params object[] p_Keys)
        {
            Result result = Result.Success;
            IMoveInSetup objShownMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objShownMoveInSetup != null)
            {
                result += SetActiveAccount(ref objShownMoveInSetup); // keeps an unsaved choice when the tab is filled again
            }
            result += FillTab(m_TABCONTROL, "tabPageFinalize", PagePath + "/" + m_MOVEINFINALIZESETUPUserControl);
            if (result.IsSuccess)
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    if (objMoveInSetup.FinalizeWithActiveAccount)
                    {
                        // The second radio is handled only after the first was found, so a missing
                        // rbFinalize gives a single error.
                        Object objFinalizeRadioButton = FindControl(m_FINALIZERadioButton);
                        if (objFinalizeRadioButton != null)
                        {
                            Welririx.UI.Web.Controls.RadioButton rbtFinalize = (RadioButton)objFinalizeRadioButton;
                            rbtFinalize.Checked = true;
                        }
                        else
                        {
                            result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickFinalizeTabFinalizeControlNotFound", this));
                        }
                        if (result.IsSuccess)
                        {
                            Object objDoNotFinalizeRadioButton = FindControl(m_DONOTFINALIZERadioButton);
                            if (objDoNotFinalizeRadioButton != null)
                            {
                                Welririx.UI.Web.Controls.RadioButton rbtDoNotFinalize = (RadioButton)objDoNotFinalizeRadioButton;
                                rbtDoNotFinalize.Checked = false;
                            }
                            else
                            {
                                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickFinalizeTabDonotFinalizeControlNotFound", this));
                            }
                        }
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickFinalizeTabNullObj", this));
                }
            }
            if (result.IsSuccess)
            {
                // The reading rules are loaded only when the tab and radios were set up without
                // error.
                result += LoadMoveInReadingRule();
            }
            return result;
        }

       /// <summary>
       /// Opens the building application type picker, passing true; the selected row comes back in
       /// APTypePopupClosed.
       /// </summary>
       public Result OnClickApplicationTypePopup()
       {
           Result result = Result.Success;
           result += CallChildApplet("Welririx.CDR.Building.BldgApplTypePopupApplet", new EventDelegate(APTypePopupClosed), true);
           return result;
       }

       /// <summary>
       /// Copies the key and the name of the first selected row into the component's application
       /// type. A missing argument, or one that is not a GridState, leaves it unchanged.
       /// </summary>
       public Result APTypePopupClosed(params object[] val)
       {
           Result result = Result.Success;
           if (val != null && val.Length > 0 && val[0] is GridState)
           {
               GridState grdAppType = (val[0] as GridState);
               IMoveInSetup objMoveInSetup = (IMoveInSetup)CompList.GetByID(m_MOVEINSETUP);
               objMoveInSetup.CDRBuildingApplicationType.ApplicationTypeKey = Converter.CastToInt(grdAppType.SelectedRows[0].Cells.GetByInternalColumnID("ApplicationTypeKey").Value);
               objMoveInSetup.CDRBuildingApplicationType.ApplicationType = grdAppType.SelectedRows[0].Cells.GetByInternalColumnID("ApplicationType").Value.ToString();
           }
           return result;
       }

       /// <summary>
       /// Checks the code typed in ebApplicationType after a change, the same way the invalid
       /// branch of OnSaveMoveInSetup does, but without switching tabs.
       /// </summary>
       public Result OnClickApplicationTypeChange()
       {
           Result result = Result.Success;
           IMoveInSetup objMoveInSetup = (IMoveInSetup)CompList.GetByID(m_MOVEINSETUP);
           if (objMoveInSetup != null)
           {
               if (VContext.ControlValues[GetDecoratedName("ebApplicationType")].ToString() == NullDefault.StringDefault)
               {
                   objMoveInSetup.CDRBuildingApplicationType.ApplicationTypeKey = 1;
               }
               else
               {
                   result += objMoveInSetup.CDRBuildingApplicationType.GetApplicationTypeByCode();
                   if (result.IsSuccess && result.IsNoDataFound)
                   {
                       result += SetValidationMessage(GetDecoratedName("ebApplicationType"), ServerApplication.Strings.LoadLocalString("InvalidBuildingPermitAPType", this));

                   }
               }
           }
           return result;
       }

        /// <summary>
        /// Opens the reading rule editor without a key, for a new rule; when it closes,
        /// OnCloseADDMoveinReadingRule reloads the grid.
        /// </summary>
        public Result OnClickADDMoveinReadingRule()
        {
            Result result = Result.Success;
            result += CallChildApplet(m_MOVEINSETUPREADINGRULEApplet, new EventDelegate(OnCloseADDMoveinReadingRule));
            return result;
        }

        /// <summary>
        /// Reloads the grid from the database whatever the child returns; the arguments are not
        /// read.
        /// </summary>
        public Result OnCloseADDMoveinReadingRule(params object[] p_objADDMoveInReadingRule)
        {
            Result result = Result.Success;
            result += LoadMoveInReadingRule();
            return result;
        }

        /// <summary>
        /// Opens the editor for the first key passed in, converted to int. With no keys, nothing
        /// opens. The same close handler reloads the grid afterwards.
        /// </summary>
        public Result OnClickModifyMoveinReadingRule(params object[] p_objUpdatedMoveInReadingRuleKeys)
        {
            Result result = Result.Success;
            if (p_objUpdatedMoveInReadingRuleKeys != null && p_objUpdatedMoveInReadingRuleKeys.Length > 0)
            {
                result += CallChildApplet(m_MOVEINSETUPREADINGRULEApplet, new EventDelegate(OnCloseADDMoveinReadingRule), Converter.CastToInt(p_objUpdatedMoveInReadingRuleKeys[0]));
            }
            return result;
        }

        /// <summary>
        /// Deletes the rule of the first deleted grid key from the database at once, unlike help
        /// rows, which wait for Save. The rule is loaded first so that Delete acts on the stored
        /// record. The grid is reloaded after any success, including when no grid state was posted.
        /// </summary>
        public Result OnClickDeleteMoveinReadingRule()
        {
            Result result = Result.Success;
            GridState gridState = (GridState)GetControlValueContaining(m_MOVEINREADINGRULEGrid);
            if (gridState != null)
            {
                IMoveInReadingRule objMoveInReadingRule = NewComponent(m_MOVEINREADINGRULEMoniker) as IMoveInReadingRule;
                if (objMoveInReadingRule != null)
                {
                    objMoveInReadingRule.MoveInReadingRuleKey = Converter.CastToInt(gridState.DeletedKeys[0]);
                    result += objMoveInReadingRule.LoadByKey();
                    if (result.IsSuccess)
                    {
                        result += objMoveInReadingRule.Delete();
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnClickDeleteMoveinReadingRuleNullObj", this));
                }
            }
            if (result.IsSuccess)
            {
                result += LoadMoveInReadingRule();
            }
            return result;
        }
        
        #endregion

        #region Modify tab

        /// <summary>
        /// Same as OnClickConfigurationLink, but for the Modify tab's section grid:
        /// gcModifySectionID is parsed as ModifyMoveInSetupConfiguration, and both of its applets
        /// receive the setup key.
        /// </summary>
        public Result OnClickModifyConfigurationLink()
        {
            Result result = Result.Success;
            string strSelectedRowID = NullDefault.StringDefault;
            result += GetConfigurationID(MODIFYSECTIONS_GRID, "gcModifySectionID", out strSelectedRowID);
            if (result.IsSuccess)
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    ModifyMoveInSetupConfiguration enumLink = (ModifyMoveInSetupConfiguration)Enum.Parse(typeof(ModifyMoveInSetupConfiguration), strSelectedRowID.ToUpper());
                    switch (enumLink)
                    {
                        case (ModifyMoveInSetupConfiguration.CONFIRMATIONCONTACTINFO):
                            result += CallChildApplet(MODIFYCONFIRMCONTACT_APPLET, new EventDelegate(OnCloseConfigurationWindows), objMoveInSetup.MoveInSetupKey);
                            break;
                        case (ModifyMoveInSetupConfiguration.SERVICES):
                            result += CallChildApplet(MODIFYSERVICES_APPLET, new EventDelegate(OnCloseConfigurationWindows), objMoveInSetup.MoveInSetupKey);
                            break;
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in OnClickConfigurationLink().");
                }
            }
            return result;
        }

        /// <summary>
        /// Copies the modify sequence order into the component before FillTab, then rebuilds that
        /// grid from the component, sorted by order, so a rearranged order survives the refill.
        /// </summary>
        public Result OnClickModifyTab(params object[] p_Keys)
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                result += CheckModifyDisplaySequenceGridOrder(ref objMoveInSetup); // keeps an unsaved order when the tab is filled again
            }
            result += FillTab(m_TABCONTROL, "tabPageModify", PagePath + "/" + MODIFYMOVEINSETUP_USERCONTROL);

            if (result.IsSuccess)
            {
                result += RenderDisplayModifySequenceGrid();
            }
            return result;
        }

        
        #endregion

        #region Cancel tab
        /// <summary>
        /// The Cancel tab has a single section, SERVICES; its applet opens with null and reports
        /// back to OnCloseConfigurationWindows.
        /// </summary>
        public Result OnClickCancelConfigurationLink()
        {
            Result result = Result.Success;
            string strSelectedRowID = NullDefault.StringDefault;
            result += GetConfigurationID(CANCELSECTIONS_GRID, "gcCancelSectionID", out strSelectedRowID);
            if (result.IsSuccess)
            {
                IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (objMoveInSetup != null)
                {
                    CancelMoveInSetupConfiguration enumLink = (CancelMoveInSetupConfiguration)Enum.Parse(typeof(CancelMoveInSetupConfiguration), strSelectedRowID.ToUpper());
                    switch (enumLink)
                    {
                        case (CancelMoveInSetupConfiguration.SERVICES):
                            result += CallChildApplet(CANCELSERVICES_APPLET, new EventDelegate(OnCloseConfigurationWindows), null);
                            break;
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Null reference to MoveInSetup object in OnClickCancelConfigurationLink().");
                }
            }
            return result;
        }

        /// <summary>
        /// Fills the Cancel tab and its one-row sequence grid. No order is read back, because
        /// LoadDisplayCancelSequenceGrid gives that row order 1.
        /// </summary>
        public Result OnClickCancelTab(params object[] p_Keys)
        {
            Result result = Result.Success;
            result += FillTab(m_TABCONTROL, "tabPageCancel", PagePath + "/" + CANCELMOVEINSETUP_USERCONTROL);

            if (result.IsSuccess)
            {
                result += RenderDisplayCancelSequenceGrid();
            }
            return result;
        }
        #endregion


        #region BindMoveInHelp
        /// <summary>
        /// Shows the state table in the help grid without DELETE rows, sorted by gcDisplayOrder.
        /// Clone copies the schema but no rows. The selected rows are then added as value arrays in
        /// column order: ID, key, link text, knowledge base key, description, line, order, mode.
        /// That order must match the columns of CreateMoveInHelp.
        /// </summary>
        private Result BindMoveInHelp(DataTable p_dtMoveInHelp)
        {
            Result result = Result.Success;

            // Rows in DELETE mode stay in the state table so that Save can delete them by key, but
            // they are never shown.
            string strFilterExpression = "gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'";
            DataRow[] aryDataRows = p_dtMoveInHelp.Select(strFilterExpression, "gcDisplayOrder ASC");
            DataTable dtMoveInHelp = p_dtMoveInHelp.Clone();
            foreach (DataRow dr in aryDataRows)
            {
                dtMoveInHelp.Rows.Add(new Object[] { Converter.CastToInt(dr["gcMoveInHelpID"]), Converter.CastToInt(dr["gcMoveInHelpKey"]), Converter.CastToString(dr["gcHelpLinkText"]), Converter.CastToInt(dr["gcKnowledgeBaseKey"]), Converter.CastToString(dr["gcKnowledgeBaseDescription"]), dr["gcMoveInLine"], Converter.CastToInt(dr["gcDisplayOrder"]), dr["gcMoveInHelpMode"] });
            }

            // The live Grid control is used when the page has it, and the posted GridState
            // otherwise; when neither is found, an error is returned.
            Grid grdMoveInHelp = FindControl(m_MANAGEMOVEINSETUPGrid) as Grid;
            if (grdMoveInHelp != null)
            {
                result += grdMoveInHelp.AddData(dtMoveInHelp);
            }
            else
            {
                GridState grdMoveInHelpState = GetControlValueContaining(m_MANAGEMOVEINSETUPGrid) as GridState;
                if (grdMoveInHelpState != null)
                {
                    result += grdMoveInHelpState.AddData(dtMoveInHelp);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadGridFromDataTableUnabletoFindGrid", this));
                }

            }
            return result;
        }
        #endregion

        #region FillMoveInHelp
        /// <summary>
        /// Populates a move-in help data row from a grid row
        /// </summary>
        /// <param name="p_drMoveInHelp"></param>
        /// <param name="p_grMoveInHelp"></param>
        /// <param name="p_eMoveInHelpMode"></param>
        /// <returns></returns>
        private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, GridState.GridRow p_grMoveInHelp, MoveInSetupMode p_eMoveInHelpMode)
        {
            Result result = Result.Success;
            try
            {
                // Cells are read by column name and converted. gcMoveInHelpID is not read, so the
                // row keeps the ID the table gave it.
                int iMoveInHelpKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcMoveInHelpKey"].Value);
                string strHelpLinkText = Converter.CastToString(p_grMoveInHelp.Cells["gcHelpLinkText"].Value);
                int iKnowledgeBaseKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcKnowledgeBaseKey"].Value);
                string strKnowledgeBaseDescription = Converter.CastToString(p_grMoveInHelp.Cells["gcKnowledgeBaseDescription"].Value);
                int iDisplayOrder = Converter.CastToInt(p_grMoveInHelp.Cells["gcDisplayOrder"].Value);
                result += FillMoveInHelp(ref p_drMoveInHelp, iMoveInHelpKey, strHelpLinkText, iKnowledgeBaseKey, strKnowledgeBaseDescription, iDisplayOrder, p_eMoveInHelpMode);
            }
            catch
            {
                // A missing cell or a failed conversion ends up here as an error result, not an
                // exception.
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDateRow", this));
            }
            return result;
        }

        /// <summary>
        /// Populates a move-in help data row from the given values
        /// </summary>
        /// <param name="p_drMoveInHelp"></param>
        /// <param name="p_iMoveInHelpKey"></param>
        /// <param name="p_sHelpLinkText"></param>
        /// <param name="p_iKnowledgeBaseKey"></param>
        /// <param name="p_sKnowledgeBaseDescription"></param>
        /// <param name="p_iDisplayOrder"></param>
        /// <param name="p_eMoveInHelpMode"></param>
        /// <returns></returns>
        private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, int p_iMoveInHelpKey, string p_sHelpLinkText, int p_iKnowledgeBaseKey, string p_sKnowledgeBaseDescription, int p_iDisplayOrder, MoveInSetupMode p_eMoveInHelpMode)
        {
            Result result = Result.Success;
            try
            {
                // The key, link text, knowledge base and order are overwritten, while the
                // read-only ID column is left alone.
                p_drMoveInHelp["gcMoveInHelpKey"] = p_iMoveInHelpKey;
                p_drMoveInHelp["gcHelpLinkText"] = p_sHelpLinkText;
                p_drMoveInHelp["gcKnowledgeBaseKey"] = p_iKnowledgeBaseKey;
                p_drMoveInHelp["gcKnowledgeBaseDescription"] = p_sKnowledgeBaseDescription;
                p_drMoveInHelp["gcDisplayOrder"] = p_iDisplayOrder;
                // An ADD row keeps ADD whatever mode is passed, so editing a row before it is
                // saved still inserts it. Example: a row added as ADD and then updated with mode
                // UPDATE stays ADD. A row loaded as NONE and then updated becomes UPDATE.
                if (!p_drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
                {
                    p_drMoveInHelp["gcMoveInHelpMode"] = p_eMoveInHelpMode;
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDateRow", this));
            }
            return result;
        }
        #endregion


        #region Manage Move In Setup Tab
        /// <summary>
        /// Writes each row's gcSectionOrder from the posted display sequence grid into the matching
        /// order field of the component, choosing the field by parsing gcSectionId as
        /// MoveInSetupConfiguration. Without posted grid data nothing changes, and the orders stay
        /// as loaded. Any failure, such as an unknown section ID, is caught and returned as an
        /// error. Example: rows ADDRESS=2 and CONTACT=1 set OrderForAddressSection to 2 and
        /// OrderForContactSection to 1.
        /// </summary>
        private Result CheckDisplaySequenceGridOrder(ref IMoveInSetup p_objMoveInSetup)
        {
            Result result = Result.Success;
            try
            {
                GridState grdDisplaySequence = GetControlValueContaining(m_MOVEINSETUPDISPLAYSEQUENCEGrid) as GridState;
                if (grdDisplaySequence != null && grdDisplaySequence.DataSource != null)
                {
                    foreach (DataRow dr in grdDisplaySequence.Data.Table.Rows)
                    {
                        MoveInSetupConfiguration enumLink = (MoveInSetupConfiguration)Enum.Parse(typeof(MoveInSetupConfiguration), Converter.CastToString(dr["gcSectionId"]).ToUpper());
                        switch (enumLink)
                        {
                            case (MoveInSetupConfiguration.CONTACT):
                                p_objMoveInSetup.OrderForContactSection = Converter.CastToInt(dr["gcSectionOrder"]);
                                break;
                            case (MoveInSetupConfiguration.ADDRESS):
                                p_objMoveInSetup.OrderForAddressSection = Converter.CastToInt(dr["gcSectionOrder"]);
                                break;
                            case (MoveInSetupConfiguration.MOVEINDATE):
                                p_objMoveInSetup.OrderForMoveInDateSection = Converter.CastToInt(dr["gcSectionOrder"]);
                                break;
                            case (MoveInSetupConfiguration.OPTIONALSERVICES):
                                p_objMoveInSetup.OrderForOptionalServicesSection = Converter.CastToInt(dr["gcSectionOrder"]);
                                break;
                            case (MoveInSetupConfiguration.PROVIDEDSERVICES):
                                p_objMoveInSetup.OrderForProvidedServicesSection = Converter.CastToInt(dr["gcSectionOrder"]);
                                break;
                        }
                    }
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("CheckDisplaySequenceGridOrderErrorAssigningOrder", this));
            }
            return result;
        }
        /// <summary>
        /// Reads gcSectionId of the first selected row of the Initialize sequence grid. When no
        /// grid state was posted, the out value stays NullDefault.StringDefault and an error is
        /// returned, and callers check IsSuccess before parsing it.
        /// </summary>
        private Result GetConfigurationID(out string p_sSelectedRowID)
        {
            Result result = Result.Success;
            string strSelectedRowID = NullDefault.StringDefault;
            GridState grdDisplaySequence = GetControlValueContaining(m_MOVEINSETUPDISPLAYSEQUENCEGrid) as GridState;
            if (grdDisplaySequence != null)
            {
                strSelectedRowID = Converter.CastToString(grdDisplaySequence.SelectedRows[0].Cells["gcSectionId"].Value);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("GetConfigurationIDUnabletoFindGrid", this));
            }
            p_sSelectedRowID = strSelectedRowID;
            return result;
        }
        #endregion

        #region RenderDisplaySequenceGrid
        /// <summary>
        /// Builds the five-section table from the component's order fields, which
        /// GetDisplaySequence sorts ascending, and binds it to the live grid. The grid control must
        /// exist, so this runs after FillTab.
        /// </summary>
        private Result RenderDisplaySequenceGrid()
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                DataTable dtMoveInSetup = null;
                result += objMoveInSetup.GetDisplaySequence(ref dtMoveInSetup);
                if (result.IsSuccess)
                {
                    Grid grdDisplaySequence = FindControl(m_MOVEINSETUPDISPLAYSEQUENCEGrid) as Grid;
                    if (grdDisplaySequence != null)
                    {
                        result += grdDisplaySequence.AddData(dtMoveInSetup);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("RenderDisplaySequenceGridUnabletoFindGrid", this));
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("RenderDisplaySequenceGridNullObj", this));
            }
            return result;
        }
        #endregion
        #region LoadMoveInSetup
        /// <summary>
        /// Works on the first record the collection loads. When there is none, a record is added
        /// with the constructor defaults (sections 1 to 5, modify sections 1 and 2) and the
        /// server's current date, and Add gives it its key. Every later handler then edits that one
        /// record.
        /// </summary>
        private Result LoadMoveInSetup()
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                IMoveInSetupCollection objMoveInSetupCol = ServerApplication.NewComponent(m_MOVEINSETUPSMoniker, CurrentUser) as IMoveInSetupCollection;
                if (objMoveInSetupCol != null)
                {
                    result += objMoveInSetupCol.Load();
                    if (result.IsSuccess)
                    {
                        if (objMoveInSetupCol.Count > 0) //load the first MoveInSetup key
                        {
                            objMoveInSetup.MoveInSetupKey = (objMoveInSetupCol[0] as IMoveInSetup).MoveInSetupKey;
                            result += objMoveInSetup.LoadByKey();

                        }
                        else // Add Default Record
                        {
                            objMoveInSetup.AddedDateTime = ServerApplication.GetDateNow();
                            result += objMoveInSetup.Add();
                            // A failed Add gets a second, localized error on top of the result
                            // from Add.
                            if (!result.IsSuccess)
                            {
                                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadMoveInSetupUnabletoAddRecord", this));
                            }
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadMoveInSetupLoadFailed", this));
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadMoveInSetupUnabletoLoadCollection", this));
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadMoveInSetupNullObj", this));
            }
            return result;
        }
        #endregion

        #region LoadMoveInReadingRule
        /// <summary>
        /// Rebuilds the reading rule grid from the database in three steps: an empty table, rows
        /// from the collection, then binding. Each step runs only if the previous one succeeded.
        /// </summary>
        private Result LoadMoveInReadingRule()
        {
            Result result = Result.Success;
            DataTable dtMoveInReadingRule = new DataTable();
            result += CreateMoveInReadingRule(dtMoveInReadingRule);
            if (result.IsSuccess)
            {
                result += FillMoveInReadingRule(dtMoveInReadingRule);
            }
            if (result.IsSuccess)
            {
                result += BindMoveInReadingRule(dtMoveInReadingRule);
            }
            return result;
        }
        
        /// <summary>
        /// Schema of the reading rule grid: the key as primary key, the description, and the order
        /// stored as text. The key constraint makes Rows.Add in FillMoveInReadingRule fail on a
        /// duplicate key.
        /// </summary>
        private Result CreateMoveInReadingRule(DataTable p_dtMoveInReadingRule)
        {
            Result result = Result.Success;
            p_dtMoveInReadingRule.Columns.Add(new DataColumn("gcMoveInReadingRuleKey", typeof(int)));
            p_dtMoveInReadingRule.PrimaryKey = new DataColumn[1]{p_dtMoveInReadingRule.Columns["gcMoveInReadingRuleKey"]};
            p_dtMoveInReadingRule.Columns.Add(new DataColumn("gcMoveInReadingRuleDesc", typeof(string)));
            p_dtMoveInReadingRule.Columns.Add(new DataColumn("gcMoveInReadingRuleOrder", typeof(string)));
            p_dtMoveInReadingRule.AcceptChanges();
            return result;
        }


        /// <summary>
        /// Loads all rules ordered by RuleOrder and adds one row per rule whose description is not
        /// empty. A failed Rows.Add adds an error, but the loop continues with the next rule.
        /// </summary>
        private Result FillMoveInReadingRule(DataTable p_dtMoveInReadingRule)
        {
            Result result = Result.Success;
            IMoveInReadingRuleCollection objMoveInReadingRuleCol = NewComponent(m_MOVEINREADINGRULESMoniker, CurrentUser) as IMoveInReadingRuleCollection;
            if (objMoveInReadingRuleCol != null)
            {
                objMoveInReadingRuleCol.SetOrderBy("RuleOrder");
                result += objMoveInReadingRuleCol.Load();
                if (result.IsSuccess)
                {
                    string strDescription = NullDefault.StringDefault;
                    foreach (IMoveInReadingRule objMoveInReadingRule in objMoveInReadingRuleCol)
                    {
                        result += GetReadingRuleDescription(objMoveInReadingRule, out strDescription);
                        // Rows are added only while the whole result is still a success, so after
                        // one failed description no further rows are added.
                        if (result.IsSuccess && strDescription.Length > 0)
                        {
                            try
                            {
                                p_dtMoveInReadingRule.Rows.Add(objMoveInReadingRule.MoveInReadingRuleKey, strDescription, objMoveInReadingRule.RuleOrder);
                            }
                            catch
                            {
                                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("FillMoveInReadingRuleFailtoLoadDateTable", this));
                            }
                        }
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("FillMoveInReadingRuleNullObj", this));
            }
            return result;
        }

        /// <summary>
        /// Binds to the live Grid when the page has it, and to the posted GridState otherwise. When
        /// neither exists, nothing is bound and success is still returned.
        /// </summary>
        private Result BindMoveInReadingRule(DataTable p_dtMoveInReadingRule)
        {
            Result result = Result.Success;

            #region Find grid
            Object objMoveInReadingRuleGrid = FindControl(m_MOVEINREADINGRULEGrid);
            if (objMoveInReadingRuleGrid != null)
            {
                Grid grdMoveInReadingRule = objMoveInReadingRuleGrid as Grid;
                grdMoveInReadingRule.AddData(p_dtMoveInReadingRule);
            }
            else
            {
                objMoveInReadingRuleGrid = GetControlValueContaining(m_MOVEINREADINGRULEGrid);
                if (objMoveInReadingRuleGrid != null)
                {
                    GridState grdMoveInReadingRule = objMoveInReadingRuleGrid as GridState;
                    grdMoveInReadingRule.AddData(p_dtMoveInReadingRule);
                }
            }
            #endregion

            return result;
        }

        /// <summary>
        /// Builds a localized description. FindRecentReading and FindOldestReading receive the days
        /// from the move-in date and the localized day type, Business or Calendar, while
        /// CreateException takes no values. Example: a most-recent-reading rule with 5 business
        /// days passes "5" and the Business string.
        /// </summary>
        private Result GetReadingRuleDescription(IMoveInReadingRule p_objMoveInReadingRule, out string p_sDescription)
        {
            Result result = Result.Success;
            p_sDescription = NullDefault.StringDefault;
            string sCalculatedType = NullDefault.StringDefault;

            // A day type that is neither Business nor Calendar leaves sCalculatedType at
            // NullDefault.StringDefault.
            if (p_objMoveInReadingRule.CalculateDaysType == CalculateDaysType_CB.Business)
            {
                sCalculatedType = ServerApplication.Strings.LoadLocalString("Business", this);
            }
            else if (p_objMoveInReadingRule.CalculateDaysType == CalculateDaysType_CB.Calendar)
            {
                sCalculatedType = ServerApplication.Strings.LoadLocalString("Calendar", this);
            }

            if (p_objMoveInReadingRule.RuleDefinition == FindMeterReadingRule.FindMostRecentReading)
            {
                p_sDescription = ServerApplication.Strings.LoadLocalString("FindRecentReading", this, p_objMoveInReadingRule.DaysFromMoveInDate.ToString(), sCalculatedType);
            }

            else if (p_objMoveInReadingRule.RuleDefinition == FindMeterReadingRule.SearchForOldestReading)
            {
                p_sDescription = ServerApplication.Strings.LoadLocalString("FindOldestReading", this, p_objMoveInReadingRule.DaysFromMoveInDate.ToString(), sCalculatedType);
            }
            else if (p_objMoveInReadingRule.RuleDefinition == FindMeterReadingRule.CreateException)
            {
                p_sDescription = ServerApplication.Strings.LoadLocalString("CreateException", this);
            }
            return result;
        }
        #endregion

        /// <summary>
        /// Schema of the help state table. gcMoveInHelpID is a read-only, unique, auto-increment
        /// primary key that starts at 1000 with step 1, so rows added one after another get 1000,
        /// 1001 and 1002. It identifies rows only on the page, while the stored key is
        /// gcMoveInHelpKey. New rows default to line ManageMoveInSetup and mode NONE.
        /// </summary>
        private Result CreateMoveInHelp(out DataTable p_dtMoveInHelp)
        {
            Result result = Result.Success;
            p_dtMoveInHelp = new DataTable();
            try
            {
                DataColumn[] aryDataColumn = new DataColumn[1];
                DataColumn dcMoveInHelpID = new DataColumn("gcMoveInHelpID", typeof(int));
                dcMoveInHelpID.ReadOnly = true;
                dcMoveInHelpID.AutoIncrement = true;
                dcMoveInHelpID.AutoIncrementSeed = 1000;
                dcMoveInHelpID.AutoIncrementStep = 1;
                dcMoveInHelpID.Unique = true;

                aryDataColumn[0] = dcMoveInHelpID;
                DataColumn dcMoveInLine = new DataColumn("gcMoveInLine", typeof(string));
                dcMoveInLine.DefaultValue = Converter.CastToString(MoveInHelpLines.ManageMoveInSetup);
                DataColumn dcMoveInHelpMode = new DataColumn("gcMoveInHelpMode", typeof(string));
                dcMoveInHelpMode.DefaultValue = MoveInSetupMode.NONE;

                p_dtMoveInHelp.Columns.Add(dcMoveInHelpID);
                p_dtMoveInHelp.Columns.Add(new DataColumn("gcMoveInHelpKey", typeof(int)));
                p_dtMoveInHelp.Columns.Add(new DataColumn("gcHelpLinkText", typeof(string)));
                p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseKey", typeof(int)));
                p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseDescription", typeof(string)));
                p_dtMoveInHelp.Columns.Add(dcMoveInLine);
                p_dtMoveInHelp.Columns.Add(new DataColumn("gcDisplayOrder", typeof(int)));
                p_dtMoveInHelp.Columns.Add(dcMoveInHelpMode);
                // Making the ID the primary key is what lets Rows.Find in the update and delete
                // handlers look a row up by the grid's ID.
                p_dtMoveInHelp.PrimaryKey = aryDataColumn;
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("CreateMoveInHelpUnabletoCreateDataTable", this));
            }
            return result;
        }



        #region Gird Rearrange Events

        /// <summary>
        /// After the base handler, the display sequence and modify section grids are skipped,
        /// because their orders are read from the posted grids on tab change and on Save. The
        /// reading rule grid is saved to the database at once, and any other grid is handled as the
        /// help grid. IDs are matched with Contains against the posted grid's ID.
        /// </summary>
        public override Result GridRearrangeClosed(params object[] args)
        {
            Result result = Result.Success;
            result += base.GridRearrangeClosed(args);
            if (result.IsSuccess && !((GridState)args[0]).ID.Contains(m_MOVEINSETUPDISPLAYSEQUENCEGrid) && !((GridState)args[0]).ID.Contains(MODIFYSECTIONS_GRID))
            {
                if (((GridState)args[0]).ID.Contains(m_MOVEINREADINGRULEGrid))
                {
                    result += SaveMoveInReadingRuleRearrange();
                }
                else
                {
                    result += MoveInGridRearrange();
                }
            }

            return result;
        }

        /// <summary>
        /// Replaces the table's rows with the stored help rows of the ManageMoveInSetup line, each
        /// in mode NONE, with its display order taken from the store. Clear keeps the schema, and
        /// the IDs come from the auto-increment column. When filling one row fails, the error is
        /// added to the result, but the row is still added.
        /// </summary>
        private Result LoadMoveInHelp(DataTable p_dtMoveInSetup)
        {
            Result result = Result.Success;
            IMoveInHelpCollection objMoveInHelpCol = ServerApplication.NewComponent(m_MOVEINHELPSMoniker, CurrentUser) as IMoveInHelpCollection;
            if (objMoveInHelpCol != null)
            {
                result += objMoveInHelpCol.LoadMoveInHelp(MoveInHelpLines.ManageMoveInSetup);
                if (result.IsSuccess)
                {
                    p_dtMoveInSetup.Clear();
                    foreach (IMoveInHelp objMoveInHelp in objMoveInHelpCol)
                    {
                        DataRow drMoveInSetup = p_dtMoveInSetup.NewRow();
                        result += FillMoveInHelp(ref drMoveInSetup, objMoveInHelp.MoveInHelpKey, objMoveInHelp.HelpLinkText, objMoveInHelp.KnowledgeBase.KnowledgeBaseKey, objMoveInHelp.KnowledgeBase.Description, objMoveInHelp.DisplayOrder, MoveInSetupMode.NONE);
                        p_dtMoveInSetup.Rows.Add(drMoveInSetup);
                    }
                    p_dtMoveInSetup.AcceptChanges();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("LoadMoveInHelpUnabletoLoadCollection", this));
            }
            return result;
        }

        /// <summary>
        /// Reuses the state table whenever one exists; otherwise it builds the schema and loads the
        /// rows from the database. The table is bound and then saved back to state, so the add,
        /// update, delete and rearrange handlers find it later.
        /// </summary>
        private Result RenderMoveInHelpGrid()
        {
            Result result = Result.Success;
            DataTable dtMoveInHelp = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable; // unsaved rows, when the tab is filled again
            if (dtMoveInHelp == null)
            {
                result += CreateMoveInHelp(out dtMoveInHelp);
                if (result.IsSuccess)
                {
                    result += LoadMoveInHelp(dtMoveInHelp);
                }
            }
            if (result.IsSuccess)
            {
                result += BindMoveInHelp(dtMoveInHelp);
            }
            if (result.IsSuccess)
            {
                SaveStateValue(m_SVMANAGEMOVEINSETUPDataTable, dtMoveInHelp);
            }
            return result;
        }

        /// <summary>
        /// Finds the posted help grid by scanning the control values for a key that contains the
        /// grid name and holds a GridState, taking the first match. It then sets gcKnowledgeBaseKey
        /// in the row the grid calls _EDITOR_RECORD_. When no grid matches, nothing changes and
        /// success is returned.
        /// </summary>
        private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey)
        {
            Result result = Result.Success;
            GridState grdMoveInHelp = null;
            try
            {
                IDictionaryEnumerator dicEnumerator = VContext.ControlValues.GetEnumerator();
                while (dicEnumerator.MoveNext())
                {
                    if (Converter.CastToString(dicEnumerator.Key).Contains(m_MANAGEMOVEINSETUPGrid) 
                        && dicEnumerator.Value is GridState)
                    {
                        grdMoveInHelp = (GridState)dicEnumerator.Value;
                        break;
                    }
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("SetKnowledgeBaseKeyErrorSettingKey", this));
            }
            if (result.IsSuccess && grdMoveInHelp != null)
            {
                result += grdMoveInHelp.SetCellValue("_EDITOR_RECORD_", grdMoveInHelp.Columns["gcKnowledgeBaseKey"], p_iKnowledgeBaseKey);
            }

            return result;
        }

        /// <summary>
        /// Renumbers the visible rows in their current order, counting up by one from
        /// NullDefault.IntDefault. A row whose number changes and whose mode is NONE becomes
        /// UPDATE, so Save writes its new order; ADD and UPDATE rows keep their mode. Example, with
        /// d for NullDefault.IntDefault: orders 3, 7 and 1004 become d+1, d+2 and d+3, in that
        /// order.
        /// </summary>
        private Result SetMoveInHelpDisplayOrder(DataTable p_dtMoveInHelp)
        {
            Result result = Result.Success;
            int iMoveInHelpOrder = NullDefault.IntDefault;
            try
            {
                DataRow[] aryMoveInHelpDataRows = p_dtMoveInHelp.Select("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");
                foreach (DataRow dr in aryMoveInHelpDataRows)
                {
                    iMoveInHelpOrder++;
                    // The new number is boxed and compared with the stored value, so only a real
                    // change marks the row.
                    if (!dr["gcDisplayOrder"].Equals(iMoveInHelpOrder))
                    {
                        dr["gcDisplayOrder"] = iMoveInHelpOrder;
                        if (dr["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.NONE)))
                        {
                            dr["gcMoveInHelpMode"] = MoveInSetupMode.UPDATE;
                        }
                    }
                }
                // Commits the row states, which also removes a row deleted with Delete before this
                // call.
                p_dtMoveInHelp.AcceptChanges();
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("SetMoveInHelpDisplayOrderUnabletoSetOrder", this));
            }
            return result;
        }

        #endregion

        #region Finalize Tab
        /// <summary>
        /// Copies the posted rbFinalize value into FinalizeWithActiveAccount. When the radio was
        /// not posted, for example because the Finalize tab was never filled, the field keeps its
        /// value.
        /// </summary>
        private Result SetActiveAccount(ref IMoveInSetup p_objMoveInSetup)
        {
            Result result = Result.Success;
            Object objFinalizeControl = GetControlValueContaining(m_FINALIZERadioButton);
            if (objFinalizeControl != null)
            {
                if ((bool)objFinalizeControl)
                {
                    p_objMoveInSetup.FinalizeWithActiveAccount = true;
                }
                else
                {
                    p_objMoveInSetup.FinalizeWithActiveAccount = false;
                }
            }
            return result;
        }
        /// <summary>
        /// Copies the order of the posted help grid into the state table. Each posted row is
        /// matched by gcMoveInHelpID among ManageMoveInSetup rows that are not in DELETE mode. Its
        /// order is copied when it differs, and a row in mode NONE becomes UPDATE whether or not
        /// its order changed. The table is then rebound and saved to state.
        /// </summary>
        private Result MoveInGridRearrange()
        {
            Result result = Result.Success;
            DataTable dtManageMoveInSetup = GetStateValue(m_SVMANAGEMOVEINSETUPDataTable) as DataTable;
            if (dtManageMoveInSetup != null)
            {
                GridState grdManageMoveInSetup = GetControlValueContaining(m_MANAGEMOVEINSETUPGrid) as GridState;
                if (grdManageMoveInSetup != null)
                {
                    foreach (DataRow drMoveInHelp in grdManageMoveInSetup.Data.Table.Rows)
                    {
                        // The ID is placed in the filter without quotes, because gcMoveInHelpID is
                        // an int column.
                        DataRow[] aryManageMoveInSetupDataRows = dtManageMoveInSetup.Select("gcMoveInLine = '" + MoveInHelpLines.ManageMoveInSetup + "' AND gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE +
                                                                                            "' AND gcMoveInHelpID = " + drMoveInHelp["gcMoveInHelpID"]);
                        aryManageMoveInSetupDataRows[0].BeginEdit();
                        if (Converter.CastToInt(drMoveInHelp["gcDisplayOrder"]) != Converter.CastToInt(aryManageMoveInSetupDataRows[0]["gcDisplayOrder"]))
                        {
                            aryManageMoveInSetupDataRows[0]["gcDisplayOrder"] = drMoveInHelp["gcDisplayOrder"];
                        }
                        if (aryManageMoveInSetupDataRows[0]["gcMoveInHelpMode"].Equals(((MoveInSetupMode.NONE)).ToString()))
                        {
                            aryManageMoveInSetupDataRows[0]["gcMoveInHelpMode"] = MoveInSetupMode.UPDATE;
                        }
                        aryManageMoveInSetupDataRows[0].EndEdit();
                    }
                }
                if (result.IsSuccess)
                {
                    result += BindMoveInHelp(dtManageMoveInSetup);
                }
                if (result.IsSuccess)
                {
                    SaveStateValue(m_SVMANAGEMOVEINSETUPDataTable, dtManageMoveInSetup);
                }
            }
            return result;
        }

        /// <summary>
        /// Writes the rearranged order of every reading rule row to the database at once. For each
        /// row it loads the rule by key, sets RuleOrder from gcMoveInReadingRuleOrder and updates
        /// it. A single component is reused, and Clear resets it between rows. Once one row fails,
        /// the result stays failed, so later rows are still loaded but not updated, and the grid is
        /// reloaded only when every row succeeded.
        /// </summary>
        private Result SaveMoveInReadingRuleRearrange()
        {
            Result result = Result.Success;
            // Here the grid name is passed through GetDecoratedName before the lookup.
            GridState grdMoveInReadingRule = GetControlValueContaining(GetDecoratedName(m_MOVEINREADINGRULEGrid)) as GridState;
            IMoveInReadingRule objMoveinReadingRule = NewComponent(m_MOVEINREADINGRULEMoniker, CurrentUser) as IMoveInReadingRule;
            if (objMoveinReadingRule != null)
            {
                foreach (DataRow dr in grdMoveInReadingRule.Data.Table.Rows)
                {
                    objMoveinReadingRule.MoveInReadingRuleKey = Converter.CastToInt(dr["gcMoveInReadingRuleKey"]);
                    result += objMoveinReadingRule.LoadByKey();
                    if (result.IsSuccess)
                    {
                        objMoveinReadingRule.RuleOrder = Converter.CastToInt(dr["gcMoveInReadingRuleOrder"]);
                        result += objMoveinReadingRule.Update();
                    }
                    if (result.IsSuccess)
                    {
                        result += objMoveinReadingRule.Clear();
                    }
                }
                if (result.IsSuccess)
                {
                    result += LoadMoveInReadingRule();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, Welririx.Core.ServerApplication.Strings.LoadLocalString("SaveMoveInReadingRuleReaarangeNullComponent", this));
            }
            return result;
        }
        #endregion

        #region Modify Tab
        /// <summary>
        /// Like CheckDisplaySequenceGridOrder, but for the Modify tab: gcModifySectionID chooses
        /// which of the two order fields receives gcModifySectionOrder. A failure returns an error
        /// instead of throwing.
        /// </summary>
        private Result CheckModifyDisplaySequenceGridOrder(ref IMoveInSetup moveInSetup)
        {
            Result result = Result.Success;
            try
            {
                GridState grdDisplaySequence = GetControlValueContaining(MODIFYSECTIONS_GRID) as GridState;
                if (grdDisplaySequence != null && grdDisplaySequence.DataSource != null)
                {
                    foreach (DataRow dr in grdDisplaySequence.Data.Table.Rows)
                    {
                        ModifyMoveInSetupConfiguration enumLink = (ModifyMoveInSetupConfiguration)Enum.Parse(typeof(ModifyMoveInSetupConfiguration), Converter.CastToString(dr["gcModifySectionID"]).ToUpper());
                        switch (enumLink)
                        {
                            case (ModifyMoveInSetupConfiguration.CONFIRMATIONCONTACTINFO):
                                moveInSetup.OrderForConfirmContactInfoSection = Converter.CastToInt(dr["gcModifySectionOrder"]);
                                break;
                            case (ModifyMoveInSetupConfiguration.SERVICES):
                                moveInSetup.OrderForServicesSection = Converter.CastToInt(dr["gcModifySectionOrder"]);
                                break;
                        }
                    }
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to retrieve the gridstate for Modify Display Sequence grid in CheckModifyDisplaySequenceGridOrder().");
            }
            return result;
        }

        /// <summary>
        /// General form of GetConfigurationID: it reads columnID from the first selected row of
        /// gridID and leaves NullDefault.StringDefault when the grid state is missing.
        /// </summary>
        private Result GetConfigurationID(string gridID, string columnID, out string selectedRowID)
        {
            Result result = Result.Success;
            selectedRowID = NullDefault.StringDefault;
            GridState grdDisplaySequence = GetControlValueContaining(gridID) as GridState;
            if (grdDisplaySequence != null)
            {
                selectedRowID = Converter.CastToString(grdDisplaySequence.SelectedRows[0].Cells[columnID].Value);
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to retrieve the Display Sequence grid in GetConfigurationID().");
            }
            return result;
        }
        
        /// <summary>
        /// Builds the two Modify section rows from the component's orders, then sorts them: rows
        /// are selected from a copy ordered by gcModifySectionOrder, the original is cleared, and
        /// the rows are added back in that order. Example: confirm contact at 2 and services at 1
        /// put services first. The Configure and details texts are localized.
        /// </summary>
        private Result LoadDisplayModifySequenceGrid(IMoveInSetup moveInSetup, out DataTable displaySequence)
        {
            Result result = Result.Success;
            displaySequence = new DataTable();

            try
            {
                displaySequence.Columns.Add(new DataColumn("gcModifySectionOrder", typeof(int)));
                displaySequence.Columns.Add(new DataColumn("gcModifyConfigure", typeof(string)));
                displaySequence.Columns.Add(new DataColumn("gcModifySectionID", typeof(string)));
                displaySequence.Columns.Add(new DataColumn("gcModifySectionDetails", typeof(string)));
                displaySequence.Rows.Add(new Object[] {moveInSetup.OrderForConfirmContactInfoSection,ServerApplication.Strings.LoadLocalString("Configure",this), ModifyMoveInSetupConfiguration.CONFIRMATIONCONTACTINFO, ServerApplication.Strings.LoadLocalString("ModifyConfirmContactInfo",this)});
                displaySequence.Rows.Add(new Object[] { moveInSetup.OrderForServicesSection, ServerApplication.Strings.LoadLocalString("Configure", this), ModifyMoveInSetupConfiguration.SERVICES, ServerApplication.Strings.LoadLocalString("ModifyServices", this) });

                DataTable displayModifySequenceDataTable = displaySequence.Copy();
                DataRow[] tempRows = displayModifySequenceDataTable.Select(NullDefault.StringDefault, "gcModifySectionOrder asc");
                displaySequence.Clear();
                foreach (DataRow row in tempRows)
                {
                    displaySequence.Rows.Add(row.ItemArray);
                }
            }
            catch (Exception ex)
            {
                // Any failure while building the table is returned with the exception attached,
                // and the out table may then be partly filled.
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error loading the display sequence for Modify Sections in LoadDisplaySequenceGrid().", ex);
            }
            return result;
        }

        private Result RenderDisplayModifySequenceGrid()
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                DataTable dtMoveInSetup = null;
                result += LoadDisplayModifySequenceGrid(objMoveInSetup, out dtMoveInSetup);
                if (result.IsSuccess)
                {
                    Grid grdDisplaySequence = FindControl(MODIFYSECTIONS_GRID) as Grid;
                    if (grdDisplaySequence != null)
                    {
                        result += grdDisplaySequence.AddData(dtMoveInSetup);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to retrieve the Modify Section grid in RenderDisplayModifySequenceGrid().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to retrieve the MoveInSetup component in RenderDisplayModifySequenceGrid().");
            }
            return result;
        }
        #endregion

        #region Cancel Tab
        
        /// <summary>
        /// The Cancel tab has a single section, SERVICES, given order 1 each time the table is
        /// built.
        /// </summary>
        private Result LoadDisplayCancelSequenceGrid(IMoveInSetup moveInSetup, out DataTable displaySequence)
        {
            Result result = Result.Success;
            displaySequence = new DataTable();

            try
            {
                displaySequence.Columns.Add(new DataColumn("gcCancelSectionOrder", typeof(int)));
                displaySequence.Columns.Add(new DataColumn("gcCancelConfigure", typeof(string)));
                displaySequence.Columns.Add(new DataColumn("gcCancelSectionID", typeof(string)));
                displaySequence.Columns.Add(new DataColumn("gcCancelSectionDetails", typeof(string)));
                displaySequence.Rows.Add(new Object[]  {1, ServerApplication.Strings.LoadLocalString("Configure", this), CancelMoveInSetupConfiguration.SERVICES, ServerApplication.Strings.LoadLocalString("CancelServices", this) });
            }
            catch (Exception ex)
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Error loading the display sequence for Cancel Sections in LoadDisplaySequenceGrid().", ex);
            }
            return result;
        }
       
        /// <summary>
        /// Binds the one-row Cancel table to the live grid, which exists only after FillTab has
        /// loaded the Cancel tab.
        /// </summary>
        private Result RenderDisplayCancelSequenceGrid()
        {
            Result result = Result.Success;
            IMoveInSetup objMoveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (objMoveInSetup != null)
            {
                DataTable dtMoveInSetup = null;
                result += LoadDisplayCancelSequenceGrid(objMoveInSetup, out dtMoveInSetup);
                if (result.IsSuccess)
                {
                    Grid grdDisplaySequence = FindControl(CANCELSECTIONS_GRID) as Grid;
                    if (grdDisplaySequence != null)
                    {
                        result += grdDisplaySequence.AddData(dtMoveInSetup);
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to retrieve the Cancel Section grid in RenderDisplayCancelSequenceGrid().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to retrieve the MoveInSetup component in RenderDisplayCancelSequenceGrid().");
            }
            return result;
        }
        #endregion

        #region ResultCodes
        /// <summary>
        /// ResultCodesApplet used when returning information from the Applet.
        /// </summary>
        public struct ResultCodesApplet
        {
            /// <summary>
            /// A control was not found on the mypage.
            /// </summary>
            public const long NOTFOUNDControl = 0;

            /// <summary>
            /// A component is set to null.
            /// </summary>
            public const long NULLComponent = 1;

            /// <summary>
            /// Fail to load a component
            /// </summary>
            public const long FAILEDLoad = 2;

            /// <summary>
            /// Operation performed failed.
            /// </summary>
            public const long FAILEDOperation = 3;

            /// <summary>
            /// No data found.
            /// </summary>
            public const long NODATAFound = 4;

        }
        #endregion
    }
}
