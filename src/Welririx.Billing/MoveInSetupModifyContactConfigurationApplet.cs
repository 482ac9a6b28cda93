using System;
using System.Collections;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Preference;
using Welririx.CRM;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Applet for configuring the modify contact section help text.
	/// </summary>
	public class MoveInSetupModifyContactConfigurationApplet : ChildVisualApplet
	{
		#region ResultCodes
		/// <summary>
		/// Result codes this applet reports; each error Result carries one of them.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const Int64 NULLComponent	= 0;
			public const Int64 FAILEDOperation	= 1;
			public const Int64 NOTFOUNDControl	= 2;
		}
		#endregion

		#region Global Constants
		private const string MOVEINSETUP			= "MoveInSetup";
		private const string MOVEINSETUP_MONIKER	= "Welririx.Billing.MoveInSetup";
		private const string MOVEINHELP_MONIKER		= "Welririx.Billing.MoveInHelp";
		private const string MOVEINHELPS_MONIKER	= "Welririx.Billing.MoveInHelpCollection";

		private const string KNOWLEDGEBASE_APPLET	= "Welririx.CRM.CRMKnowledgeBaseSearchApplet";

		private const string MOVEINHELP_DATATABLE	= "MoveInHelp";
		private const string MOVEINHELP_GRID		= "gdModifyContact";

		private const string PAGE					= "MoveInSetupModifyContactConfiguration.aspx";
		private const int PAGE_WIDTH				= 590;
		private const int PAGE_HEIGHT				= 225;
		#endregion

		#region VisualApplet Interface

		/// <summary>
		/// Gets the URL of the page.
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				return base.PagePath + "/" + PAGE;
			}
		}
		
		/// <summary>
		/// Clear the values from the session state. Should be called in OnClose(), CallingComponentReferenceDelegate(), or BackTraking().
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			// Drop the help table held in state so a later open starts from a fresh load.
			ClearStateValue(MOVEINHELP_DATATABLE);
		}

		/// <summary>
		/// MoveInSetup collection is created here. All other collections created in the subform should be created here.
		/// </summary>
		/// <returns></returns>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;
			result += base.SetDefaultValues();

			if (result.IsSuccess)
			{   
				// Create the MoveInSetup business object
				IMoveInSetup				 moveInSetup = ServerApplication.NewComponent(MOVEINSETUP_MONIKER, base.CurrentUser) as IMoveInSetup;
				if (moveInSetup != null)
				{   
					// Add the new obj to the complist
					base.CompList.Add(moveInSetup, MOVEINSETUP);
				}
			}
			return result;
		}

		/// <summary>
		/// Sets the MoveInSetup key and opens the page.
		/// </summary>
		/// <param name="moveInSetupKey"></param>
		/// <returns></returns>
		public Result InitView(int moveInSetupKey)
		{
			Result result = Result.Success;

			IMoveInSetup moveInSetup = CompList.GetByID(MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{
				moveInSetup.MoveInSetupKey = moveInSetupKey;
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unabel to retrieve the MoveInSetup component from complist in InitView().");
			}

			if (result.IsSuccess)
			{
				// The window title comes from the localized "title" string, not from a constant.
				result += this.OpenModalWindow(PageUrl, PAGE_WIDTH, PAGE_HEIGHT, ServerApplication.Strings.LoadLocalString("title", this));
			}
			return result;
		}

		/// <summary>
		/// Set all the values for the app
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			result += base.InitialLoad();

			if (result.IsSuccess)
			{
				result += RenderMoveInHelp();
			}
			return result;
		}
		#endregion

		#region JScript References

		/// <summary>
		/// Explicit event for Figuration section onClick on button KnowledgeBase.
		/// </summary>
		/// <returns></returns>
		public Result OnClickKnowledgeBase()
		{
			Result result = Result.Success;

			// OnCloseKnowledgeBase runs when the search applet closes and receives its selection.
			result += CallChildApplet(KNOWLEDGEBASE_APPLET, new EventDelegate(OnCloseKnowledgeBase), null);

			return result;
		}// OnClickKnowledgeBase

		/// <summary>
		/// Called when the knowledge base search closes; applies the selected knowledge base.
		/// </summary>
		/// <returns></returns>
		public Result OnCloseKnowledgeBase(params object[] knowledgeBase)
		{
			Result result = Result.Success;

			// Validate the knowledgeBase.
			if (knowledgeBase != null && knowledgeBase.Length > 0 && knowledgeBase[0] is GridState)
			{
				// Cast the knowledgeBase parameter to a grid state row.
				GridState						knowledgeBaseGridState = (GridState) knowledgeBase[0];
				int								knowledgeBaseKey = Converter.CastToInt(knowledgeBaseGridState.SelectedKey);

				// Validatate if an existing knowledgeBase is selected.
				if (knowledgeBaseKey > 1)
				{
					object	knowledgeBaseDescription		= knowledgeBaseGridState.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;

					// Display knowledgeBaseDescription on the screen.
					result += SetControlValueContaining(VContext.SourceID, knowledgeBaseDescription);

					// Set values to the view.
					if (result.IsSuccess)
					{
						result += SetKnowledgeBaseKey(knowledgeBaseKey);
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to retrive the KnowledgeBase Key in OnCloseKnowledgeBase().");
				}
			}

			return result;
		}// OnCloseKnowledgeBase

		/// <summary>
		/// Explicit event for Modify Contact Help Text section onClickAdd button.
		/// </summary>
		/// <returns></returns>
		public Result OnClickModifyContactAdd()
		{
			Result result = Result.Success;
			
			// Retrieve the modifyContact grid state from the view.
			GridState modifyContactGridState = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
			if (modifyContactGridState != null)
			{
				// Only the first added grid row is taken per click.
				if (modifyContactGridState.AddedRows.Count > 0)
				{
					// Retrieve the modifyContact data table.
					DataTable						modifyContactDataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
					if (modifyContactDataTable != null)
					{
						// Create collection row.
						DataRow						modifyContactDataRow = modifyContactDataTable.NewRow();

						// Set data row values.
						result += FillMoveInHelp(ref modifyContactDataRow, modifyContactGridState.AddedRows[0], MoveInSetupMode.ADD);

						// Set grid values.
						if (result.IsSuccess)
						{
							// New rows get their auto-increment id as display order. Ids keep
							// counting from 1000 after the loaded rows, so an added row sorts
							// after loaded rows whose display order is lower. Save renumbers all
							// rows.
							modifyContactDataRow["gcDisplayOrder"] = modifyContactDataRow["gcMoveInHelpID"];
							modifyContactDataTable.Rows.Add(modifyContactDataRow);
							// Row state is always accepted. Pending work is tracked only in
							// gcMoveInHelpMode, which the save reads.
							modifyContactDataTable.AcceptChanges();
							SaveStateValue(MOVEINHELP_DATATABLE, modifyContactDataTable);
						}
						
						// Add collection data to the view.
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref modifyContactDataTable);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyContactAdd().");
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyContactAdd().");
			}
			return result;
		}// OnClickModifyContactAdd

		/// <summary>
		/// Explicit event for Modify Contact Help Text section onClickDelete button.
		/// </summary>
		/// <returns></returns>
		public Result OnClickModifyContactDelete()
		{
			Result result = Result.Success;

			// Retrieve the modifyContact grid state from the view.
			GridState modifyContactGridState = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
			if (modifyContactGridState != null)
			{
				if (modifyContactGridState.DeletedKeys.Count > 0)
				{
					// Retrieve the modifyContact data table.
					DataTable						modifyContactDataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
					if (modifyContactDataTable != null)
					{
						// Get the requested delete record.
						DataRow						modifyContactDataRow = modifyContactDataTable.Rows.Find(modifyContactGridState.DeletedKeys[0]);
						
						// Validate if the record is newly added, if so remove it, otherwise mark it as deleted.
						if (modifyContactDataRow["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
						{
							// A row still in ADD mode was never saved, so it is removed outright
							// by the AcceptChanges below. A saved row stays, marked DELETE, so the
							// save can delete it.
							modifyContactDataRow.Delete();
						}
						else
						{
							modifyContactDataRow["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
						}

						modifyContactDataTable.AcceptChanges();
						SaveStateValue(MOVEINHELP_DATATABLE, modifyContactDataTable);
						
						// Add collection data to the view.
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref modifyContactDataTable);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyContactDelete().");
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyContactDelete().");
			}
			return result;
		}// OnClickModifyContactDelete

		/// <summary>
		/// Explicit event for Modify Contact Help Text section onClickUpdate button.
		/// </summary>
		/// <returns></returns>
		public Result OnClickModifyContactUpdate()
		{
			Result result = Result.Success;
			
			// Retrieve the modifyContact grid state from the view.
			GridState modifyContactGridState = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
			if (modifyContactGridState != null)
			{
				if (modifyContactGridState.UpdatedRows.Count > 0)
				{
					// Retrieve the modifyContact data table.
					DataTable						modifyContactDataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
					if (modifyContactDataTable != null)
					{
						// Get the updated row.
						DataRow						modifyContactDataRow = modifyContactDataTable.Rows.Find(modifyContactGridState.UpdatedRows[0].Cells["gcMoveInHelpID"].Value);

						// Set data row values.
						result += FillMoveInHelp(ref modifyContactDataRow, modifyContactGridState.UpdatedRows[0], MoveInSetupMode.UPDATE);

						// Set grid values.
						if (result.IsSuccess)
						{
							modifyContactDataRow.AcceptChanges();
							SaveStateValue(MOVEINHELP_DATATABLE, modifyContactDataTable);
						}
						
						// Add collection data to the view.
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref modifyContactDataTable);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickModifyContactUpdate().");
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Move In Help grid in OnClickModifyContactUpdate().");
			}
			return result;
		}// OnClickModifyContactUpdate
		#endregion
		
		#region Java Script Handlers

		/// <summary>
		/// Explicit event for modify contact Section, save button click.
		/// </summary>
		/// <returns></returns>
		public Result OnSaveModifyContact()
		{
			Result result = Result.Success;

			// If the page controls fail validation, nothing is saved and success is returned.
			if (ValidatePageControls())
			{
				// Retrieve the MoveInHelp data table from the state.
				DataTable moveInHelpDataTable = GetStateValue(MOVEINHELP_DATATABLE) as DataTable;
				if (moveInHelpDataTable != null)
				{
					// MoveInHelp component creation/validation.
					IMoveInHelp moveInHelp = NewComponent(MOVEINHELP_MONIKER, base.CurrentUser) as IMoveInHelp;
					if (moveInHelp != null)
					{
						// Set MoveInHelp Display Order
						result += SetMoveInHelpDisplayOrder(moveInHelpDataTable);
						
						// Manage MoveInHelp
						if (result.IsSuccess)
						{
							// Help rows are stored before the setup entity. The window closes only
							// if both succeed.
							result += moveInHelp.ManageMoveInHelp(moveInHelpDataTable);
						}

						// Save MoveInSetup
						if (result.IsSuccess)
						{
							result += SaveMoveInSetup();
						}
							
						// Close window
						if (result.IsSuccess)
						{
							result += CloseWindow();
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to create MoveInHelp component in OnSaveModifyContact().");
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get MoveInHelp grid in OnClickModifyContactAdd().");
				}
			}

			return result;
		}// OnSaveModifyContact

		/// <summary>
		/// Binds the moveInHelp collection to the associated grid.
		/// </summary>
		/// <returns></returns>
		private Result BindMoveInHelp(ref DataTable moveInHelpDataTable)
		{
			// Initiate objects.
			Result result = Result.Success;

			// Prepare to add modifyContact collection to the grid.
			moveInHelpDataTable.DefaultView.RowFilter = "gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'";

			// Validate if modifyContactGrid is found from the view.
			if (FindControl(MOVEINHELP_GRID) is Grid)
			{
				result += ((Grid) FindControl(MOVEINHELP_GRID)).AddData(moveInHelpDataTable);
			}
			// Must be another applet.
			else
			{
				// Retrieve the modifyContact grid state from the view.
				GridState modifyContactGridState = GetControlValueContaining(MOVEINHELP_GRID) as GridState;
				if (modifyContactGridState != null)
				{
					result += modifyContactGridState.AddData(moveInHelpDataTable);
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to retrieve the MoveInHelp grid in BindMoveInHelp().");
				}
			}

			// Return Result information
			return result;
		}// BindMoveInHelp

		/// <summary>
		/// Creates the MoveInHelp datatable.
		/// </summary>
		/// <param name="moveInHelpDataTable"></param>
		/// <returns></returns>
		private Result CreateMoveInHelp(out DataTable moveInHelpDataTable)
		{
			// Inititate objects.
			Result result = Result.Success;
			// Assigned before the try so the out table exists even when column setup fails.
			moveInHelpDataTable = new DataTable();

			try
			{
				// Define datatable columns and their types.
				DataColumn[] moveInHelpDataColumns = new DataColumn[1];
				// The id is generated locally and never taken from the grid. The first row gets
				// 1000, the next 1001, and so on. Loaded rows take ids too, because they are made
				// with NewRow.
				DataColumn moveInHelpIdDataColumn = new DataColumn("gcMoveInHelpID", typeof(int));
				moveInHelpIdDataColumn.ReadOnly = true;
				moveInHelpIdDataColumn.AutoIncrement = true;
				moveInHelpIdDataColumn.AutoIncrementSeed = 1000;
				moveInHelpIdDataColumn.AutoIncrementStep = 1;
				// Unique, because it is the primary key that Rows.Find relies on.
				moveInHelpIdDataColumn.Unique = true;
				moveInHelpDataColumns[0] = moveInHelpIdDataColumn;
				// Prepare the move in line default
				DataColumn moveInHelpLineDataColumn		= new DataColumn("gcMoveInLine", typeof(string));
				
				// Every row defaults to the Modify_Contact_General line, so the save files it
				// under this section.
				moveInHelpLineDataColumn.DefaultValue	= Converter.CastToString(MoveInHelpLines.Modify_Contact_General);

				DataColumn moveInHelpModeData		= new DataColumn("gcMoveInHelpMode", typeof(string));
				// Loaded rows stay NONE until an edit, delete or renumbering changes them.
				moveInHelpModeData.DefaultValue		= MoveInSetupMode.NONE;

				// Add columns to the data table.
				moveInHelpDataTable.Columns.Add(moveInHelpIdDataColumn);
				moveInHelpDataTable.Columns.Add(new DataColumn("gcMoveInHelpKey", typeof(int)));
				moveInHelpDataTable.Columns.Add(new DataColumn("gcHelpLinkText", typeof(string)));
				moveInHelpDataTable.Columns.Add(new DataColumn("gcKnowledgeBaseKey", typeof(int)));
				moveInHelpDataTable.Columns.Add(new DataColumn("gcKnowledgeBaseDescription", typeof(string)));
				moveInHelpDataTable.Columns.Add(moveInHelpLineDataColumn);
				moveInHelpDataTable.Columns.Add(new DataColumn("gcDisplayOrder", typeof(int)));
				moveInHelpDataTable.Columns.Add(moveInHelpModeData);

				// Set primary key for correct DataTable.Rows.Find method lookup
				moveInHelpDataTable.PrimaryKey = moveInHelpDataColumns;
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to create MoveInHelp datatable in CreateMoveInHelp().");
			}

			// Return Result information
			return result;
		}// CreateMoveInHelp

		/// <summary>
		/// Fills the MoveInHelp data row from a grid row.
		/// </summary>
		/// <returns></returns>
		private Result FillMoveInHelp(ref DataRow moveInHelpDataRow, GridState.GridRow moveInHelpGridRow, MoveInSetupMode moveInHelpMode)
		{
			// Initiate objects.
			Result result = Result.Success;

			try
			{
				// Prepare the required variables.
				int moveInHelpKey					= Converter.CastToInt(moveInHelpGridRow.Cells["gcMoveInHelpKey"].Value);
				string helpLinkText					= Converter.CastToString(moveInHelpGridRow.Cells["gcHelpLinkText"].Value);
				int knowledgeBaseKey				= Converter.CastToInt(moveInHelpGridRow.Cells["gcKnowledgeBaseKey"].Value);
				string knowledgeBaseDescription	= Converter.CastToString(moveInHelpGridRow.Cells["gcKnowledgeBaseDescription"].Value);
				int displayOrder					= Converter.CastToInt(moveInHelpGridRow.Cells["gcDisplayOrder"].Value);

				// Fill the data row with the grid records.
				result += FillMoveInHelp(
					ref moveInHelpDataRow
					, moveInHelpKey
					, helpLinkText
					, knowledgeBaseKey
					, knowledgeBaseDescription
					, displayOrder
					, moveInHelpMode);
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
			}

			// Return Result information
			return result;
		}// FillMoveInHelp

		/// <summary>
		/// Fills the MoveInHelp data row.
		/// </summary>
		/// <param name="moveInHelpDataRow"></param>
		/// <param name="moveInHelpKey"></param>
		/// <param name="helpLinkText"></param>
		/// <param name="knowledgeBaseKey"></param>
		/// <param name="knowledgeBaseDescription"></param>
		/// <param name="displayOrder"></param>
		/// <param name="moveInHelpMode"></param>
		/// <returns></returns>
		private Result FillMoveInHelp(ref DataRow moveInHelpDataRow, int moveInHelpKey, string helpLinkText, int knowledgeBaseKey, string knowledgeBaseDescription, int displayOrder, MoveInSetupMode moveInHelpMode)
		{
			// Initiate objects.
			Result result = Result.Success;

			try
			{
				// Fill the data row with the respective records.
				moveInHelpDataRow["gcMoveInHelpKey"]					= moveInHelpKey;
				moveInHelpDataRow["gcHelpLinkText"]						= helpLinkText;
				moveInHelpDataRow["gcKnowledgeBaseKey"]					= knowledgeBaseKey;
				moveInHelpDataRow["gcKnowledgeBaseDescription"]			= knowledgeBaseDescription;
				moveInHelpDataRow["gcDisplayOrder"]						= displayOrder;
				// A row still in ADD mode keeps ADD through later edits, so it is inserted rather
				// than updated.
				if (!moveInHelpDataRow["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
				{
					moveInHelpDataRow["gcMoveInHelpMode"]				= moveInHelpMode;
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to fill MoveInHelp datatable in FillMoveInHelp().");
			}

			// Return Result information
			return result;
		}// FillMoveInHelp

		/// <summary>
		/// Loads the modify contact help text related to the MoveInSetup business entity.
		/// </summary>
		/// <param name="moveInHelpDataTable"></param>
		/// <returns></returns>
		private Result LoadMoveInHelp(ref DataTable moveInHelpDataTable)
		{
			// Inititate objects
			Result result = Result.Success;
			IMoveInHelpCollection moveInHelpCollection = ServerApplication.NewComponent(MOVEINHELPS_MONIKER, base.CurrentUser) as IMoveInHelpCollection;

			// Validate the MoveInHelpCollection.
			if (moveInHelpCollection != null)
			{
				// Load the collection.
				result += moveInHelpCollection.LoadMoveInHelp(MoveInHelpLines.Modify_Contact_General);
				
				// Convert the collection to a DataTable.
				if (result.IsSuccess)
				{
					DataRow moveInHelpDataRow;

					// Add moveInHelp collection to the view.
					foreach (IMoveInHelp moveInHelp in moveInHelpCollection)
					{
						// Validate a new record creation.
						moveInHelpDataRow = moveInHelpDataTable.NewRow();
						
						// Fill the data row with the respective records.
						result += FillMoveInHelp(
							ref moveInHelpDataRow
							, moveInHelp.MoveInHelpKey
							, moveInHelp.HelpLinkText
							, moveInHelp.KnowledgeBase.KnowledgeBaseKey
							, moveInHelp.KnowledgeBase.Description
							, moveInHelp.DisplayOrder
							, MoveInSetupMode.NONE);

						// Add the created DataRow to the DataTable.
						moveInHelpDataTable.Rows.Add(moveInHelpDataRow);
					}

					// Loaded rows start in the Unchanged state, matching their NONE mode.
					moveInHelpDataTable.AcceptChanges();
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to load MoveInHelp datatable in LoadMoveInHelp().");
			}

			// Return Result information
			return result;
		}// LoadMoveInHelp

		/// <summary>
		/// Loads the MoveInSetup business entity.
		/// </summary>
		/// <returns></returns>
		private Result LoadMoveInSetup()
		{
			// Initiate objects
			Result result = Result.Success;

			// Find the MoveInSetup collection.
			IMoveInSetup moveInSetup = CompList.GetByID(MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{	
				// Try to load the MoveInSetup entity filtering on the required key
				result += moveInSetup.LoadByKey();
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to retrieve the MoveInSetup component from complist in LoadMoveInSetup().");
			}

			// Return Result information
			return result;
		}// LoadMoveInSetup

		/// <summary>
		/// Executed when the page is rendered, fills the MoveInHelp grid with database values fetched from a collection.
		/// </summary>
		/// <returns></returns>
		private Result RenderMoveInHelp()
		{
			// Initiate objects
			Result result = Result.Success;
			// Order matters: build the columns, fill them, bind them, then start tracking the
			// setup entity. The table is kept in state only if every step succeeds.
			DataTable moveInHelpDataTable = null;
			
			// Retrun moveInHelp columns.
			result += CreateMoveInHelp(out moveInHelpDataTable);

			// Populate the moveInHelp data table with collection data.
			if (result.IsSuccess)
			{
				result += LoadMoveInHelp(ref moveInHelpDataTable);
			}

			// Populate the grid with the collection data in the data table.
			if (result.IsSuccess)
			{
				result += BindMoveInHelp(ref moveInHelpDataTable);
			}

			// Load the MoveInSetup business entity to begin tracking.
			if (result.IsSuccess)
			{
				// Loading here lets SaveMoveInSetup's IsDirty check detect later edits.
				result += LoadMoveInSetup();
			}

			// Save the data table to the state space.
			if (result.IsSuccess)
			{
				SaveStateValue(MOVEINHELP_DATATABLE,moveInHelpDataTable);
			}

			// Return Result information
			return result;
		}// RenderMoveInHelp

		/// <summary>
		/// Saves the MoveInSetup business entity.
		/// </summary>
		/// <returns></returns>
		private Result SaveMoveInSetup()
		{
			// Initiate objects
			Result result = Result.Success;

			// Find the MoveInSetup collection.
			IMoveInSetup moveInSetup = CompList.GetByID(MOVEINSETUP) as IMoveInSetup;
			if (moveInSetup != null)
			{	
				// Persist to database if changes occured.
				if (moveInSetup.IsDirty())
				{
					result += moveInSetup.Update();
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, "Unable to retrieve the MoveInSetup component from complist in LoadMoveInSetup().");
			}

			// Return Result information
			return result;
		}// SaveMoveInSetup

		/// <summary>
		/// Dislays knowledgebase key on view.
		/// </summary>
		/// <param name="knowledgeBaseKey"></param>
		/// <returns></returns>
		private Result SetKnowledgeBaseKey(int knowledgeBaseKey)
		{
			// Initiate objects
			Result result = Result.Success;
			GridState moveInHelpGridState = null;

			try
			{
				// Find the MoveInHelp grid state in the view context.
				foreach (DictionaryEntry dictionaryEntry in VContext.ControlValues)
				{
					// The key must equal the grid id exactly, and the value must be a GridState.
					if (Converter.CastToString(dictionaryEntry.Key).Equals(MOVEINHELP_GRID) && dictionaryEntry.Value is GridState)
					{
						// Cast the control to a grid state row.
						moveInHelpGridState = (GridState) dictionaryEntry.Value;
						break;
					}
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to set KnowledgeBase Key in SetKnowledgeBaseKey().");
			}

			// Set the knowledgeBaseKey.
			if (result.IsSuccess && moveInHelpGridState != null)
			{
				// The key goes into the grid's editor record. If no grid state is found, nothing
				// is written and success is returned.
				result += moveInHelpGridState.SetCellValue("_EDITOR_RECORD_", moveInHelpGridState.Columns["gcKnowledgeBaseKey"], knowledgeBaseKey);
			}

			// Return Result information
			return result;
		}// SetKnowledgeBaseKey

		/// <summary>
		/// Sorts the datatable ASC and sets the display order in chronological order.
		/// </summary>
		/// <param name="moveInHelpDataTable"></param>
		/// <returns></returns>
		private Result SetMoveInHelpDisplayOrder(DataTable moveInHelpDataTable)
		{
			// Initiate objects.
			Result result = Result.Success;
			// Numbering starts one above NullDefault.IntDefault, because the counter is
			// incremented before use.
			int displayOrder = NullDefault.IntDefault;

			try
			{
				// Sort datatable
				DataRow[]						moveInHelpDataRows = moveInHelpDataTable.Select("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");

				// Renumber the remaining records.
				foreach (DataRow moveInHelpDataRow in moveInHelpDataRows)
				{
					// Iterate the display order.
					displayOrder++;
					
					// Preserve setting.
					if (!moveInHelpDataRow["gcDisplayOrder"].Equals(displayOrder))
					{
						moveInHelpDataRow["gcDisplayOrder"] = displayOrder;
						
						// Set as a potential update
						if (moveInHelpDataRow["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.NONE)))
						{
							moveInHelpDataRow["gcMoveInHelpMode"] = Converter.CastToString(MoveInSetupMode.UPDATE);
						}
					}
				}

				// Accept all changes if any.
				moveInHelpDataTable.AcceptChanges();
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to MoveInHelp display order in SetMoveInHelpDisplayOrder().");
			}

			// Return Result information
			return result;
		}// SetMoveInHelpDisplayOrder
		#endregion
	}
}
