/*
 * Keeps an editable, in-memory list of help entries for the provided additional services move-in
 * line, shown in a modal window. On first load it builds an empty DataTable schema, fills it from
 * the move-in help collection, binds it to the grid and saves it in state under the
 * ProvidedServices key. Each add, update and delete handler then reads that saved table, changes
 * it, saves it again and rebinds the grid. Row changes are tracked in the gcMoveInHelpMode column
 * rather than in DataRow states, because AcceptChanges resets those states after every edit.
 * Saving renumbers the display order, passes the whole table to the move-in help component and
 * closes the window.
 */
using System;
using Welririx.Common;
using Welririx.Common.Interfaces;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Interfaces;

namespace Welririx.Billing
{
	/// <summary>
	/// The public On handlers all share the table kept in applet state, so InitialLoad must have
	/// stored it before any of them can find it.
	/// </summary>
	public class MoveInSetupProvidedServicesConfigurationApplet : ChildVisualApplet
	{
		#region Constants
		/// <summary>
		/// Result codes this applet attaches to its error results; NULLComponent is used when a
		/// business component cannot be created.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const long NULLComponent			= 0x00000000;
			public const long FAILEDLoad			= 0x00000001;
			public const long FAILEDOperation		= 0x00000002;
			public const long NOTFOUNDControl		= 0x00000003;
		}
		private const string m_MOVEINHELPMoniker						= "Welririx.Billing.MoveInHelp";
		private const string m_MOVEINHELPSMoniker						= "Welririx.Billing.MoveInHelpCollection";
		private const string m_KNOWLEDGEBASEApplet						= "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
		/// <summary>
		/// State key for the DataTable shared by every handler; CleanUpStateSettings clears it.
		/// </summary>
		private const string m_SVPROVIDEDSERVICESDataTable				= "ProvidedServices";
		/// <summary>
		/// ID of the grid control, used both to find the live control and to look up its posted
		/// GridState.
		/// </summary>
		private const string m_MOVEINHELPPROVIDEDSERVICESGrid			= "gdProvidedServices";
		private const string m_PAGEUrl									= "MoveInSetupProvidedServicesConfiguration.aspx";
		private const string m_PAGETitle								= "Provided Services Configuration";
		private const int m_PAGEWidth									= 590;
		private const int m_PAGEHeight									= 225;
		#endregion Constants


