/*
 * Edits the Move In Help entries of the CANCELFINALIZE line in a modal grid page, working on a
 * DataTable kept in applet state and writing to the database only on save. InitialLoad builds the
 * table, fills it from an IMoveInHelpCollection, binds it to the grid and stores it under
 * "MoveInHelp". The add, update and delete handlers each apply the first changed grid row to that
 * table, track the change in its gcMoveInHelpMode column, store the table again and rebind. Saving
 * renumbers the display order and hands the whole table to IMoveInHelp.ManageMoveInHelp;
 * CleanUpStateSettings discards it.
 */
using System;
using System.Data;
using System.Collections;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;


namespace Welririx.Billing
{
    /// <summary>
    /// MoveInSetupCancelServicesConfiguration Applet
    /// </summary>
    public class MoveInSetupCancelServicesConfigurationApplet : Welririx.UI.Web.ChildVisualApplet
    {
        #region Result Codes.
        /// <summary>
        /// Codes attached to the Critical Results this applet creates; each such Result also
        /// carries a text message.
        /// </summary>
        public struct ResultCodesApplet
        {
            public const long NULLComponent = 0;
            public const long FAILEDOperation = 1;
            public const long NOTFOUNDControl = 2;
        }
        #endregion Result Codes.

        #region Constants.
        private const string MOVEINHELP_MONIKER                     = "Welririx.Billing.MoveInHelp";
        private const string MOVEINHELPS_MONIKER                    = "Welririx.Billing.MoveInHelpCollection";
        /// <summary>
        /// Child applet opened by OnClickKnowledgeBase, with OnCloseKnowledgeBase as its close
        /// callback.
        /// </summary>
        private const string KNOWLEDGEBASE_APPLET                   = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
        /// <summary>
        /// State key of the working DataTable that every handler reads, changes and saves back;
        /// CleanUpStateSettings clears it.
        /// </summary>
        private const string MOVEINHELP_DATATABLE                   = "MoveInHelp";
        /// <summary>
        /// Must equal the grid's ID on the page, because the grid is looked up by this name both as
        /// a control and among the posted control values.
        /// </summary>
        private const string MOVEINHELP_GRID                        = "gdCancelServices";
        private const string PAGE                                   = "MoveInSetupCancelServicesConfiguration.aspx";
        private const int    PAGE_WIDTH                             = 590;
        private const int    PAGE_HEIGHT                            = 225;
        #endregion Constants.

        #region Protected Property Overrides
        protected override string PageUrl
        {
            get { return this.PagePath + "/" + PAGE; }
        }
        #endregion Protected Property Overrides

        #region Constructor.
        public MoveInSetupCancelServicesConfigurationApplet()
            : base()
        { }
        #endregion Constructor.

        #region Overrides.
        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

            // Drops the working table after the base cleanup, so any edits not yet saved through
            // OnSaveCancelServices are lost.
            ClearStateValue(MOVEINHELP_DATATABLE);
        }
        #endregion Overrides.

        #region Public Functions
        /// <summary>
        /// Initializes the page.
        /// </summary>
        public override Result InitView()
        {
            Result result = Result.Success;

            // Only opens the 590 by 225 modal window with a localized title; loading the data is
            // left to InitialLoad.
            result += OpenModalWindow(PageUrl, PAGE_WIDTH, PAGE_HEIGHT, ServerApplication.Strings.LoadLocalString("title", this));

            return result;
        }

        /// <summary>
        /// Initial load.
        /// </summary>
        /// <returns></returns>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();
            if (result.IsSuccess)
            {
                // The grid is filled only after the base load succeeds.
                result += RenderMoveInHelp();
            }

