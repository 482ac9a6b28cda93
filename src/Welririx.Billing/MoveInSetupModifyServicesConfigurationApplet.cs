using System;
using System.Collections;
using System.Security;
using System.Security.Cryptography;
using System.Data;
using System.Data.SqlClient;
using Welririx.Constants;
using Welririx.Core;
using Welririx.Core.Security;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.CRM;

namespace Welririx.Billing
{
	/// <summary>
	/// Modal child applet that edits the Move In Help entries of the MODIFYSERVICE line. All edits
	/// are kept in a DataTable in applet state and are written to the database only by
	/// OnSaveModifyServices.
	/// </summary>
	public class MoveInSetupModifyServicesConfigurationApplet : ChildVisualApplet
	{
		// define Move In Setup component moniker
		private const string MOVEINSETUP = "MoveInSetup";
		private const string MOVEINSETUP_MONIKER = "Welririx.Billing.MoveInSetup";
		// define Move In Help component monikers
		private const string MOVEINHELP_MONIKER = "Welririx.Billing.MoveInHelp";
		private const string MOVEINHELPS_MONIKER = "Welririx.Billing.MoveInHelpCollection";
		// define Knowledge Base child applet moniker
		private const string KNOWLEDGEBASE_APPLET = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
		// define Move In Help datatable key
		private const string MOVEINHELP_DATATABLE = "MoveInHelp";
		// define Move In Help control ID's
		private const string MOVEINHELP_GRID = "gdModifyServices";
		// define page details
		private const string PAGE = "MoveInSetupModifyServicesConfiguration.aspx";
		private const int PAGE_WIDTH = 590;
		private const int PAGE_HEIGHT = 350;

