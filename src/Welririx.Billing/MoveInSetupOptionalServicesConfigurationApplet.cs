/*
 * Runs a modal editing session for the move-in help entries that belong to the optional-services
 * line. On initial load it builds an in-memory DataTable, fills it from the loaded help
 * collection, binds it to the grid and keeps it in state. The add, update and delete handlers each
 * read the posted grid state, change that stored table, save it back and rebind. Each row carries
 * a mode marker (NONE, ADD, UPDATE or DELETE), and save sends the whole table, marker and all, to
 * the help component's ManageMoveInHelp. A knowledge base search child applet can return a
 * selection that is written into the row being edited.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Welririx.Core;
using Welririx.User;
using Welririx.User.Services;
using Welririx.Common.Exceptions;
using Welririx.Core.Business;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.UI.Libraries;
using Welririx.ServiceProvider;
using Welririx.UI.Services;
using Welririx.Common.Exceptions.UserDefined;
using Welririx.ServerControls;
using Welririx.UI.Web;
using Welririx.CRM;

namespace Welririx.Billing
{
	/// <summary>
	/// Child applet whose handlers all work on one DataTable kept in state between postbacks, so
	/// the table must be rendered and saved before any add, update, delete or save handler can
	/// succeed.
	/// </summary>
	public class MoveInSetupOptionalServicesConfigurationApplet : Welririx.UI.Web.ChildVisualApplet
	{
		
		#region Constants
		
		/// <summary>
		/// Codes put into the Result objects this applet raises, one per kind of failure.
		/// </summary>
		public struct ResultCodesApplet
		{
			public const long NULLComponent = 0;
			public const long FAILEDLoad = 1;
			public const long FAILEDOperation = 2;
			public const long NOTFOUNDControl = 3;
		}
		
		private const string m_MOVEINHELPMoniker = "Welririx.Billing.MoveInHelp";
		private const string m_MOVEINHELPSMoniker = "Welririx.Billing.MoveInHelpCollection";
		private const string m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
		
		/// <summary>
		/// State key of the working table that all handlers share.
		/// </summary>
		private const string m_SVOPTIONALSERVICESDataTable = "OptionalServices";
		
		/// <summary>
		/// Id of the grid, used both to find the server control and to look up the grid's posted
		/// state.
		/// </summary>
		private const string m_MOVEINHELPOPTIONALSERVICESGrid = "gdOptionalServices";
		
		private const string m_PAGEUrl = "MoveInSetupOptionalServicesConfiguration.aspx";
		private const string m_PAGETitle = "Optional Services Configuration";
		private const Int32 m_PAGEWidth = 590;
		private const Int32 m_PAGEHeight = 225;
		#endregion
		
		protected override string PageUrl {get{return PagePath + "/" + m_PAGEUrl;}}
		
		public MoveInSetupOptionalServicesConfigurationApplet ()
		{
			
		}
		
		/// <summary>
		/// Adds the working table's state entry to what the base class clears.
		/// </summary>
		protected override void CleanUpStateSettings()
		{
			base.CleanUpStateSettings();
			
			ClearStateValue(m_SVOPTIONALSERVICESDataTable);
		}
		
		public override Result InitView()
		{
			Result result = Result.Success;
			
			// The result of opening the page as a modal window of the given size and title is the
			// result of the view's start-up.
			result += OpenModalWindow(PageUrl, m_PAGEWidth, m_PAGEHeight, m_PAGETitle);
			
			return result;
		}
		
		protected override Result InitialLoad()
		{
			Result result = Result.Success;
			
			result += base.InitialLoad();
			
			// Rows are only loaded and bound once the base load has succeeded.
			if (result.IsSuccess == true)
			{
				result += RenderOptionalServices();
			}
			
			return result;
		}
		
		public Result OnClickKnowledgeBase()
		{
			Result result = Result.Success;
			
			// Opens the knowledge base search with OnCloseKnowledgeBase as the callback that gets
			// its selection.
			result += CallChildApplet(m_KNOWLEDGEBASEApplet, new EventDelegate(OnCloseKnowledgeBase), null);
			
			return result;
		}
		
		/// <summary>
		/// Does nothing and returns success unless the first argument is a GridState.
		/// </summary>
		public Result OnCloseKnowledgeBase(params object[] p_objKnowledgeBase)
		{
			Result result = Result.Success;
			
			if ((p_objKnowledgeBase != null)
			    && (p_objKnowledgeBase.Length > 0)
			    && (p_objKnowledgeBase[0] is GridState))
			{
				GridState grKnowledgeBase = (GridState)p_objKnowledgeBase[0];
				
				Int32 iKnowledgeBaseKey = Converter.CastToInt(grKnowledgeBase.SelectedKey);
				
				// Selected keys of 1 or less are rejected with FAILEDOperation. For example, a
				// selected key of 1 writes nothing.
				if (iKnowledgeBaseKey > 1)
				{
					// The description comes from the first selected row.
					Object objKnowledgeBaseDescription = grKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
					
					// The description goes into the control named by the context's source id, and
					// the key is only stored after that succeeds.
					result += SetControlValueContaining(VContext.SourceID, objKnowledgeBaseDescription);
					
					if (result.IsSuccess == true)
					{
						result += SetKnowledgeBaseKey(iKnowledgeBaseKey);
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnCloseKnowledgeBaseUnabletoAssignValues", this));
				}
			}
			
			return result;
		}
		
		public Result OnClickOptionalServicesAdd()
		{
			Result result = Result.Success;
			
			GridState grOptionalServices = GetControlValueContaining(m_MOVEINHELPOPTIONALSERVICESGrid) as GridState;
			
			if (grOptionalServices != null)
			{
				// Only the first added row is handled. With no added rows the method returns
				// success and changes nothing.
				if (grOptionalServices.AddedRows.Count > 0)
				{
					DataTable dtOptionalServices = GetStateValue(m_SVOPTIONALSERVICESDataTable) as DataTable;
					
					if (dtOptionalServices != null)
					{
						// NewRow takes the next auto-increment id, so the new row gets a session
						// key after every row already created.
						DataRow drMoveInHelp = dtOptionalServices.NewRow();
						
						// The new row's mode starts as NONE, so the fill sets it to ADD.
						result += FillMoveInHelp(ref drMoveInHelp, grOptionalServices.AddedRows[0], MoveInSetupMode.ADD);
						
						if (result.IsSuccess == true)
						{
							// The display order is set to the generated id, for example 1003,
							// which puts the row late in the ordering until
							// SetMoveInHelpDisplayOrder renumbers all rows at save.
							drMoveInHelp["gcDisplayOrder"] = drMoveInHelp["gcMoveInHelpID"];
							
							dtOptionalServices.Rows.Add(drMoveInHelp);
							// Row states are accepted right away, so the mode column alone records
							// which change is pending.
							dtOptionalServices.AcceptChanges();
							
							SaveStateValue(m_SVOPTIONALSERVICESDataTable, dtOptionalServices);
						}
						
						if (result.IsSuccess == true)
						{
							result += BindMoveInHelp(ref dtOptionalServices);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesAddUnabletoGetStateValue", this));
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesAddUnabletoGetGrid", this));
			}
			
			return result;
		}
		
		public Result OnClickOptionalServicesDelete()
		{
			Result result = Result.Success;
			
			GridState grOptionalServices = GetControlValueContaining(m_MOVEINHELPOPTIONALSERVICESGrid) as GridState;
			
			if (grOptionalServices != null)
			{
				// Only the first deleted key is handled. With no deleted keys the method does
				// nothing.
				if (grOptionalServices.DeletedKeys.Count > 0)
				{
					DataTable dtOptionalServices = GetStateValue(m_SVOPTIONALSERVICESDataTable) as DataTable;
					
					if (dtOptionalServices != null)
					{
						DataRow drMoveInHelp = dtOptionalServices.Rows.Find(grOptionalServices.DeletedKeys[0]);
						
						// A row added in this session is removed outright, while any other row is
						// marked DELETE so that the save passes it on and the bind filter hides
						// it.
						if (drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
						{
							drMoveInHelp.Delete();
						}
						else
						{
							drMoveInHelp["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
						}
						
						// Every row is already accepted, so Delete only marks it, and this call is
						// what takes it out of the table.
						dtOptionalServices.AcceptChanges();
						
						SaveStateValue(m_SVOPTIONALSERVICESDataTable, dtOptionalServices);
						
						if (result.IsSuccess == true)
						{
							result += BindMoveInHelp(ref dtOptionalServices);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesDeleteUnabletoGetStateValue", this));
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesDeleteUnabletoGetGrid", this));
			}
			
			return result;
		}
		
		public Result OnSaveOptionalServices()
		{
			Result result = Result.Success;
			
			// If page validation fails, nothing is saved and success is returned.
			if (ValidatePageControls())
			{
				DataTable dtOptionalServices = GetStateValue(m_SVOPTIONALSERVICESDataTable) as DataTable;
				
				if (dtOptionalServices != null)
				{
					IMoveInHelp moveInHelp = NewComponent(m_MOVEINHELPMoniker, CurrentUser) as IMoveInHelp;
					
					if (moveInHelp != null)
					{
						// Rows are renumbered before the table is handed over, so the component
						// gets consecutive display orders.
						result += SetMoveInHelpDisplayOrder(dtOptionalServices);
						
						if (result.IsSuccess == true)
						{
							result += moveInHelp.ManageMoveInHelp(dtOptionalServices);
						}
						
						if (result.IsSuccess == true)
						{
							// The window closes only when both the renumbering and the save have
							// succeeded.
							result += CloseWindow();
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnSaveOptionalServicesCouldnotCreateComponent", this));
					}
				}
				else
				{
					result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnSaveOptionalServicesNullStateValue", this));
				}
			}
			
			return result;
		}
		
		public Result OnClickOptionalServicesUpdate()
		{
			Result result = Result.Success;
			
			GridState grOptionalServices = GetControlValueContaining(m_MOVEINHELPOPTIONALSERVICESGrid) as GridState;
			
			if (grOptionalServices != null)
			{
				// Only the first updated row is handled, found by its session key through the
				// table's primary key.
				if (grOptionalServices.UpdatedRows.Count > 0)
				{
					DataTable dtOptionalServices = GetStateValue(m_SVOPTIONALSERVICESDataTable) as DataTable;
					
					if (dtOptionalServices != null)
					{
						DataRow drMoveInHelp = dtOptionalServices.Rows.Find(grOptionalServices.UpdatedRows[0].Cells["gcMoveInHelpID"].Value);
						
						// Passes UPDATE, but a row still marked ADD keeps ADD, because the fill
						// never overwrites that mode.
						result += FillMoveInHelp(ref drMoveInHelp, grOptionalServices.UpdatedRows[0], MoveInSetupMode.UPDATE);
						
						if (result.IsSuccess == true)
						{
							// Accepts the row's changes so that, as for added rows, the mode
							// column alone tracks what is pending.
							drMoveInHelp.AcceptChanges();
							
							SaveStateValue(m_SVOPTIONALSERVICESDataTable, dtOptionalServices);
						}
						
						if (result.IsSuccess == true)
						{
							result += BindMoveInHelp(ref dtOptionalServices);
						}
					}
					else
					{
						result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesUpdateUnabletoGetStateValue", this));
					}
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesUpdateUnabletoGetGrid", this));
			}
			
			return result;
		}
		
		/// <summary>
		/// Hides rows marked DELETE through the default view's row filter, then loads the table
		/// into the grid. The server control is used when it can be found, otherwise the posted
		/// grid state, and NOTFOUNDControl is raised if neither exists.
		/// </summary>
		private Result BindMoveInHelp(ref DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			
			p_dtMoveInHelp.DefaultView.RowFilter = "gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'";
			
			Grid gdOptionalServices = FindControl(m_MOVEINHELPOPTIONALSERVICESGrid) as Grid;
			
			if (gdOptionalServices != null)
			{
				result += gdOptionalServices.AddData(p_dtMoveInHelp);
			}
			else
			{
				GridState grOptionalServices = GetControlValueContaining(m_MOVEINHELPOPTIONALSERVICESGrid) as GridState;
				
				if (grOptionalServices != null)
				{
					result += grOptionalServices.AddData(p_dtMoveInHelp);
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("LoadGridFromDataTableUnabletoFindGrid", this));
				}
			}
			
			return result;
		}
		
		/// <summary>
		/// Builds the empty working table. The table is assigned before the try, so the caller
		/// always gets a table, even when building it fails.
		/// </summary>
		private Result CreateMoveInHelp(out DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			
			p_dtMoveInHelp = new DataTable();
			
			try
			{
				DataColumn[] arPrimaryKey = new DataColumn[1];
				
				DataColumn dcMoveInHelpPrimaryKey = new DataColumn("gcMoveInHelpID", typeof(Int32));
				dcMoveInHelpPrimaryKey.ReadOnly = true;
				dcMoveInHelpPrimaryKey.AutoIncrement = true;
				// Session keys start at 1000 and step by one. For example, three loaded rows get
				// 1000 to 1002 and the first added row gets 1003. These keys are separate from
				// gcMoveInHelpKey.
				dcMoveInHelpPrimaryKey.AutoIncrementSeed = 1000;
				dcMoveInHelpPrimaryKey.AutoIncrementStep = 1;
				dcMoveInHelpPrimaryKey.Unique = true;
				
				arPrimaryKey[0] = dcMoveInHelpPrimaryKey;
				
				DataColumn dcMoveInLine = new DataColumn("gcMoveInLine", typeof(string));
				// Rows default to the optional-services line and to mode NONE.
				dcMoveInLine.DefaultValue = Converter.CastToString(MoveInHelpLines.ShowOptionalServices);
				
				DataColumn dcMoveInHelpMode = new DataColumn("gcMoveInHelpMode", typeof(string));
				dcMoveInHelpMode.DefaultValue = MoveInSetupMode.NONE;
				
				p_dtMoveInHelp.Columns.Add(dcMoveInHelpPrimaryKey);
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcMoveInHelpKey", typeof(Int32)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcHelpLinkText", typeof(string)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseKey", typeof(Int32)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseDescription", typeof(string)));
				p_dtMoveInHelp.Columns.Add(dcMoveInLine);
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcDisplayOrder", typeof(Int32)));
				p_dtMoveInHelp.Columns.Add(dcMoveInHelpMode);
				
				// The primary key lets delete and update find rows with Rows.Find.
				p_dtMoveInHelp.PrimaryKey = arPrimaryKey;
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("CreateMoveInHelpUnabletoCreateDataTable", this));
			}
			
			return result;
		}
		
		/// <summary>
		/// Reads and converts the five editable cells of a grid row, then hands them to the value
		/// overload. A failed read or conversion gives FAILEDOperation.
		/// </summary>
		private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, GridState.GridRow p_grMoveInHelp, MoveInSetupMode p_eMoveInHelpMode)
		{
			Result result = Result.Success;
			
			try
			{
				Int32 iMoveInHelpKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcMoveInHelpKey"].Value);
				String sHelpLinkText = Converter.CastToString(p_grMoveInHelp.Cells["gcHelpLinkText"].Value);
				Int32 iKnowledgeBaseKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcKnowledgeBaseKey"].Value);
				String sKnowledgeBaseDescription = Converter.CastToString(p_grMoveInHelp.Cells["gcKnowledgeBaseDescription"].Value);
				Int32 iDisplayOrder = Converter.CastToInt(p_grMoveInHelp.Cells["gcDisplayOrder"].Value);
				
				result += FillMoveInHelp(ref p_drMoveInHelp, iMoveInHelpKey, sHelpLinkText, iKnowledgeBaseKey, sKnowledgeBaseDescription, iDisplayOrder, p_eMoveInHelpMode);
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDataRow", this));
			}
			
			return result;
		}
		
		/// <summary>
		/// Writes the field values into the row. The mode is only replaced when the row is not
		/// already ADD. For example, a row added and then edited in the same session still reaches
		/// the save as ADD.
		/// </summary>
		private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, Int32 p_iMoveInHelpKey, String p_sHelpLinkText, Int32 p_iKnowledgeBaseKey, String p_sKnowledgeBaseDescription, Int32 p_iDisplayOrder, MoveInSetupMode p_eMoveInHelpMode)
		{
			Result result = Result.Success;
			
			try
			{
				p_drMoveInHelp["gcMoveInHelpKey"] = p_iMoveInHelpKey;
				p_drMoveInHelp["gcHelpLinkText"] = p_sHelpLinkText;
				p_drMoveInHelp["gcKnowledgeBaseKey"] = p_iKnowledgeBaseKey;
				p_drMoveInHelp["gcKnowledgeBaseDescription"] = p_sKnowledgeBaseDescription;
				p_drMoveInHelp["gcDisplayOrder"] = p_iDisplayOrder;
				
				if (!p_drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.ADD)))
				{
					p_drMoveInHelp["gcMoveInHelpMode"] = p_eMoveInHelpMode;
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDataRow", this));
			}
			
			return result;
		}
		
		/// <summary>
		/// Loads the whole help collection and copies only the entries for the optional-services
		/// line, each with mode NONE. A row is added even if its fill reported a failure, and that
		/// failure still builds up in the result.
		/// </summary>
		private Result LoadMoveInHelp(ref DataTable p_dtMoveInSetup)
		{
			Result result = Result.Success;
			
			IMoveInHelpCollection colMoveInHelp = ServerApplication.NewComponent(m_MOVEINHELPSMoniker, CurrentUser) as IMoveInHelpCollection;
			
			if (colMoveInHelp != null)
			{
				result += colMoveInHelp.Load();
				
				if (result.IsSuccess == true)
				{
					DataRow drMoveInHelp;
					
					foreach (IMoveInHelp moveInHelp in colMoveInHelp)
					{
						if (moveInHelp.MoveInLine.Equals(MoveInHelpLines.ShowOptionalServices))
						{
							drMoveInHelp = p_dtMoveInSetup.NewRow();
							
							result += FillMoveInHelp(ref drMoveInHelp, moveInHelp.MoveInHelpKey, moveInHelp.HelpLinkText, moveInHelp.KnowledgeBase.KnowledgeBaseKey, moveInHelp.KnowledgeBase.Description, moveInHelp.DisplayOrder, MoveInSetupMode.NONE);
							
							p_dtMoveInSetup.Rows.Add(drMoveInHelp);
						}
					}
					
					// Accepting the loaded rows makes them the unchanged starting point for later
					// edits.
					p_dtMoveInSetup.AcceptChanges();
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.FAILEDLoad, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("LoadMoveInHelpUnabletoLoadCollection", this));
			}
			
			return result;
		}
		
		/// <summary>
		/// Runs create, load, bind and save to state in that order, each step gated on the last.
		/// State is written only if every step succeeded.
		/// </summary>
		private Result RenderOptionalServices()
		{
			Result result = Result.Success;
			
			DataTable dtOptionalServices = null;
			
			result += CreateMoveInHelp(out dtOptionalServices);
			
			if (result.IsSuccess == true)
			{
				result += LoadMoveInHelp(ref dtOptionalServices);
			}
			
			if (result.IsSuccess == true)
			{
				result += BindMoveInHelp(ref dtOptionalServices);
			}
			
			if (result.IsSuccess == true)
			{
				SaveStateValue(m_SVOPTIONALSERVICESDataTable, dtOptionalServices);
			}
			
			return result;
		}
		
		/// <summary>
		/// Searches the context's control values for the grid's id with a GridState value. If none
		/// is found, nothing is written and success is returned.
		/// </summary>
		private Result SetKnowledgeBaseKey(Int32 p_iKnowledgeBaseKey)
		{
			Result result = Result.Success;
			
			GridState grOptionalServices = null;
			
			try
			{
				IDictionaryEnumerator enumControlValues = VContext.ControlValues.GetEnumerator();
				
				while (enumControlValues.MoveNext())
				{
					if (Converter.CastToString(enumControlValues.Key).Equals(m_MOVEINHELPOPTIONALSERVICESGrid)
					    && (enumControlValues.Value is GridState))
					{
						grOptionalServices = (GridState)enumControlValues.Value;
						
						break;
					}
				}
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("SetKnowledgeBaseKeyErrorSettingKey", this));
			}
			
			if ((result.IsSuccess == true) && (grOptionalServices != null))
			{
				// The key is written into the grid's editor record, the row currently being
				// edited.
				result += grOptionalServices.SetCellValue("_EDITOR_RECORD_", grOptionalServices.Columns["gcKnowledgeBaseKey"], p_iKnowledgeBaseKey);
			}
			
			return result;
		}
		
		/// <summary>
		/// Walks the rows not marked DELETE in ascending display order and gives them consecutive
		/// numbers, counting up from NullDefault.IntDefault and adding one before each row. For
		/// example, orders 2, 5 and 1003 become three consecutive values in that same order.
		/// </summary>
		private Result SetMoveInHelpDisplayOrder(DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			
			int iDisplayOrderCount = NullDefault.IntDefault;
			
			try
			{
				DataRow[] arMoveInHelp = p_dtMoveInHelp.Select("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");
				
				foreach (DataRow drMoveInHelp in arMoveInHelp)
				{
					iDisplayOrderCount++;
					
					if (!drMoveInHelp["gcDisplayOrder"].Equals(iDisplayOrderCount))
					{
						drMoveInHelp["gcDisplayOrder"] = iDisplayOrderCount;
						
						// Only a NONE row whose number changed becomes UPDATE. ADD and UPDATE rows
						// keep their mode.
						if (drMoveInHelp["gcMoveInHelpMode"].Equals(Converter.CastToString(MoveInSetupMode.NONE)))
						{
							drMoveInHelp["gcMoveInHelpMode"] = MoveInSetupMode.UPDATE;
						}
					}
				}
				
				// Accepts the renumbering so that the table passed to ManageMoveInHelp has no
				// pending row states.
				p_dtMoveInHelp.AcceptChanges();
			}
			catch
			{
				result += new Result(this, ResultCodesApplet.FAILEDOperation, ResultSeverity.SEVERE, ServerApplication.Strings.LoadLocalString("SetMoveInHelpDisplayOrderUnabletoSetOrder", this));
			}
			
			return result;
		}
	}
}