            return result;
        }
        #endregion Public Functions

        #region Event Handlers
        /// <summary>
        /// Opens the knowledge base search.
        /// </summary>
        /// <returns></returns>
        public Result OnClickKnowledgeBase()
        {
            Result result = Result.Success;

            // OnCloseKnowledgeBase is the callback, and it expects a GridState as its first
            // argument.
            result += CallChildApplet(KNOWLEDGEBASE_APPLET, new EventDelegate(OnCloseKnowledgeBase), null);

            return result;
        }

        public Result OnCloseKnowledgeBase(params object[] knowledgeBase)
        {
            Result result = Result.Success;

            // A null or empty argument list, or a first argument that is not a GridState, changes
            // nothing and returns success.
            if (knowledgeBase != null &&
                knowledgeBase.Length > 0 && knowledgeBase[0] is GridState)
            {
                GridState knowledgeBaseGridState = (GridState)knowledgeBase[0];

                int knowledgeBaseKey = Converter.CastToInt(knowledgeBaseGridState.SelectedKey);
                // Keys of 1 or less are reported as a Critical FAILEDOperation and nothing is
                // written.
                if (knowledgeBaseKey > 1)
                {
                    // Takes the description from the first selected row and writes it into the
                    // control value named by VContext.SourceID. Only if that succeeds is the key
                    // stored in the grid's editor record.
                    object knowledgeBaseDescription = knowledgeBaseGridState.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
                    result += SetControlValueContaining(VContext.SourceID, knowledgeBaseDescription);
                    if (result.IsSuccess)
                    {
                        result += SetKnowledgeBaseKey(knowledgeBaseKey);
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical,
                        "Unable to retrive the KnowledgeBase Key in OnCloseKnowledgeBase().");
                }
            }

            return result;
        }

        /// <summary>
        /// Adds a Move In Help to the grid.
        /// </summary>
        /// <returns></returns>
        public Result OnClickCancelServicesAdd()
        {
            Result result = Result.Success;

            // Only the first added row is handled per call; with no added rows the method returns
            // success without touching state.
            GridState controlValue = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
            if (controlValue != null)
            {
                if (controlValue.AddedRows.Count > 0)
                {
                    DataTable dataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
                    if (dataTable != null)
                    {
                        // NewRow assigns the next auto-increment ID, the CANCELFINALIZE line and
                        // mode NONE, which FillMoveInHelp then changes to ADD.
                        DataRow dataRow = dataTable.NewRow();
                        result += FillMoveInHelp(ref dataRow, controlValue.AddedRows[0], MoveInSetupMode.ADD);
                        if (result.IsSuccess)
                        {
                            // Replaces any order typed in the grid with the row's ID. For example,
                            // with three loaded rows (IDs 1000 to 1002) the new row gets ID and
                            // order 1003; SetMoveInHelpDisplayOrder renumbers on save.
                            dataRow["gcDisplayOrder"] = dataRow["gcMoveInHelpID"];
                            dataTable.Rows.Add(dataRow);
                            // AcceptChanges marks the row unchanged, so pending work is tracked
                            // only by the mode column. The table is saved back to state before
                            // rebinding so the next request sees the new row.
                            dataTable.AcceptChanges();
                            SaveStateValue(MOVEINHELP_DATATABLE, dataTable);
                        }

                        if (result.IsSuccess)
                        {
                            result += BindMoveInHelp(ref dataTable);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                            "Unable to get state values in OnClickCancelServicesAdd().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical,
                    "Unable to get Move In Help grid in OnClickCancelServicesAdd().");
            }

            return result;
        }

        /// <summary>
        /// Deletes newly added or marks existing record as deleted in grid based on DeletedKeys.
        /// </summary>
        /// <returns></returns>
        public Result OnClickCancelServicesDelete()
        {
            Result result = Result.Success;

            GridState controlValue = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
            if (controlValue != null)
            {
                // Only DeletedKeys[0] is handled, found through the table's primary key
                // gcMoveInHelpID.
                if (controlValue.DeletedKeys.Count > 0)
                {
                    DataTable dataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
                    if (dataTable != null)
                    {
                        DataRow dataRow = dataTable.Rows.Find(controlValue.DeletedKeys[0]);
                        // A row added in this session has no stored record yet, so it is removed
                        // outright. A loaded row is kept and marked DELETE, which the bind filter
                        // hides and ManageMoveInHelp receives on save.
                        if (dataRow["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
                        {
                            dataRow.Delete();
                        }
                        else
                        {
                            dataRow["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
                        }
                        // For a row removed with Delete, AcceptChanges takes it out of the table
                        // for good.
                        dataTable.AcceptChanges();
                        SaveStateValue(MOVEINHELP_DATATABLE, dataTable);

                        if (result.IsSuccess)
                        {
                            result += BindMoveInHelp(ref dataTable);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                            "Unable to get state values in OnClickCancelServicesDelete().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical,
                    "Unable to get Move In Help grid in OnClickCancelServicesDelete().");
            }

            return result;
        }

        /// <summary>
        /// Updates a Move In Help in the grid.
        /// </summary>
        /// <returns></returns>
        public Result OnClickCancelServicesUpdate()
        {
            Result result = Result.Success;

            GridState controlValue = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
            if (controlValue != null)
            {
                if (controlValue.UpdatedRows.Count > 0)
                {
                    DataTable dataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
                    if (dataTable != null)
                    {
                        // Finds the stored row by the gcMoveInHelpID cell of the first updated
                        // grid row; only that row is handled.
                        DataRow dataRow = dataTable.Rows.Find(controlValue.UpdatedRows[0].Cells["gcMoveInHelpID"].Value);
                        // Passing UPDATE leaves an ADD row as ADD, so a row added and then edited
                        // still counts as new.
                        result += FillMoveInHelp(ref dataRow, controlValue.UpdatedRows[0], MoveInSetupMode.UPDATE);
                        if (result.IsSuccess)
                        {
                            // Only this row is accepted, and the table is saved back to state
                            // before rebinding.
                            dataRow.AcceptChanges();
                            SaveStateValue(MOVEINHELP_DATATABLE, dataTable);
                        }

                        if (result.IsSuccess)
                        {
                            result += BindMoveInHelp(ref dataTable);
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                            "Unable to get state values in OnClickCancelServicesUpdate().");
                    }
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical,
                    "Unable to get Move In Help grid in OnClickCancelServicesUpdate().");
            }

            return result;
        }

        /// <summary>
        /// Checks the mode of the MoveInHelp and inserts, updates or deletes the corresponding record from the database.
        /// </summary>
        /// <returns></returns>
        public Result OnSaveCancelServices()
        {
            Result result = Result.Success;

            // When page validation fails, nothing is saved, the window stays open and success is
            // returned.
            if (ValidatePageControls())
            {
                DataTable dataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
                if (dataTable != null)
                {
                    IMoveInHelp moveInHelp = NewComponent(MOVEINHELP_MONIKER, CurrentUser) as IMoveInHelp;
                    if (moveInHelp != null)
                    {
                        // Renumbering runs first so that rows it marks UPDATE reach
                        // ManageMoveInHelp in the same table.
                        result += SetMoveInHelpDisplayOrder(dataTable);
                        if (result.IsSuccess)
                        {
                            result += moveInHelp.ManageMoveInHelp(dataTable);
                        }

                        if (result.IsSuccess)
                        {
                            // The window closes only after renumbering and ManageMoveInHelp have
                            // both succeeded.
                            result += CloseWindow();
                        }
                    }
                    else
                    {
                        result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, 
                            "Unable to create MoveInHelp component in OnSaveCancelServices().");
                    }
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical,
                        "Unable to get MoveInHelp grid in OnClickCancelServicesAdd().");
                }
            }
            
            return result;
        }
        #endregion Event Handlers

        #region Private Functions.

        /// <summary>
        /// Populates and hides the previously created grid.
        /// </summary>
        /// <param name="moveInHelpDataTable"></param>
        /// <returns></returns>
        private Result BindMoveInHelp(ref DataTable moveInHelpDataTable)
        {
            Result result = Result.Success;

            // make sure that there are no records that are marked for deleted
            moveInHelpDataTable.DefaultView.RowFilter = "gcMoveInHelpMode <> '" + 
                MoveInSetupMode.DELETE + "'";

            // Prefers the Grid control found by name; if none is found, it falls back to the
            // grid's GridState among the posted control values.
            Grid grid = FindControl(MOVEINHELP_GRID) as Grid;
            if (grid != null)
            {
                result += grid.AddData(moveInHelpDataTable);
            }
            else
            {
                GridState gridState = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
                if (gridState != null)
                {
                    result += gridState.AddData(moveInHelpDataTable);
                }
                else
                {
                    result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Critical, "Unable to retrieve the MoveInHelp grid in BindMoveInHelp().");
                }
            }

            return result;
        }

        /// <summary>
        /// Defines and creates MoveInHelp datatable to hold multiple MoveInHelp.
        /// </summary>
        /// <param name="moveInHelpDataTable"></param>
        /// <returns></returns>
        private Result CreateMoveInHelp(out DataTable moveInHelpDataTable)
        {
            Result result = Result.Success;

            // initializing return data table
            moveInHelpDataTable = new DataTable();

            try
            {
                // Column names match the grid column IDs declared on the page; gcMoveInLine and
                // gcMoveInHelpMode have no matching column field there.
                DataColumn moveInHelpID = new DataColumn("gcMoveInHelpID", typeof(int));
                DataColumn moveInHelpKey = new DataColumn("gcMoveInHelpKey", typeof(int));
                DataColumn helpLinkText = new DataColumn("gcHelpLinkText", typeof(string));
                DataColumn knowledgeBaseKey = new DataColumn("gcKnowledgeBaseKey", typeof(int));
                DataColumn knowledgeBaseDescription = new DataColumn("gcKnowledgeBaseDescription", typeof(string));
                DataColumn moveInLine = new DataColumn("gcMoveInLine", typeof(string));
                DataColumn displayOrder = new DataColumn("gcDisplayOrder", typeof(int));
                DataColumn mode = new DataColumn("gcMoveInHelpMode", typeof(string));

                // DataColumn attributes
                moveInHelpID.ReadOnly = true;
                // gcMoveInHelpID is a row ID local to this table, numbered 1000, 1001 and so on in
                // insertion order. The database key is kept in gcMoveInHelpKey instead.
                moveInHelpID.AutoIncrement = true;
                moveInHelpID.AutoIncrementSeed = 1000;
                moveInHelpID.AutoIncrementStep = 1;
                moveInHelpID.Unique = true;
                // Each new row starts on the CANCELFINALIZE line with mode NONE, so loaded rows
                // keep NONE and added rows wait for FillMoveInHelp to set ADD.
                moveInLine.DefaultValue = Converter.CastToString(MoveInHelpLines.CANCELFINALIZE);
                mode.DefaultValue = MoveInSetupMode.NONE;

                // adding to the data table
                moveInHelpDataTable.Columns.Add(moveInHelpID);
                moveInHelpDataTable.Columns.Add(moveInHelpKey);
                moveInHelpDataTable.Columns.Add(helpLinkText);
                moveInHelpDataTable.Columns.Add(knowledgeBaseKey);
                moveInHelpDataTable.Columns.Add(knowledgeBaseDescription);
                moveInHelpDataTable.Columns.Add(moveInLine);
                moveInHelpDataTable.Columns.Add(displayOrder);
                moveInHelpDataTable.Columns.Add(mode);

                // setting primary key to a new array containing primary columns
                DataColumn[] primaryColumn = new DataColumn[1];
                primaryColumn[0] = moveInHelpID;
                // The single-column primary key is what lets the update and delete handlers use
                // Rows.Find.
                moveInHelpDataTable.PrimaryKey = primaryColumn;
            }
            catch
            {
                // Any exception while building the schema becomes a FAILEDOperation result, and
                // RenderMoveInHelp then skips loading and binding.
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                    "Unable to create MoveInHelp datatable in CreateMoveInHelp().");
            }

            return result;
        }

        /// <summary>
        /// Fills a MoveInHelp datatable with a MoveInHelp gridrow.
        /// </summary>
        /// <param name="moveInHelpDataRow"></param>
        /// <param name="moveInHelpGridRow"></param>
        /// <returns></returns>
        private Result FillMoveInHelp(ref DataRow moveInHelpDataRow, GridState.GridRow moveInHelpGridRow, MoveInSetupMode moveInHelpMode)
        {
            Result result = Result.Success;

            try
            {
                // Cells are read by column name and converted with Converter. Any exception raised
                // while reading or converting becomes a FAILEDOperation result instead of
                // propagating.
                int moveInHelpKey = Converter.CastToInt(moveInHelpGridRow.Cells["gcMoveInHelpKey"].Value);
                string helpLinkText = Converter.CastToString(moveInHelpGridRow.Cells["gcHelpLinkText"].Value);
                int knowledgeBaseKey = Converter.CastToInt(moveInHelpGridRow.Cells["gcKnowledgeBaseKey"].Value);
                string knowledgeBaseDescription = Converter.CastToString(moveInHelpGridRow.Cells["gcKnowledgeBaseDescription"].Value);
                int displayOrder = Converter.CastToInt(moveInHelpGridRow.Cells["gcDisplayOrder"].Value);

                result += FillMoveInHelp(ref moveInHelpDataRow, moveInHelpKey, helpLinkText, knowledgeBaseKey, knowledgeBaseDescription, displayOrder, moveInHelpMode);
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                    "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
            }

            return result;
        }

        /// <summary>
        /// Fills a MoveInHelp datatable with specified MoveInHelp data.
        /// </summary>
        /// <param name="moveInHelpDataRow"></param>
        /// <param name="moveInHelpKey"></param>
        /// <param name="helpLinkText"></param>
        /// <param name="knowledgeBaseKey"></param>
        /// <param name="displayOrder"></param>
        /// <returns></returns>
        private Result FillMoveInHelp(ref DataRow moveInHelpDataRow, int moveInHelpKey, string helpLinkText, int knowledgeBaseKey, string knowledgeBaseDescription, 
            int displayOrder, MoveInSetupMode moveInHelpMode)
        {
            Result result = Result.Success;

            try
            {
                moveInHelpDataRow["gcMoveInHelpKey"] = moveInHelpKey;
                moveInHelpDataRow["gcHelpLinkText"] = helpLinkText;
                moveInHelpDataRow["gcKnowledgeBaseKey"] = knowledgeBaseKey;
                moveInHelpDataRow["gcKnowledgeBaseDescription"] = knowledgeBaseDescription;
                moveInHelpDataRow["gcDisplayOrder"] = displayOrder;
                // Once a row is ADD it stays ADD whatever mode is passed, while other rows take
                // the given mode. For example, a loaded NONE row updated in the grid becomes
                // UPDATE.
                if (!moveInHelpDataRow["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
                {
                    moveInHelpDataRow["gcMoveInHelpMode"] = moveInHelpMode;
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical, 
                    "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
            }

            return result;
        }

        /// <summary>
        /// Loads a MoveInHelp into the datatable. The collection is divided per line.
        /// </summary>
        /// <param name="moveInHelpDataTable"></param>
        /// <returns></returns>
        private Result LoadMoveInHelp(ref DataTable moveInHelpDataTable)
        {
            Result result = Result.Success;

            // Loads only the entries of the CANCELFINALIZE line.
            IMoveInHelpCollection moveInHelps = ServerApplication.NewComponent(MOVEINHELPS_MONIKER, CurrentUser) as IMoveInHelpCollection;
            if (moveInHelps != null)
            {
                result += moveInHelps.LoadMoveInHelp(MoveInHelpLines.CANCELFINALIZE);
                if (result.IsSuccess)
                {
                    foreach (IMoveInHelp moveInHelp in moveInHelps)
                    {
                        DataRow moveInHelpRow = moveInHelpDataTable.NewRow();
                        // Each loaded row gets mode NONE and a new local ID. A failed fill is
                        // recorded in result, but the row is still added.
                        result += FillMoveInHelp(ref moveInHelpRow, moveInHelp.MoveInHelpKey, moveInHelp.HelpLinkText,
                            moveInHelp.KnowledgeBase.KnowledgeBaseKey, moveInHelp.KnowledgeBase.Description, moveInHelp.DisplayOrder, MoveInSetupMode.NONE);
                        moveInHelpDataTable.Rows.Add(moveInHelpRow);
                    }
                    // AcceptChanges leaves every loaded row unchanged in the DataTable's own
                    // tracking.
                    moveInHelpDataTable.AcceptChanges();
                }
            }
            else
            {
                result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical,
                    "Unable to load MoveInHelp datatable in LoadMoveInHelp().");
            }

            return result;
        }

        /// <summary>
        /// Renders a MoveInHelp data table using a generic grid in Move In Setup Standard page.
        /// </summary>
        /// <returns></returns>
        private Result RenderMoveInHelp()
        {
            Result result = Result.Success;

            DataTable moveInHelpDataTable = null;
            // Each step runs only if the previous one succeeded, and the table reaches state only
            // after it has been bound.
            result += CreateMoveInHelp(out moveInHelpDataTable);

            if (result.IsSuccess)
            {
                result += LoadMoveInHelp(ref moveInHelpDataTable);
            }

            if (result.IsSuccess)
            {
                result += BindMoveInHelp(ref moveInHelpDataTable);
            }

            if (result.IsSuccess)
            {
                SaveStateValue(MOVEINHELP_DATATABLE, moveInHelpDataTable);
            }

            return result;
        }

        /// <summary>
        /// Restores the KnowledgeBaseKey to the Move In Help grid.
        /// </summary>
        /// <param name="knowledgeBaseKey"></param>
        /// <returns></returns>
        private Result SetKnowledgeBaseKey(int knowledgeBaseKey)
        {
            Result result = Result.Success;
            GridState grid = null;

            try
            {
                // Searches the posted control values for the entry whose key is exactly
                // "gdCancelServices" and whose value is a GridState.
                IDictionaryEnumerator enumerator = VContext.ControlValues.GetEnumerator();
               
                while (enumerator.MoveNext())
                {
                    if (Converter.CastToString(enumerator.Key).Equals(MOVEINHELP_GRID) && enumerator.Value is GridState)
                    {
                        grid = (GridState)enumerator.Value;
                        break;
                    }
                }
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical,
                    "Unable to set KnowledgeBase Key in SetKnowledgeBaseKey().");
            }

            // If no such entry is found, the key is not stored and success is still returned.
            // Otherwise the key goes into the gcKnowledgeBaseKey cell of the "_EDITOR_RECORD_"
            // row.
            if (result.IsSuccess && grid != null)
            {
                result += grid.SetCellValue("_EDITOR_RECORD_", grid.Columns["gcKnowledgeBaseKey"], knowledgeBaseKey);
            }
            
            return result;
        }

        /// <summary>
        /// Sets the MoveInHelp display order in the datatable.
        /// </summary>
        /// <param name="moveInHelpDataTable"></param>
        /// <returns></returns>
        private Result SetMoveInHelpDisplayOrder(DataTable moveInHelpDataTable)
        {
            Result result = Result.Success;

            // Numbering starts one above NullDefault.IntDefault.
            int intOrder = NullDefault.IntDefault;

            try
            {
                // Rows marked DELETE are skipped, and the rest are walked in ascending
                // gcDisplayOrder.
                DataRow[] matchingRows = moveInHelpDataTable.Select("gcMoveInHelpMode <> '" + 
                    MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");

                foreach (DataRow row in matchingRows)
                {
                    intOrder = intOrder + 1;
                    // For example, rows ordered 2, 5 and 1003 receive three consecutive numbers in
                    // that order. A row whose number changes and whose mode is NONE is marked
                    // UPDATE so ManageMoveInHelp sees the change, while ADD rows keep ADD.
                    if (!row["gcDisplayOrder"].Equals(intOrder))
                    {
                        row["gcDisplayOrder"] = intOrder;
                        if (row["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.NONE)))
                        {
                            row["gcMoveInHelpMode"] = Converter.CastToString(MoveInSetupMode.UPDATE);
                        }
                    }
                }

                // After this, only the mode column, not DataRow state, shows ManageMoveInHelp
                // which rows changed.
                moveInHelpDataTable.AcceptChanges();
            }
            catch
            {
                result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Critical,
                    "Unable to MoveInHelp display order in SetMoveInHelpDisplayOrder().");
            }

            return result;
        }
        #endregion Private Functions.
    }
}