		/// <summary>
		/// Codes attached to error results raised by this applet.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const long NULLComponent = 0;
			public const long FAILEDOperation = 1;
			public const long NOTFOUNDControl = 2;
		}

		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/" + PAGE;
			}
		}

		public MoveInSetupModifyServicesConfigurationApplet() : base()
		{
		}

		protected override void CleanUpStateSettings()
		{
			// cleanup the state of the applet from within cache
			base.CleanUpStateSettings ();
			// clean up data tables from within applet state
			this.ClearStateValue (MOVEINHELP_DATATABLE);
		}

		protected override Result SetDefaultValues()
		{
			// set function result to success
			Result result = Result.Success;

			// set default control values
			result += base.SetDefaultValues ();
			
			if (result.IsSuccess)
			{
				IMoveInSetup moveInSetup = ServerApplication.NewComponent (MOVEINSETUP_MONIKER, base.CurrentUser) as IMoveInSetup;
				if (moveInSetup != null)
				{
					// InitView, LoadMoveInSetup and SaveMoveInSetup all look the component up
					// under MOVEINSETUP. If creation returns null, nothing is added and InitView
					// reports NULLComponent.
					base.CompList.Add(moveInSetup, MOVEINSETUP);
				}
			}

			// function result
			return result;
		}

		public Result InitView (int moveInSetupKey)
		{
			// set function result to success
			Result result = Result.Success;

			// verify successful object creation before setting primary key
			IMoveInSetup moveInSetup = base.CompList.GetByID (MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{
				// The key must be set before the window opens, because InitialLoad calls LoadByKey
				// on this same component from the CompList.
				moveInSetup.MoveInSetupKey = moveInSetupKey;
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, String.Format ("Unabel to retrieve the {0} component from complist in InitView().", MOVEINSETUP));
			}

			if (result.IsSuccess)
			{
				result += base.OpenModalWindow (PageUrl, PAGE_WIDTH, PAGE_HEIGHT, ServerApplication.Strings.LoadLocalString("title", this));
			}

			// function result
			return result;
		}

		protected override Result InitialLoad()
		{
			// set function result to success
			Result result = Result.Success;

			// call initial load behaviors from base
			result += base.InitialLoad ();

			if (result.IsSuccess)
			{
				// render Move In Help grid
				result += RenderMoveInHelp ();
			}

			// function result
			return result;
		}

		public Result OnClickKnowledgeBase ()
		{
			// set function result to success
			Result result = Result.Success;

			result += base.CallChildApplet (KNOWLEDGEBASE_APPLET, new EventDelegate (OnCloseKnowledgeBase), null);

			// function result
			return result;
		}

		public Result OnCloseKnowledgeBase (params object [] knowledgeBase)
		{
			// set function result to success
			Result result = Result.Success;

			// Empty or missing arguments, or a first argument that is not a GridState, leave
			// everything unchanged and return success.
			if ((knowledgeBase != null) && (knowledgeBase.Length > 0))
			{
				if (knowledgeBase [0] is GridState)
				{
					GridState gridState = (GridState) knowledgeBase [0];

					int knowledgeBaseKey = Converter.CastToInt (gridState.SelectedKey);
					// Only keys above 1 count as a selection. Any other key adds an error result,
					// and neither the description nor the key is set.
					if (knowledgeBaseKey > 1)
					{
						object knowledgeBaseDescription = gridState.SelectedRows [0].Cells ["KnowledgeBase.Description"].Value;
						// The selected description is shown in the control that opened the
						// knowledge base applet. The key is stored only if that succeeds.
						result += base.SetControlValueContaining (base.VContext.SourceID, knowledgeBaseDescription);
						if (result.IsSuccess)
						{
							result += SetKnowledgeBaseKey (knowledgeBaseKey);
						}
					}
					else
					{
						result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to retrive the KnowledgeBase Key in OnCloseKnowledgeBase().");
					}
				}
			}

			// function result
			return result;
		}

		public Result OnClickModifyServicesAdd()
		{
			// set function result to success
			Result result = Result.Success;

			// retrieve Move In help grid
			GridState moveInHelpGrid = base.GetControlValueContaining (MOVEINHELP_GRID) as GridState;
			if (moveInHelpGrid != null)
			{
				if (moveInHelpGrid.AddedRows.Count > 0)
				{
					// retrieve Move In Help data table within session
					// Note: data table already contains sorted display order
					DataTable moveInHelpDataTable = this.GetStateValue (MOVEINHELP_DATATABLE) as DataTable;
					if (moveInHelpDataTable != null)
					{
						// initialize data row
						DataRow moveInHelpDataRow = moveInHelpDataTable.NewRow ();

						// fill MoveInHelp datatable
						result += FillMoveInHelp (ref moveInHelpDataRow, moveInHelpGrid.AddedRows [0], MoveInSetupMode.ADD);

						if (result.IsSuccess)
						{
							// update data row fields
							moveInHelpDataRow ["gcDisplayOrder"] = moveInHelpDataRow ["gcMoveInHelpID"];

							// add row to datatable
							moveInHelpDataTable.Rows.Add (moveInHelpDataRow);

							// accept changes
							moveInHelpDataTable.AcceptChanges ();

							// save MoveInHelp datatable to cache
							this.SaveStateValue (MOVEINHELP_DATATABLE, moveInHelpDataTable);
						}

						if (result.IsSuccess)
						{
							// populate MoveInHelp datatable in Move In Help grid
							result += BindMoveInHelp (ref moveInHelpDataTable);
						}
					}
					else
					{
						result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyServicesAdd().");
					}
				}
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyServicesAdd().");
			}

			// function result
			return result;
		}

		public Result OnClickModifyServicesDelete()
		{
			// set function result to success
			Result result = Result.Success;

			// retrieve Move In help grid
			GridState moveInHelpGrid = base.GetControlValueContaining (MOVEINHELP_GRID) as GridState;
			if (moveInHelpGrid != null)
			{
				if (moveInHelpGrid.DeletedKeys.Count > 0)
				{
					// retrieve Move In Help data table within session
					// Note: data table already contains sorted display order
					DataTable moveInHelpDataTable = this.GetStateValue (MOVEINHELP_DATATABLE) as DataTable;
					if (moveInHelpDataTable != null)
					{
						// find record to delete within MoveInHelp datatable
						DataRow moveInHelpDataRow = moveInHelpDataTable.Rows.Find (moveInHelpGrid.DeletedKeys [0]);

						// determine moveInHelp datatable mode
						if (moveInHelpDataRow ["gcMoveInHelpMode"].Equals (Converter.CastToString (MoveInSetupMode.ADD)))
						{
							// remove record from MoveInHelp datatable
							moveInHelpDataRow.Delete ();
						}
						else
						{
							// flag record for deletion within MoveInHelp datatable
							moveInHelpDataRow ["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
						}

						// accept changes
						moveInHelpDataTable.AcceptChanges ();

						// save MoveInHelp datatable to cache
						this.SaveStateValue (MOVEINHELP_DATATABLE, moveInHelpDataTable);

						if (result.IsSuccess)
						{
							// populate MoveInHelp datatable in Move In Help grid
							result += BindMoveInHelp (ref moveInHelpDataTable);
						}
					}
					else
					{
						result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyServicesDelete().");
					}
				}
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyServicesDelete().");
			}

			// function result
			return result;
		}

		public Result OnClickModifyServicesUpdate()
		{
			// set function result to success
			Result result = Result.Success;

			// retrieve Move In help grid
			GridState moveInHelpGrid = base.GetControlValueContaining (MOVEINHELP_GRID) as GridState;
			if (moveInHelpGrid != null)
			{
				if (moveInHelpGrid.UpdatedRows.Count > 0)
				{
					// retrieve Move In Help data table within session
					// Note: data table already contains sorted display order
					DataTable moveInHelpDataTable = this.GetStateValue (MOVEINHELP_DATATABLE) as DataTable;
					if (moveInHelpDataTable != null)
					{
						// fetch record to update within MoveInHelp datatable
						DataRow moveInHelpDataRow = moveInHelpDataTable.Rows.Find (moveInHelpGrid.UpdatedRows [0].Cells ["gcMoveInHelpID"].Value);

						// fill MoveInHelp datatable
						result += FillMoveInHelp (ref moveInHelpDataRow, moveInHelpGrid.UpdatedRows [0], MoveInSetupMode.UPDATE);

						if (result.IsSuccess)
						{
							// accept changes
							moveInHelpDataRow.AcceptChanges ();

							// save MoveInHelp datatable to cache
							this.SaveStateValue (MOVEINHELP_DATATABLE, moveInHelpDataTable);
						}

						if (result.IsSuccess)
						{
							// populate MoveInHelp datatable in Move In Help grid
							result += BindMoveInHelp (ref moveInHelpDataTable);
						}
					}
					else
					{
						result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyServicesUpdate().");
					}
				}
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyServicesUpdate().");
			}

			// function result
			return result;
		}

		public Result OnSaveModifyServices()
		{
			// set function result to success
			Result result = Result.Success;

			// If page validation fails, nothing is saved and success is returned with the window
			// left open.
			if (base.ValidatePageControls())
			{
				// retrieve Move In Help data table within session
				// Note: data table already contains sorted display order
				DataTable moveInHelpDataTable = this.GetStateValue (MOVEINHELP_DATATABLE) as DataTable;
				if (moveInHelpDataTable != null)
				{
					// create an instance of the MoveInHelp component
					IMoveInHelp moveInHelp = base.NewComponent (MOVEINHELP_MONIKER, base.CurrentUser) as IMoveInHelp;
					if (moveInHelp != null)
					{
						// reassign the display order value for MoveInHelp records within MoveInHelp datatable
						result += SetMoveInHelpDisplayOrder (moveInHelpDataTable);

						if (result.IsSuccess)
						{
							// update MoveInHelp records within database
							result += moveInHelp.ManageMoveInHelp (moveInHelpDataTable);
						}

						if (result.IsSuccess)
						{
							// save changes within MoveInSetup component
							result += SaveMoveInSetup ();
						}

						if (result.IsSuccess)
						{
							// close applet window
							result += base.CloseWindow ();
						}
					}
					else
					{
						result += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to create MoveInHelp component in OnSaveModifyServices().");
					}
				}
				else
				{
					result += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get MoveInHelp grid in OnClickModifyServicesAdd().");
				}
			}

			// function result
			return result;
		}

		#region -- private routines --

		private Result BindMoveInHelp (ref DataTable moveInHelpDataTable)
		{
			// set function result to success
			Result result = Result.Success;

			// method to manually filter datatable as DataGrids.GridState.AddData() does not support DataView
			// remove rows within datatable flagged as deleted
			moveInHelpDataTable.DefaultView.RowFilter = "gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'";
			
			// The Grid control is used when it is on the page. Otherwise the data goes to the
			// GridState held in the control values.
			Grid moveInHelpGrid = base.FindControl (MOVEINHELP_GRID) as Grid;
			if (moveInHelpGrid != null)
			{
				result += moveInHelpGrid.AddData  (moveInHelpDataTable);
			}
			else
			{
				GridState moveInHelpGridState = base.GetControlValueContaining (MOVEINHELP_GRID) as GridState;
				if (moveInHelpGridState != null)
				{
					result += moveInHelpGridState.AddData (moveInHelpDataTable);
				}
				else
				{
					result += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to retrieve the MoveInHelp grid in BindMoveInHelp().");
				}
			}

			// function result
			return result;
		}

		private Result CreateMoveInHelp (out DataTable moveInHelpDataTable)
		{
			// set function result to success
			Result result = Result.Success;

			// initialize datatable
			moveInHelpDataTable = new DataTable ();

			// create MoveInHelp datatable fields and key
			try
			{
				// define datatable primary key on gcMoveInHelpID field
				DataColumn[] moveInHelpDataTablePrimaryKey = new DataColumn[1];
				DataColumn moveInHelpDataTableColumn = new DataColumn ("gcMoveInHelpID", typeof (int));
				// The ID is the primary key used by Rows.Find in Update and Delete. It is only
				// ever assigned by the auto-increment.
				moveInHelpDataTableColumn.ReadOnly = true;
				moveInHelpDataTableColumn.AutoIncrement = true;
				// Every row gets its ID from this counter, including rows loaded from the
				// database, because LoadMoveInHelp never sets it. Three loaded rows get 1000, 1001
				// and 1002, and the next Add gets 1003.
				moveInHelpDataTableColumn.AutoIncrementSeed = 1000;
				moveInHelpDataTableColumn.AutoIncrementStep = 1;
				moveInHelpDataTableColumn.Unique = true;
				moveInHelpDataTablePrimaryKey [0] = moveInHelpDataTableColumn;

				// define default "MoveInLine" value
				DataColumn moveInLineColumn = new DataColumn ("gcMoveInLine", typeof (string));
				// FillMoveInHelp never sets the line, so every row, added ones included, carries
				// the MODIFYSERVICE line through this default.
				moveInLineColumn.DefaultValue = Converter.CastToString (MoveInHelpLines.MODIFYSERVICE);

				// define mode to identify datatable row action to court within session
				DataColumn moveInHelpModeColumn = new DataColumn ("gcMoveInHelpMode", typeof (string));
				// A new row starts as NONE, which lets FillMoveInHelp replace it with ADD.
				moveInHelpModeColumn.DefaultValue = MoveInSetupMode.NONE;

				// add columns to datatable
				moveInHelpDataTable.Columns.Add (moveInHelpDataTableColumn);
				moveInHelpDataTable.Columns.Add (new DataColumn ("gcMoveInHelpKey", typeof (int)));
				moveInHelpDataTable.Columns.Add (new DataColumn ("gcHelpLinkText", typeof (string)));
				moveInHelpDataTable.Columns.Add (new DataColumn ("gcKnowledgeBaseKey", typeof (int)));
				moveInHelpDataTable.Columns.Add (new DataColumn ("gcKnowledgeBaseDescription", typeof (string)));
				moveInHelpDataTable.Columns.Add (moveInLineColumn);
				moveInHelpDataTable.Columns.Add (new DataColumn ("gcDisplayOrder", typeof (int)));
				moveInHelpDataTable.Columns.Add (moveInHelpModeColumn);

				// set MoveInHelp enumeration primary key
				moveInHelpDataTable.PrimaryKey = moveInHelpDataTablePrimaryKey;
			}
			catch
			{
				result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to create MoveInHelp datatable in CreateMoveInHelp().");
			}
			
			// function result
			return result;
		}

		private Result FillMoveInHelp (ref DataRow moveInHelpDataRow, GridState.GridRow moveInHelpGridRow, MoveInSetupMode moveInHelpMode)
		{
			// set function result to success
			Result result = Result.Success;

			// fill datatable
			try
			{
				// Any conversion or missing-cell exception is caught and reported as
				// FAILEDOperation instead of propagating.
				int moveInHelpKey = Converter.CastToInt (moveInHelpGridRow.Cells ["gcMoveInHelpKey"].Value);
				string helpLinkText = Converter.CastToString (moveInHelpGridRow.Cells ["gcHelpLinkText"].Value);
				int knowledgeBaseKey = Converter.CastToInt (moveInHelpGridRow.Cells ["gcKnowledgeBaseKey"].Value);
				string knowledgeBaseDescription = Converter.CastToString (moveInHelpGridRow.Cells ["gcKnowledgeBaseDescription"].Value);
				int displayOrder = Converter.CastToInt (moveInHelpGridRow.Cells ["gcDisplayOrder"].Value);

				result += FillMoveInHelp (ref moveInHelpDataRow, moveInHelpKey, helpLinkText, knowledgeBaseKey, knowledgeBaseDescription, displayOrder, moveInHelpMode);
			}
			catch
			{
				result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
			}

			// function result
			return result;
		}

		private Result FillMoveInHelp (ref DataRow moveInHelpDataRow, int moveInHelpKey,  string helpLinkText, int knowledgeBaseKey, string knowledgeBaseDescription, int displayOrder, MoveInSetupMode moveInHelpMode)
		{
			// set function result to success
			Result result = Result.Success;

			// fill datatable
			try
			{
				moveInHelpDataRow ["gcMoveInHelpKey"] = moveInHelpKey;
				moveInHelpDataRow ["gcHelpLinkText"] = helpLinkText;
				moveInHelpDataRow ["gcKnowledgeBaseKey"] = knowledgeBaseKey;
				moveInHelpDataRow ["gcKnowledgeBaseDescription"] = knowledgeBaseDescription;
				moveInHelpDataRow ["gcDisplayOrder"] = displayOrder;

				// do not overwrite mode flag if record exists as 'Add' within datatable
				if (!moveInHelpDataRow ["gcMoveInHelpMode"].Equals (Converter.CastToString (MoveInSetupMode.ADD)))
				{
					moveInHelpDataRow ["gcMoveInHelpMode"] = moveInHelpMode;
				}
			}
			catch
			{
				result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
			}
			
			// function result
			return result;
		}

		private Result LoadMoveInHelp (ref DataTable moveInHelpDataTable)
		{
			// set function result to success
			Result result = Result.Success;
			
			// create an instance of the MoveInHelpCollection component
			IMoveInHelpCollection moveInHelpCollection = ServerApplication.NewComponent (MOVEINHELPS_MONIKER, base.CurrentUser) as IMoveInHelpCollection;
			if (moveInHelpCollection != null)
			{
				// load MoveInHelp collection
				result += moveInHelpCollection.LoadMoveInHelp (MoveInHelpLines.MODIFYSERVICE);
				if (result.IsSuccess)
				{
					// A failed fill does not stop the loop; its error is accumulated in the
					// result. An empty collection leaves the table empty, with no error.
					DataRow moveInHelpDataRow;
					// verify collection contains records
					foreach (IMoveInHelp moveInHelp in moveInHelpCollection)
					{
						// initialize datarow
						moveInHelpDataRow = moveInHelpDataTable.NewRow ();

						// fill MoveInHelp datatable
						result += FillMoveInHelp (ref moveInHelpDataRow, moveInHelp.MoveInHelpKey, moveInHelp.HelpLinkText, moveInHelp.KnowledgeBase.KnowledgeBaseKey, moveInHelp.KnowledgeBase.Description, moveInHelp.DisplayOrder, MoveInSetupMode.NONE);

						// add row to datatable
						moveInHelpDataTable.Rows.Add (moveInHelpDataRow);
					}

					// accept changes
					moveInHelpDataTable.AcceptChanges ();
				}
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to load MoveInHelp datatable in LoadMoveInHelp().");
			}

			// function result
			return result;
		}

		private Result LoadMoveInSetup ()
		{
			// set function result to success
			Result result = Result.Success;

			// create an instance of the MoveInSetup component
			// Note: this object instance will already exist within CompList
			IMoveInSetup moveInSetup = base.CompList.GetByID (MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{
				result += moveInSetup.LoadByKey ();
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, String.Format ("Unable to retrieve the {0} component from complist in LoadMoveInSetup().", MOVEINSETUP));
			}
			
			// function result
			return result;
		}

		private Result RenderMoveInHelp ()
		{
			// set function result to success
			Result result = Result.Success;

			// define MoveInHelp datatable
			DataTable moveInHelpDataTable = null;

			// create MoveInHelp datatable
			result += CreateMoveInHelp (out moveInHelpDataTable);

			if (result.IsSuccess)
			{
				// load MoveInHelp data
				result += LoadMoveInHelp (ref moveInHelpDataTable);
			}

			if (result.IsSuccess)
			{
				// populate MoveInHelp datatable in Move In Help grid
				result += BindMoveInHelp (ref moveInHelpDataTable);
			}

			if (result.IsSuccess)
			{
				// load MoveInSetup object instance
				result += LoadMoveInSetup ();
			}

			// The table is stored only when every step succeeds. Otherwise the Add, Delete, Update
			// and Save handlers find no table and report an error.
			if (result.IsSuccess)
			{
				// save MoveInHelp datatable to session
				this.SaveStateValue (MOVEINHELP_DATATABLE, moveInHelpDataTable);
			}

			// function result
			return result;
		}

		private Result SaveMoveInSetup ()
		{
			// set function result to success
			Result result = Result.Success;

			// create an instance of the MoveInSetup component
			// Note: this object instance will already exist within CompList
			IMoveInSetup moveInSetup = base.CompList.GetByID (MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{
				// save new values within MoveInSetup component
				if (moveInSetup.IsDirty ())
				{
					// The update runs only when the component reports changes. An unchanged
					// component counts as success.
					result += moveInSetup.Update ();
				}
			}
			else
			{
				result += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, String.Format ("Unable to retrieve the {0} component from complist in LoadMoveInSetup().", MOVEINSETUP));
			}
			
			// function result
			return result;
		}

		private Result SetKnowledgeBaseKey (int knowledgeBaseKey)
		{
			// set function result to success
			Result result = Result.Success;

			// declare grid state
			GridState moveInHelpGrid = null;

			// get MoveInHelp grid from session
			try
			{
				// The first control value keyed MOVEINHELP_GRID that holds a GridState is used. If
				// none is found, nothing is set and success is returned.
				IDictionaryEnumerator values = base.VContext.ControlValues.GetEnumerator ();
				while (values.MoveNext ())
				{
					if (Converter.CastToString (values.Key).Equals (MOVEINHELP_GRID))
					{
						if (values.Value is GridState)
						{
							moveInHelpGrid = (GridState) values.Value;
							break;
						}
					}
				}
			}
			catch
			{
				result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to set KnowledgeBase Key in SetKnowledgeBaseKey().");
			}

			if ((result.IsSuccess) && (moveInHelpGrid != null))
			{
				// set hidden grid column
				result += moveInHelpGrid.SetCellValue ("_EDITOR_RECORD_", moveInHelpGrid.Columns ["gcKnowledgeBaseKey"], knowledgeBaseKey);
			}

			// function result
			return result;
		}

		private Result SetMoveInHelpDisplayOrder (DataTable moveInHelpDataTable)
		{
			// set function result to success
			Result result = Result.Success;
			int displayOrder = NullDefault.IntDefault;

			// update data table display order
			try
			{
				// retrieve sorted data table rows not flagged as deleted
				// Note: List records within datatable must be sequential with valid display order
				DataRow [] sortedMoveInHelpDataRows = moveInHelpDataTable.Select ("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");

				// set display order within data rows
				foreach (DataRow moveInHelpDataRow in sortedMoveInHelpDataRows)
				{
					// Display order starts from NullDefault.IntDefault and rises by one for each
					// non-deleted row, in ascending gcDisplayOrder order.
					displayOrder++;
					// Only rows whose position actually changes are touched. A NONE row becomes
					// UPDATE so the new order is persisted, while ADD rows keep ADD. Rows flagged
					// DELETE are excluded and are not renumbered.
					if (!moveInHelpDataRow ["gcDisplayOrder"].Equals (displayOrder))
					{
						moveInHelpDataRow ["gcDisplayOrder"] = displayOrder;
						if (moveInHelpDataRow ["gcMoveInHelpMode"].Equals (Converter.CastToString (MoveInSetupMode.NONE)))
						{
							moveInHelpDataRow ["gcMoveInHelpMode"] = Converter.CastToString (MoveInSetupMode.UPDATE);
						}
					}
				}

				// accept result
				moveInHelpDataTable.AcceptChanges ();
			}
			catch
			{
				result += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to MoveInHelp display order in SetMoveInHelpDisplayOrder().");
			}

			// function result
			return result;
		}

		#endregion -- private routines --
	}
}