		/// <summary>
		/// The page address is the applet's PagePath joined to the page file name by a slash.
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/" + m_PAGEUrl;
			}
		}
		

		public MoveInSetupProvidedServicesConfigurationApplet()
		{
		}


		/// <summary>
		/// Runs the base cleanup first, then removes the shared table from state.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();

			ClearStateValue(m_SVPROVIDEDSERVICESDataTable);
		}

		/// <summary>
		/// Opens the page as a 590 by 225 modal window, adding the result of the open call to a
		/// success result.
		/// </summary>
		public override Result InitView()
		{
			Result result = Result.Success;
			result += OpenModalWindow(PageUrl, m_PAGEWidth, m_PAGEHeight, m_PAGETitle);
			return result;
		}


		/// <summary>
		/// The provided services table is built and bound only when the base load succeeded;
		/// otherwise the base error is returned as it is.
		/// </summary>
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			result += base.InitialLoad();

			if (result.IsSuccess)
			{
				result += RenderProvidedServices();
			}
			return result;
		}
	

		/// <summary>
		/// Opens the knowledge base search applet as a child, with OnCloseKnowledgeBase passed as
		/// the delegate for its close.
		/// </summary>
		public Result OnClickKnowledgeBase()
		{
			Result result = Result.Success;

			result += CallChildApplet(m_KNOWLEDGEBASEApplet, new Welririx.UI.Web.Events.EventDelegate(OnCloseKnowledgeBase), null);
			return result;
		}

		/// <summary>
		/// Expects the child's GridState as the first argument; any other argument list is ignored
		/// and success is returned.
		/// </summary>
		public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
		{
			Result result = Result.Success;
			if (p_objKnowledgeBase != null && p_objKnowledgeBase.Length > 0 && p_objKnowledgeBase[0] is GridState)
			{
				GridState grKnowledgeBase = (GridState) p_objKnowledgeBase[0];

				int iKnowledgeBaseKey = Converter.CastToInt(grKnowledgeBase.SelectedKey);
				// Only keys greater than 1 are accepted; a key of 0 or 1 adds a FAILEDOperation
				// error and nothing is copied.
				if (iKnowledgeBaseKey > 1)
				{
					// The description from the first selected row goes into the control that
					// opened the search, and only if that succeeds is the key written into the
					// grid's editor record.
					object oValue = grKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
	
					result += SetControlValueContaining(VContext.SourceID, oValue);
					if (result.IsSuccess)
					{
						result += SetKnowledgeBaseKey(iKnowledgeBaseKey);
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnCloseKnowledgeBaseUnabletoAssignValues", this));
				}
			}
			return result;
		}

		/// <summary>
		/// Applies only the first row the grid reports as added; with no added rows nothing happens
		/// and success is returned.
		/// </summary>
		public Result OnClickProvidedServicesAdd()
		{
			Result result = Result.Success;

			GridState grMoveInHelp = GetControlValueContaining(m_MOVEINHELPPROVIDEDSERVICESGrid) as GridState;
			if (grMoveInHelp != null)
			{
				if (grMoveInHelp.AddedRows.Count > 0)
				{
					System.Data.DataTable dtMoveInHelp = GetStateValue(m_SVPROVIDEDSERVICESDataTable) as System.Data.DataTable;
					if (dtMoveInHelp != null)
					{
						System.Data.DataRow drMoveInHelp = dtMoveInHelp.NewRow();
	
						// A new row carries mode NONE from the column default, so FillMoveInHelp
						// marks it ADD.
						result += FillMoveInHelp(ref drMoveInHelp, grMoveInHelp.AddedRows[0], MoveInSetupMode.ADD);
						if (result.IsSuccess)
						{
							// Display order starts as the row's auto-increment ID, which is at
							// least 1000 and higher than the ID of any row made earlier in this
							// table, so the new entry sorts after earlier additions until the save
							// renumbers it.
							drMoveInHelp["gcDisplayOrder"] = drMoveInHelp["gcMoveInHelpID"];
							dtMoveInHelp.Rows.Add(drMoveInHelp);
							// AcceptChanges clears the DataRow states; the mode column, not the
							// row state, records that this row must be inserted.
							dtMoveInHelp.AcceptChanges();
							
							SaveStateValue(m_SVPROVIDEDSERVICESDataTable, dtMoveInHelp);
	
						}
	
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref dtMoveInHelp);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, "Unable to get state values in OnClickProvidedServicesAdd().");
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Unable to get Provided Services grid in OnClickProvidedServicesAdd().");
			}

			return result;
		}
	

		/// <summary>
		/// Handles only the first deleted key, looked up through the gcMoveInHelpID primary key.
		/// </summary>
		public Result OnClickProvidedServicesDelete()
		{
			Result result = Result.Success;
			
			GridState grMoveInHelp = GetControlValueContaining(m_MOVEINHELPPROVIDEDSERVICESGrid) as GridState;
			if (grMoveInHelp != null)
			{
				if (grMoveInHelp.DeletedKeys.Count > 0)
				{
					System.Data.DataTable dtMoveInHelp = GetStateValue(m_SVPROVIDEDSERVICESDataTable) as System.Data.DataTable;
					if (dtMoveInHelp != null)
					{
						System.Data.DataRow drMoveInHelp = dtMoveInHelp.Rows.Find(grMoveInHelp.DeletedKeys[0]);
						// A row still in ADD mode was never stored, so it is removed outright; a
						// stored row is only marked DELETE, so the save can remove it while the
						// binding filter hides it.
						if (drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
						{
							drMoveInHelp.Delete();
						}
						else
						{
							drMoveInHelp["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
						}
						dtMoveInHelp.AcceptChanges();
						
						SaveStateValue(m_SVPROVIDEDSERVICESDataTable, dtMoveInHelp);
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref dtMoveInHelp);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickProvidedServicesDeleteUnabletoGetStateValues", this));
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickProvidedServicesDeleteUnabletoGetGrid", this));
			}

			return result;
		}
	

		/// <summary>
		/// If page validation fails, nothing is saved and success is returned with no error added.
		/// </summary>
		public Result OnSaveProvidedServices()
		{
			Result result = Result.Success;

			if (ValidatePageControls())
			{
				System.Data.DataTable dtMoveInHelp = GetStateValue(m_SVPROVIDEDSERVICESDataTable) as System.Data.DataTable;
				if (dtMoveInHelp != null)
				{
					IMoveInHelp objMoveInHelp = NewComponent(m_MOVEINHELPMoniker, CurrentUser) as IMoveInHelp;
					if (objMoveInHelp != null)
					{
						// Renumbering must come before ManageMoveInHelp so that rows whose order
						// changed are sent as UPDATE; the window closes only after the component
						// has accepted the table.
						result += SetMoveInHelpDisplayOrder(dtMoveInHelp);

						if (result.IsSuccess)
						{
							result += objMoveInHelp.ManageMoveInHelp(dtMoveInHelp);
						}
						
						if (result.IsSuccess)
						{
							result += CloseWindow();
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnSaveProvidedServicesCouldnotCreateComponent", this));
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnSaveProvidedServicesNullStateValue", this));
				}
			}

			return result;
		}
	

		/// <summary>
		/// Applies only the first updated row, found in the table by its gcMoveInHelpID cell.
		/// </summary>
		public Result OnClickProvidedServicesUpdate()
		{
			Result result = Result.Success;

			GridState grMoveInHelp = GetControlValueContaining(m_MOVEINHELPPROVIDEDSERVICESGrid) as GridState;
			if (grMoveInHelp != null)
			{
				if (grMoveInHelp.UpdatedRows.Count > 0)
				{
					System.Data.DataTable dtMoveInHelp = GetStateValue(m_SVPROVIDEDSERVICESDataTable) as System.Data.DataTable;
					if (dtMoveInHelp != null)
					{
						System.Data.DataRow drMoveInHelp = dtMoveInHelp.Rows.Find(grMoveInHelp.UpdatedRows[0].Cells["gcMoveInHelpID"].Value);

						// Rows still in ADD mode stay ADD after editing because FillMoveInHelp
						// keeps that mode; other rows become UPDATE.
						result += FillMoveInHelp(ref drMoveInHelp, grMoveInHelp.UpdatedRows[0], MoveInSetupMode.UPDATE);
						if (result.IsSuccess)
						{
							drMoveInHelp.AcceptChanges();
							
							SaveStateValue(m_SVPROVIDEDSERVICESDataTable, dtMoveInHelp);
						}
	
						if (result.IsSuccess)
						{
							result += BindMoveInHelp(ref dtMoveInHelp);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickProvidedServicesUpdateUnabletoGetStateValue", this));
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickProvidedServicesUpdateUnabletoGetGrid", this));
			}
			return result;
		}

		
		
		/// <summary>
		/// The default view filter hides rows marked DELETE; then the table goes to the live Grid
		/// control if it is on the page, and otherwise to the posted GridState of the same name.
		/// </summary>
		private Result BindMoveInHelp(ref System.Data.DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
	
			p_dtMoveInHelp.DefaultView.RowFilter = "gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'";
			
			Grid grMoveInHelp = FindControl(m_MOVEINHELPPROVIDEDSERVICESGrid) as Grid;
			if (grMoveInHelp != null)
			{
				result += grMoveInHelp.AddData(p_dtMoveInHelp);
			}
			else
			{
				GridState grMoveInHelpState = GetControlValueContaining(m_MOVEINHELPPROVIDEDSERVICESGrid) as GridState;
				if (grMoveInHelpState != null)
				{
					result += grMoveInHelpState.AddData(p_dtMoveInHelp);
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadGridFromDataTableUnabletoFindGrid", this));
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the empty schema: gcMoveInHelpID is a read-only auto-increment primary key
		/// starting at 1000, which the Rows.Find calls in the update and delete handlers depend on.
		/// </summary>
		private Result CreateMoveInHelp(out System.Data.DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			// Assigned before the try so the out value is set even when building the schema
			// throws.
			p_dtMoveInHelp = new System.Data.DataTable();

			try
			{
				System.Data.DataColumn[] colPrimaryKey = new System.Data.DataColumn[1];

				System.Data.DataColumn colMoveInHelpId = new System.Data.DataColumn("gcMoveInHelpID", typeof(int));
				colMoveInHelpId.ReadOnly = true;
				colMoveInHelpId.AutoIncrement = true;
				colMoveInHelpId.AutoIncrementSeed = 1000;
				colMoveInHelpId.AutoIncrementStep = 1;
				colMoveInHelpId.Unique = true;
				colPrimaryKey[0] = colMoveInHelpId;
			
				System.Data.DataColumn colMoveInLine = new System.Data.DataColumn("gcMoveInLine", typeof(string));
				colMoveInLine.DefaultValue = Converter.CastToString(MoveInHelpLines.ProvidedAdditionalServices);

				System.Data.DataColumn colMoveInHelpMode = new System.Data.DataColumn("gcMoveInHelpMode", typeof(string));
				// New rows start in mode NONE, which the first FillMoveInHelp call replaces.
				colMoveInHelpMode.DefaultValue = MoveInSetupMode.NONE;

				p_dtMoveInHelp.Columns.Add(colMoveInHelpId);
				p_dtMoveInHelp.Columns.Add(new System.Data.DataColumn("gcMoveInHelpKey", typeof(int)));
				p_dtMoveInHelp.Columns.Add(new System.Data.DataColumn("gcHelpLinkText", typeof(string)));
				p_dtMoveInHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseKey", typeof(int)));
				p_dtMoveInHelp.Columns.Add(new System.Data.DataColumn("gcKnowledgeBaseDescription", typeof(string)));
				p_dtMoveInHelp.Columns.Add(colMoveInLine);
				p_dtMoveInHelp.Columns.Add(new System.Data.DataColumn("gcDisplayOrder", typeof(int)));
				p_dtMoveInHelp.Columns.Add(colMoveInHelpMode);
				p_dtMoveInHelp.PrimaryKey = colPrimaryKey;
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CreateMoveInHelpUnabletoCreateDataTable", this));
			}

			return result;
		}


		/// <summary>
		/// Reads the five editable cells of a grid row, converts them and delegates to the field
		/// overload; any exception while reading the cells is reported as FAILEDOperation.
		/// </summary>
		private Result FillMoveInHelp(ref System.Data.DataRow p_drMoveInHelp, GridState.GridRow p_grMoveInHelp, MoveInSetupMode p_eMoveInHelpMode)
		{
			Result result = Result.Success;
			try
			{
				int iMoveInHelpKey				= Converter.CastToInt(p_grMoveInHelp.Cells["gcMoveInHelpKey"].Value);
				string sHelpLinkText			= Converter.CastToString(p_grMoveInHelp.Cells["gcHelpLinkText"].Value);
				int iKnowledgeBaseKey			= Converter.CastToInt(p_grMoveInHelp.Cells["gcKnowledgeBaseKey"].Value);
				string sKnowledgeBaseDescription= Converter.CastToString(p_grMoveInHelp.Cells["gcKnowledgeBaseDescription"].Value);
				int iDisplayOrder				= Converter.CastToInt(p_grMoveInHelp.Cells["gcDisplayOrder"].Value);

				result += FillMoveInHelp(
					ref p_drMoveInHelp, iMoveInHelpKey, sHelpLinkText, iKnowledgeBaseKey, sKnowledgeBaseDescription,
					iDisplayOrder, p_eMoveInHelpMode);

			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDateRow", this));
			}
	
			return result;
		}
	

		/// <summary>
		/// Copies the five values into the row, then sets the mode from the caller.
		/// </summary>
		private Result FillMoveInHelp(
			ref System.Data.DataRow		p_drMoveInHelp,
			int							p_iMoveInHelpKey,
			string						p_sHelpLinkText,
			int							p_iKnowledgeBaseKey,
			string						p_sKnowledgeBaseDescription,
			int							p_iDisplayOrder,
			MoveInSetupMode				p_eMoveInHelpMode)
		{
			Result result = Result.Success;
			try
			{
				p_drMoveInHelp["gcMoveInHelpKey"]				= p_iMoveInHelpKey;
				p_drMoveInHelp["gcHelpLinkText"]				= p_sHelpLinkText;
				p_drMoveInHelp["gcKnowledgeBaseKey"]			= p_iKnowledgeBaseKey;
				p_drMoveInHelp["gcKnowledgeBaseDescription"]	= p_sKnowledgeBaseDescription;
				p_drMoveInHelp["gcDisplayOrder"]				= p_iDisplayOrder;
				
				// A row already in ADD keeps ADD so it is still inserted on save; for example, an
				// added row that is then edited with mode UPDATE stays ADD.
				if (!p_drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
				{
					p_drMoveInHelp["gcMoveInHelpMode"]			= p_eMoveInHelpMode;
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDataRow", this));
			}
			return result;
		}

		/// <summary>
		/// Loads every move-in help entry, keeps only those on the ProvidedAdditionalServices line
		/// and adds them with mode NONE; the single AcceptChanges after the loop marks all loaded
		/// rows as unchanged.
		/// </summary>
		private Result LoadMoveInHelp(ref System.Data.DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;

			IMoveInHelpCollection objMoveInHelpCollection = ServerApplication.NewComponent(m_MOVEINHELPSMoniker, CurrentUser) as IMoveInHelpCollection;
			if (objMoveInHelpCollection != null)
			{
				result += objMoveInHelpCollection.Load();
				if (result.IsSuccess)
				{
					System.Data.DataRow drMoveInHelp;
					foreach (IMoveInHelp objMoveInHelp in objMoveInHelpCollection)
					{					
						if (objMoveInHelp.MoveInLine == MoveInHelpLines.ProvidedAdditionalServices)
						{
							drMoveInHelp = p_dtMoveInHelp.NewRow();

							result += FillMoveInHelp(
								ref drMoveInHelp, objMoveInHelp.MoveInHelpKey, objMoveInHelp.HelpLinkText, 
								objMoveInHelp.KnowledgeBase.KnowledgeBaseKey, objMoveInHelp.KnowledgeBase.Description,
								objMoveInHelp.DisplayOrder, MoveInSetupMode.NONE);

							p_dtMoveInHelp.Rows.Add(drMoveInHelp);
						}
					}
					p_dtMoveInHelp.AcceptChanges();
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadMoveInHelpUnabletoCreateCollection", this));
			}
			return result;
		}
		
		/// <summary>
		/// Builds the schema, fills it, binds it and only then saves it in state; each step runs
		/// only if all earlier ones succeeded, so the table is stored only after it has been bound.
		/// </summary>
		private Result RenderProvidedServices()
		{
			Result result = Result.Success;

			System.Data.DataTable dtMoveInHelp = null;

			result += CreateMoveInHelp(out dtMoveInHelp);
	
			if (result.IsSuccess)
			{
				result += LoadMoveInHelp(ref dtMoveInHelp);
			}

			if (result.IsSuccess)
			{
				result += BindMoveInHelp(ref dtMoveInHelp);
			}

			if (result.IsSuccess)
			{
				SaveStateValue(m_SVPROVIDEDSERVICESDataTable, dtMoveInHelp);
			}

			return result;
		}

		/// <summary>
		/// Finds the grid's GridState among the posted control values by exact key and writes the
		/// knowledge base key into its _EDITOR_RECORD_ row; if no entry matches, nothing is written
		/// and success is returned.
		/// </summary>
		private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey)
		{
			Result result = Result.Success;
			GridState grMoveInHelp = null;

			try
			{
			
				foreach (System.Collections.DictionaryEntry node in VContext.ControlValues)
				{
					if (Converter.CastToString(node.Key).Equals(m_MOVEINHELPPROVIDEDSERVICESGrid) &&	node.Value is GridState)
					{
						grMoveInHelp = (GridState) node.Value;
						break;
					}
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("SetKnowledgeBaseKeyErrorSettingKey", this));
			}
				
			if (result.IsSuccess && grMoveInHelp != null)
			{
				result += grMoveInHelp.SetCellValue("_EDITOR_RECORD_", grMoveInHelp.Columns["gcKnowledgeBaseKey"], p_iKnowledgeBaseKey);
			}
			return result;
		}


		/// <summary>
		/// Renumbers non-deleted rows, taken in ascending display order, with consecutive values
		/// counting up from NullDefault.IntDefault; for example, orders 2, 5 and 1003 become the
		/// next three counter values. A row whose order changes moves from NONE to UPDATE, while
		/// ADD rows keep their mode, and deleted rows are skipped and keep their old order.
		/// </summary>
		private Result SetMoveInHelpDisplayOrder(System.Data.DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			int iDisplayOrder = NullDefault.IntDefault;

			try
			{
				System.Data.DataRow[] drMoveInHelp = p_dtMoveInHelp.Select("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");

				foreach(System.Data.DataRow dr in drMoveInHelp)
				{
					++iDisplayOrder;
					if (!dr["gcDisplayOrder"].Equals(iDisplayOrder))
					{
						dr["gcDisplayOrder"] = iDisplayOrder;

						if (dr["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.NONE)))
						{
							dr["gcMoveInHelpMode"] = Converter.CastToString(MoveInSetupMode.UPDATE);
						}
					}
				}
				
				p_dtMoveInHelp.AcceptChanges();
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("SetMoveInHelpDisplayOrderUnabletoSetOrder", this));
			}
			return result;
		}
	}
}
