using System;
using System.Collections;
using System.Data;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;
namespace Welririx.Billing {
	/// <summary>
	/// Contains the code behind for the Contact Section Configuration MoveInApplet Applet.
	/// </summary>
	public class MoveInSetupContactConfigurationApplet:ChildVisualApplet {
		//Define the struct for search options
		/// <summary>
		/// Structure to store Move In Set up Search Option data.
		/// </summary> 
		public struct MOVEINSETUP_SEARCHOPTION {
			/// <summary>
			/// Search Option ID
			/// </summary>
			public int SearchOptionID;
			/// <summary>
			/// Move In Customer Search Key
			/// </summary>
			public int MoveInCustomerSearchKey;
			/// <summary>
			/// Include First Name
			/// </summary>
			public string IncludeFirstName;
			/// <summary>
			/// Include Last Name
			/// </summary>
			public string IncludeLastName;
			/// <summary>
			/// Include ID
			/// </summary>
			public string IncludeID;
			/// <summary>
			/// Include Phone
			/// </summary>
			public string IncludePhone;
			/// <summary>
			/// Include Email
			/// </summary>
			public string IncludeEmail;
			/// <summary>
			/// Include License
			/// </summary>
			public string IncludeLicense;
			/// <summary>
			/// Sort Order
			/// </summary>
			public int PerformOrder;
		} //end of public struct
		
		/// <summary>
		/// Stores resultcodes specific to this Applet
		/// </summary>
		public struct ResultCodesApplet {
			/// <summary>
			/// Control not found
			/// </summary>
			public const long NOTFOUNDControl = 0;
			/// <summary> 
			/// Null Component in this Applet
			/// </summary>
			public const long NULLComponent = 1;
			/// <summary>
			/// Failed to load collection
			/// </summary>
			public const long FAILEDLoad = 2;
			/// <summary>
			/// Operation Failed
			/// </summary>
			public const long FAILEDOperation = 3;
		} //end of public struct
		
		#region private constants section
		private const string m_MOVEINSETUP = "MoveInSetup";
		private const string m_MOVEINSETUPMoniker = "Welririx.Billing.MoveInSetup";
		private const string m_MOVEINCUSTSEARCHSMoniker = "Welririx.Billing.MoveInCustSearchCollection";
		private const string m_MOVEINHELPSMoniker = "Welririx.Billing.MoveInHelpCollection";
		private const string m_KNOWLEDGEBASEApplet = "Welririx.CRM.CRMKnowledgeBaseSearchApplet";
		
		private const string m_SVMOVEINSETUPDataSet = "MoveInSetup";
		private const string m_MOVEINHELPDataTable = "MoveInHelp";
		private const string m_MOVEINCUSTSEARCHDataTable = "MoveInCustomerSearch";
		
		private const string m_VALIDATION_Message = "RepeatedRowMessage";
		private const string m_NOCHECKBOXSELECTED_Message = "NoCheckBoxSelectedMessage";
		private const string m_NOROWINGRID_Message = "NoRowInGridMessage";
		private const string m_FIRSTNAME_Message = "FirstNameMessage";
		private const string m_LASTNAME_Message = "LastNameMessage";
		private const string m_LAST4DIGITS_Message = "Last4DigitsMessage";
		private const string m_EMAIL_Message = "EmailMessage";
		private const string m_LICENSE_Message = "LicenseMessage";
		private const string m_PHONE_Message = "PhoneMessage";
		private const string m_DUPLICATEVALUE_Message = "DuplicateDropDownValueMessage";
		private const string m_DISPLAYPROMPTREQUIRED_Message = "DisplayPromptRequiredMessage";
		
		private const string m_PAGEUrl = "MoveInSetupContactConfiguration.aspx";
		private const string m_PAGETitle = "Contact Section Configuration";
		private const int m_PAGEWidth = 690;
		private const int m_PAGEHeight = 800;
		
		private const string m_MOVEINSEARCHESTOPERFORMGrid = "gdSearchesToPerform";
		
		private const string m_MOVEINSETUPNEWCUSTOMERCOMMENTSDropDownBox = "cboNewCustomerComments";
		private const string m_MOVEINSETUPNEWSEASONALADDRESSDropDownBox = "cboNewSeasonalAddress";
		private const string m_MOVEINSETUPNEWCONTACTCOMMENTSDropDownBox = "cboNewContactComments";
		private const string m_MOVEINSETUPEXISTINGCUSTOMERCOMMENTSDropDownBox = "cboCustomerComments";
		private const string m_MOVEINSETUPEXISTINGSEASONALADDRESSDropDownBox = "cboSeasonalAddress";
		private const string m_MOVEINSETUPEXISTINGCONTACTCOMMENTSDropDownBox = "cboContactComments";
		private const string m_MOVEINSETUPEXISTINGDEFAULTRESPONSEDropDownBox = "cboDefaultResponse";
		
		private const string m_MOVEINSETUPFIRSTNAMETITLEEditBox = "ebFirstNameTitle";
		private const string m_MOVEINSETUPLASTNAMETITLEEditBox = "ebLastNameTitle";
		private const string m_MOVEINSETUPLAST4DIGITTITLEEditBox = "ebLast4DigitsTitle";
		private const string m_MOVEINSETUPPHONETITLEEditBox = "ebPhoneTitle";
		private const string m_MOVEINSETUPEMAILTITLEEditBox = "ebEmailTitle";
		private const string m_MOVEINSETUPLICENSETITLEEditBox = "ebLicenseTitle";
		private const string m_MOVEINSETUPDISPLAYPROMPTQUESTIONEditBox = "ebExistingCustomerPromptQuestion";
		#endregion
		
		protected override string PageUrl {
			get {
				// The page address is relative to PagePath.
				return PagePath + "/" + m_PAGEUrl;
			}
		} //end of protected override string PageUrl
		
		//Constructor
		/// <summary>
		/// Constructor
		/// </summary>
		public MoveInSetupContactConfigurationApplet() : base() {
		} // end of public MoveInSetupContactConfigurationApplet()
		
		/// <summary>
		/// SetDefaultValues Method
		/// </summary> 
		protected override Result SetDefaultValues() {
			Result l_oResult = Result.Success;
			
			l_oResult += base.SetDefaultValues();
			if (l_oResult.IsSuccess) {
				IMoveInSetup l_objMoveInSetup = ServerApplication.NewComponent(m_MOVEINSETUPMoniker, this.CurrentUser) as IMoveInSetup;
				if (l_objMoveInSetup != null) {
					// The component is registered under m_MOVEINSETUP, the same name used for the
					// staged DataSet in state. If creation does not yield an IMoveInSetup, later
					// lookups get null and report NULLComponent.
					this.CompList.Add(l_objMoveInSetup, m_MOVEINSETUP);
				} //end of if (l_objMoveInSetup != null)
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //end of protected override Result SetDefaultValues()
		
		/// <summary>
		/// CleanUpStateSetting Method
		/// </summary>
		protected override void CleanUpStateSettings() {
			base.CleanUpStateSettings ();
			
			// The staged DataSet is dropped together with the base state, so the next open
			// rebuilds it from storage.
			this.ClearStateValue(m_MOVEINSETUP);
		} //end of protected override void CleanUpStateSettings()
		
		/// <summary>
		/// InitView Method - Calls the modal view to open for updates
		/// </summary>
		public Result InitView(int p_iMoveInSetupKey) {
			Result l_oResult = Result.Success;
			
			IMoveInSetup l_objMoveInSetup = this.CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
			if (l_objMoveInSetup != null) {
				// The key is stored before the window opens. FillMoveInContactDropDownBoxes later
				// loads the setup with it through LoadByKey.
				l_objMoveInSetup.MoveInSetupKey = p_iMoveInSetupKey;
			} else {
				l_oResult += new Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Error,ServerApplication.Strings.LoadLocalString("InitViewNullObj",this));
			}
			
			if (l_oResult.IsSuccess) {
				l_oResult += OpenModalWindow(this.PageUrl, m_PAGEWidth, m_PAGEHeight, m_PAGETitle);
			} //end of if statement
			
			return l_oResult;
		} //end of public Result InitView(int p_iMoveInSetupKey)
		
		/// <summary>
		/// InitialLoad Method
		/// </summary>
		protected override Result InitialLoad() {
			Result l_oResult = Result.Success;
			
			l_oResult += base.InitialLoad();
			
			//Render Contact Configuration Information
			if (l_oResult.IsSuccess) {
				l_oResult += RenderMoveInContactConfiguration();
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //end of protected override Result InitialLoad()
		
		/// <summary>
		/// Event handler for the Save button.
		/// </summary>
		public Result OnSaveContactConfiguration() {
			Result l_oResult = Result.Success;
			
			// If page-level validation fails, nothing is saved and Success is returned.
			if (this.ValidatePageControls()) {
				IMoveInSetup l_objMoveInSetup = this.CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
				if (l_objMoveInSetup != null) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						bool bInvalidContactSetup = false;
						// bInvalidContactSetup set to true means a message was already shown. The
						// modal view stays open and Success is still returned.
						l_oResult += ValidateContactConfiguration(l_objMoveInSetup, l_dsMoveInSetupContact, out bInvalidContactSetup);
						if (l_oResult.IsSuccess) {
							if (!bInvalidContactSetup) {
								// Renumbering runs only after validation passes and before the
								// update, so the orders are stored as consecutive values.
								l_oResult += SetContactDisplayOrder(l_dsMoveInSetupContact);
								if (l_oResult.IsSuccess) {
									string l_sSaveMsg = NullDefault.StringDefault;
									// IsDirty is read before the update call. "Updated" is passed
									// to CloseModalView only when the setup object reports
									// changes; otherwise the message is NullDefault.StringDefault.
									if (l_objMoveInSetup.IsDirty()) {
										l_sSaveMsg = "Updated";
									}
									// Both staged tables are passed whole. The mode column of each
									// row tells the update which rows to insert, update or delete,
									// and NONE rows carry no change.
									l_oResult += l_objMoveInSetup.UpdateMoveInSetupContact(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable], l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable]);
									if (l_oResult.IsSuccess) {
										l_oResult+= CloseModalView(true, l_sSaveMsg);
									} //end of if (l_oResult.IsSuccess)
								} // end of if (l_oResult.IsSuccess)			
							} // end of if(!bInvalidContactSetup) 
						} else {
							l_oResult += new Result(this, ResultCodesApplet.FAILEDOperation,ResultSeverity.Error,ServerApplication.Strings.LoadLocalString("OnSaveContactConfigurationUnabletoValidatecontrols",this));
						} // end of if (l_oResult.IsSuccess) 
					} else{
						l_oResult += new Result(this, ResultCodesApplet.FAILEDOperation,ResultSeverity.Error,ServerApplication.Strings.LoadLocalString("OnSaveContactConfigurationUnabletoRetrieveState",this));
					}// end of else condition if (l_dsMoveInSetupContact != null)
				} else {
					l_oResult += new Result(this, ResultCodesApplet.NULLComponent,ResultSeverity.Error,ServerApplication.Strings.LoadLocalString("OnSaveContactConfigurationUnabletoRetrieveObj",this));
				}// end of else condition if (l_objMoveInSetup != null)
			} //end of if (this.ValidatePageControls())
			
			return l_oResult;
		} //end of OnSaveContactConfiguration()
		
		/// <summary>
		/// Calls the Knowledge base applet for Move In Setup
		/// </summary> 
		public Result OnClickKnowledgeBase() {
			Result l_oResult = Result.Success;
			
			l_oResult += CallChildApplet (m_KNOWLEDGEBASEApplet, new EventDelegate (OnCloseKnowledgeBase), null);
			
			return l_oResult;
		} //end of public Result OnClickKnowledgeBase()
		
		/// <summary>
		/// OnClose for Calling the Knowledge base applet for Move In Setup
		/// </summary> 
		public Result OnCloseKnowledgeBase (params object[] p_objKnowledgeBase) {
			Result l_oResult = Result.Success;
			
			if (p_objKnowledgeBase != null) {
				if (p_objKnowledgeBase.Length > 0) {
					// If the child applet returns anything other than a GridState, for example on
					// cancel, nothing is changed and Success is returned.
					if (p_objKnowledgeBase[0] is GridState) {
						GridState l_grKnowledgeBase = (GridState)p_objKnowledgeBase[0];
						int l_iKnowledgeBaseKey = Converter. CastToInt(l_grKnowledgeBase.SelectedKey);
						// Only keys above 1 are accepted; 1 or below reports FAILEDOperation and
						// changes nothing. Both the description and the key come from the selected
						// knowledge base row.
						if (l_iKnowledgeBaseKey > 1) {
							object objKnowledgeBaseDescription = l_grKnowledgeBase.SelectedRows[0].Cells["KnowledgeBase.Description"].Value;
							// The description is shown in the cell that opened the search first,
							// and the hidden key is set only if that succeeded.
							l_oResult += this.SetControlValueContaining (this.VContext.SourceID, objKnowledgeBaseDescription);
							if (l_oResult.IsSuccess) {
								l_oResult += SetKnowledgeBaseKey(l_iKnowledgeBaseKey, this.VContext.SourceID);
							} //end of  if (l_oResult.IsSuccess)
						} else {
							l_oResult += new Result(this, ResultCodesApplet.FAILEDOperation,ResultSeverity.Error,ServerApplication.Strings.LoadLocalString("OnCloseKnowledgeBaseUnabletoAssignValue",this));
						} // end of if (l_iKnowledgeBaseKey > 1)
					} //end of if (p_objKnowledgeBase[0] is GridState) 
				} //end of if (p_objKnowledgeBase.Length > 0) 
			} //end of if (p_objKnowledgeBase != null)
			return l_oResult;
		} //end of public Result OnCloseKnowledgeBase (params object[] p_objKnowledgeBase)
		
		//The following are the Move In Search Option event handlers.
		/// <summary>
		/// Validates the user response and adds the search option.
		/// </summary> 
		public Result OnClickSearchOptionAdd() {
			Result l_oResult = Result.Success;
			
			GridState l_grSearchOptionControl = this.GetControlValue(m_MOVEINSEARCHESTOPERFORMGrid) as GridState;
			if (l_grSearchOptionControl != null) {
				// Only the first added row is handled per event; an event with no added rows does
				// nothing and returns Success.
				if (l_grSearchOptionControl.AddedRows.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						MOVEINSETUP_SEARCHOPTION l_oMoveInSearchOption = new MOVEINSETUP_SEARCHOPTION();
						l_oResult += FillSearchOption(ref l_oMoveInSearchOption, l_grSearchOptionControl.AddedRows[0]);
						if (l_oResult.IsSuccess) {
							bool bNoSearchOption = false;
							l_oResult += ValidateSearchOptions(l_oMoveInSearchOption, out bNoSearchOption);
							// The repeated-row check runs only when at least one flag is set. The
							// same out flag carries both failures, so either one blocks the add.
							if (l_oResult.IsSuccess && !bNoSearchOption) {
								l_oResult += ValidateRepeatedRows(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable], l_oMoveInSearchOption, out bNoSearchOption);
							}
							if (l_oResult.IsSuccess) {
								if (!bNoSearchOption) {
									DataRow l_drSearchOption = l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].NewRow();
									l_oResult += FillSearchOption(ref l_drSearchOption, l_oMoveInSearchOption.MoveInCustomerSearchKey, l_oMoveInSearchOption.IncludeFirstName, l_oMoveInSearchOption.IncludeLastName, l_oMoveInSearchOption.IncludeID, l_oMoveInSearchOption.IncludePhone, l_oMoveInSearchOption.IncludeEmail, l_oMoveInSearchOption.IncludeLicense, l_oMoveInSearchOption.PerformOrder, MoveInSetupMode.ADD);
									if (l_oResult.IsSuccess) {
										// A new row takes its own auto-increment ID as its perform
										// order, so it sorts after the rows already staged until
										// the save renumbers everything. For example, three loaded
										// rows hold IDs 1000 to 1002 and stored orders 1, 2, 3;
										// the new row gets ID 1003 and order 1003, so it sorts
										// fourth. This overwrites the order that FillSearchOption
										// copied from the grid.
										l_drSearchOption["gcPerformOrder"] = l_drSearchOption["gcSearchOptionID"];
										l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].Rows.Add(l_drSearchOption);
										this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
									} //end of if (l_oResult.IsSuccess)
								} //end of if (!bNoSearchOption)
								// The grid is rebound even when validation rejected the row, so
								// the grid goes back to showing the staged table.
								if (l_oResult.IsSuccess) {
									l_oResult += BindSearchOption(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable]);
								} //end of if (l_oResult.IsSuccess)
							} //end of if (l_oResult.IsSuccess)
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("EditGridRowsNullStateValue",this));
					} //end of else condition if (l_dsMoveInSetupContact != null) 
				} //end of if (l_grSearchOptionControl.AddedRows.Count > 0) 
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, "Grid Not found in EditGridRows()");
			} //end of else condition of if (l_grSearchOptionControl != null)
			
			return l_oResult;
		} // end of OnClickSearchOptionAdd()
		
		/// <summary>
		/// Validates the user response and updates the search option.
		/// </summary> 
		public Result OnClickSearchOptionUpdate() {
			Result l_oResult = Result.Success;
			
			GridState l_grSearchOptionControl = this.GetControlValue(m_MOVEINSEARCHESTOPERFORMGrid) as GridState;
			if (l_grSearchOptionControl != null) {
				if (l_grSearchOptionControl.UpdatedRows.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						MOVEINSETUP_SEARCHOPTION l_oMoveInSearchOption = new MOVEINSETUP_SEARCHOPTION();
						l_oResult += FillSearchOption(ref l_oMoveInSearchOption, l_grSearchOptionControl.UpdatedRows[0]);
						if (l_oResult.IsSuccess) {
							bool bNoSearchOption = false;
							l_oResult += ValidateSearchOptions(l_oMoveInSearchOption, out bNoSearchOption);
							// Same checks as in the add path. The row's own ID is excluded from
							// the repeat test.
							if (l_oResult.IsSuccess && !bNoSearchOption) {
								l_oResult += ValidateRepeatedRows(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable], l_oMoveInSearchOption, out bNoSearchOption);
							}
							if (l_oResult.IsSuccess) {
								if (!bNoSearchOption) {
									// The staged row is found by the primary key taken from the
									// edited grid row's gcSearchOptionID cell.
									DataRow l_drSearchOption = l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].Rows.Find(l_oMoveInSearchOption.SearchOptionID);
									l_oResult += FillSearchOption(ref l_drSearchOption, l_oMoveInSearchOption.MoveInCustomerSearchKey, l_oMoveInSearchOption.IncludeFirstName, l_oMoveInSearchOption.IncludeLastName, l_oMoveInSearchOption.IncludeID, l_oMoveInSearchOption.IncludePhone, l_oMoveInSearchOption.IncludeEmail, l_oMoveInSearchOption.IncludeLicense, l_oMoveInSearchOption.PerformOrder, MoveInSetupMode.UPDATE);
									if (l_oResult.IsSuccess) {
										l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].AcceptChanges();
										this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
									} //end of if (l_oResult.IsSuccess)
								} //end of if (!bNoSearchOption)
								if (l_oResult.IsSuccess) {
									l_oResult += BindSearchOption(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable]);
								} //end of if (l_oResult.IsSuccess)
							} //end of if (l_oResult.IsSuccess)
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("EditGridRowsNullStateValue",this));
					} //end of else condition if (l_dsMoveInSetupContact != null) 
				} //end of if (l_grSearchOptionControl.UpdatedRows.Count > 0) 
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("EditGridRowsGridNotFound",this));
			} //end of else condition of if (l_grSearchOptionControl != null)
			
			return l_oResult;
		} // end of OnClickSearchOptionUpdate()
		
		/// <summary>
		/// Validates the user response and deletes the search option.
		/// </summary> 
		public Result OnClickSearchOptionDelete() {
			Result l_oResult = Result.Success;
			
			GridState l_grSearchOptionControl = this.GetControlValue(m_MOVEINSEARCHESTOPERFORMGrid) as GridState;
			if (l_grSearchOptionControl != null) {
				if (l_grSearchOptionControl.DeletedKeys.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						// The grid's deleted key is the staged gcSearchOptionID. Only the first
						// one is handled per event.
						DataRow l_drSearchOption = l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].Rows.Find(l_grSearchOptionControl.DeletedKeys[0]);
						if (l_oResult.IsSuccess) {
							// A row added in this session exists only in the staged table, so it
							// is dropped outright. A stored row stays in the table flagged DELETE,
							// so that UpdateMoveInSetupContact receives it and the grid filters
							// hide it.
							if (l_drSearchOption["gcSearchOptionMode"].Equals(MoveInSetupMode.ADD.ToString())) {
								l_drSearchOption.Delete();
							} else {
								l_drSearchOption["gcSearchOptionMode"] = MoveInSetupMode.DELETE;
							}//end of if (l_drSearchOption["gcSearchOptionMode"].Equals(MoveInSetupMode.ADD.ToString()))
							// After Delete(), AcceptChanges detaches the row from the table. For
							// flagged rows it resets RowState, so the mode column is the only
							// record of the pending change.
							l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable].AcceptChanges();
							this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
						} //end of if (l_oResult.IsSuccess)
						if (l_oResult.IsSuccess) {
							l_oResult += BindSearchOption(l_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable]);
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("EditGridRowsNullStateValue",this));
					} //end of else condition if (l_dsMoveInSetupContact != null)
				} //end of if (l_grSearchOptionControl.DeletedKeys.Count > 0) {
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("EditGridRowsGridNotFound",this));
			} //end of else condition of if (l_grSearchOptionControl != null)
			
			return l_oResult;
		} // end of OnClickSearchOptionDelete()
		
		/// <summary>
		/// Adds the Contact Information Prompt 
		/// </summary> 
		public Result OnClickContactInformationAdd() {
			Result l_oResult = Result.Success;
			
			l_oResult += AddMoveInHelp(MoveInHelpLines.Bottom);
			
			return l_oResult;
		} // end of OnClickContactInformationAdd()
		
		/// <summary>
		/// Deletes the Contact Information Prompt
		/// </summary> 
		public Result OnClickContactInformationDelete() {
			Result l_oResult = Result.Success;
			
			l_oResult += DeleteMoveInHelp(MoveInHelpLines.Bottom);
			
			return l_oResult;
		} // end of OnClickContactInformationDelete()
		
		/// <summary>
		/// Updates the Contact Information Prompt
		/// </summary> 
		public Result OnClickContactInformationUpdate() {
			Result l_oResult = Result.Success;
			
			l_oResult += UpdateMoveInHelp(MoveInHelpLines.Bottom);
			
			return l_oResult;
		} // end of OnClickContactInformationUpdate()
		
		/// <summary>
		/// Adds the Customer Identification Prompt
		/// </summary> 
		public Result OnClickCustomerIdentificationAdd() {
			Result l_oResult = Result.Success;
			
			l_oResult += AddMoveInHelp(MoveInHelpLines.Middle);
			
			return l_oResult;
		} // end of OnClickCustomerIdentificationAdd()
		
		/// <summary>
		/// Deletes the Customer Identification Prompt
		/// </summary> 
		public Result OnClickCustomerIdentificationDelete() {
			Result l_oResult = Result.Success;
			
			l_oResult += DeleteMoveInHelp(MoveInHelpLines.Middle);
			
			return l_oResult;
		} // end of OnClickCustomerIdentificationDelete()
		
		/// <summary>
		/// Updates the Customer Identification Prompt
		/// </summary> 
		public Result OnClickCustomerIdentificationUpdate() {
			Result l_oResult = Result.Success;
			
			l_oResult += UpdateMoveInHelp(MoveInHelpLines.Middle);
			
			return l_oResult;
		} // end of OnClickCustomerIdentificationUpdate()
		
		/// <summary>
		/// Adds the Search Prompt
		/// </summary> 
		public Result OnClickSearchPromptAdd() {
			Result l_oResult = Result.Success;
			
			l_oResult += AddMoveInHelp(MoveInHelpLines.Top);
			
			return l_oResult;
		} // end of OnClickSearchPromptAdd()
		
		/// <summary>
		/// Deletes the Search Prompt
		/// </summary> 
		public Result OnClickSearchPromptDelete() {
			Result l_oResult = Result.Success;
			
			l_oResult += DeleteMoveInHelp(MoveInHelpLines.Top);
			
			return l_oResult;
		} // end of OnClickSearchPromptDelete()
		
		/// <summary>
		/// Updates the Search Prompt
		/// </summary> 
		public Result OnClickSearchPromptUpdate() {
			Result l_oResult = Result.Success;
			
			l_oResult += UpdateMoveInHelp(MoveInHelpLines.Top);
			
			return l_oResult;
		} // end of OnClickSearchPromptUpdate()
		
		/// <summary>
		/// Adds the Seasonal Address Prompt
		/// </summary> 
		public Result OnClickSeasonalAddressAdd() {
			Result l_oResult = Result.Success;
			
			l_oResult += AddMoveInHelp(MoveInHelpLines.SeasonalAddress);
			
			return l_oResult;
		} // end of OnClickSeasonalAddressAdd()
		
		/// <summary>
		/// Deletes the Seasonal Address Prompt
		/// </summary> 
		public Result OnClickSeasonalAddressDelete() {
			Result l_oResult = Result.Success;
			
			l_oResult += DeleteMoveInHelp(MoveInHelpLines.SeasonalAddress);
			
			return l_oResult;
		} // end of OnClickSeasonalAddressDelete()
		
		/// <summary>
		/// Updates the Seasonal Address Prompt
		/// </summary> 
		public Result OnClickSeasonalAddressUpdate() {
			Result l_oResult = Result.Success;
			
			l_oResult += UpdateMoveInHelp(MoveInHelpLines.SeasonalAddress);
			
			return l_oResult;
		} // end of OnClickSeasonalAddressUpdate()
		
		//End of event handlers for Search Option
		
		#region Contact Section Configuration Functions
		
		/// <summary>
		/// Adds a Contact Section help prompt.
		/// </summary>		
		private Result AddMoveInHelp(MoveInHelpLines p_eMoveInLine) {
			Result l_oResult = Result.Success;
			
			// The grid ID is "gd" plus the line name, for example "gdTop" for MoveInHelpLines.Top.
			GridState l_grMoveInHelpGrid = this.GetControlValueContaining("gd" + p_eMoveInLine) as GridState;
			if (l_grMoveInHelpGrid != null) {
				if (l_grMoveInHelpGrid.AddedRows.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						DataRow l_drMoveInHelp = l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].NewRow();
						// Only the first added row is handled per event.
						l_oResult += FillMoveInHelp(ref l_drMoveInHelp, l_grMoveInHelpGrid.AddedRows[0], p_eMoveInLine, MoveInSetupMode.ADD);
						if (l_oResult.IsSuccess) {
							// A new prompt takes its own auto-increment ID as its display order,
							// so it sorts last within its line until SetMoveInHelpDisplayOrder
							// renumbers the line on save. For example, a line with stored orders 1
							// and 2 gains a row with ID 1004, which becomes order 3 after the
							// save.
							l_drMoveInHelp["gcDisplayOrder"] = l_drMoveInHelp["gcMoveInHelpID"];
							l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].Rows.Add(l_drMoveInHelp);
							l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].AcceptChanges();
							this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
						} //end of if (l_oResult.IsSuccess)
						if (l_oResult.IsSuccess) {
							l_oResult += BindMoveInHelp(l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], p_eMoveInLine);
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesAddUnabletoGetStateValue",this));
					}//end of else if (l_dsMoveInSetupContact != null)
				} //end of if (l_grMoveInHelpGrid.AddedRows.Count > 0)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesAddUnabletoGetGrid",this));
			} // end of if (l_grMoveInHelpGrid != null)
			
			return l_oResult;
		} //end of private Result AddMoveInHelp(MoveInHelpLines p_eMoveInLine)
		
		/// <summary>
		/// Binds the Contact Section Renders Information.
		/// </summary>		
		private Result BindMoveInContactGrids(string p_sMoveInContactGridID, DataTable p_dtMoveInContactDataTable) {
			Result l_oResult = Result.Success;
			
			// When no Grid control is found on the page, the data goes to the posted GridState for
			// the same ID instead. NOTFOUNDControl is raised only if neither exists.
			Grid l_grMoveInHelpGrid = this.FindControl(p_sMoveInContactGridID) as Grid;
			if (l_grMoveInHelpGrid != null) {
				l_oResult += l_grMoveInHelpGrid.AddData(p_dtMoveInContactDataTable);
			} else {
				GridState l_grStateMoveInHelpGrid = this.GetControlValueContaining(p_sMoveInContactGridID) as GridState;
				if (l_grStateMoveInHelpGrid != null) {
					l_oResult += l_grStateMoveInHelpGrid.AddData(p_dtMoveInContactDataTable);
				} else {
					l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("BindMoveInContactGridsUnabletoFindGrid",this));
				} //end of else l_grStateMoveInHelpGrid != null
			} //end of if (l_grMoveInHelpGrid != null)
			
			return l_oResult;
		} //end of private Result BindMoveInContactGrids(string p_sMoveInContactGridID, DataTable p_dtMoveInContactDataTable)
		
		/// <summary>
		/// Deletes a Contact Section help prompt.
		/// </summary>		
		private Result DeleteMoveInHelp(MoveInHelpLines p_eMoveInLine) {
			Result l_oResult = Result.Success;
			
			GridState l_grMoveInHelpGrid = this.GetControlValueContaining("gd"+p_eMoveInLine) as GridState;
			if (l_grMoveInHelpGrid != null) {
				if (l_grMoveInHelpGrid.DeletedKeys.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						// The deleted key is the staged row ID, the table's primary key. Only the
						// first deleted key is handled per event.
						DataRow l_drMoveInHelp = l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].Rows.Find(l_grMoveInHelpGrid.DeletedKeys[0]);
						// This follows the same rule as search options. An ADD row has never been
						// stored, so it is removed; any other row is kept and flagged DELETE for
						// the update call. AcceptChanges below detaches the deleted row.
						if (l_drMoveInHelp["gcMoveInHelpMode"].Equals(MoveInSetupMode.ADD.ToString())) {
							l_drMoveInHelp.Delete();
						} else {
							l_drMoveInHelp["gcMoveInHelpMode"] = MoveInSetupMode.DELETE;
						} //end of if (l_drMoveInHelp["gcMoveInHelpMode"].Equals(MoveInSetupMode.ADD.ToString()))
						l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].AcceptChanges();
						this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
						if (l_oResult.IsSuccess) {
							l_oResult += BindMoveInHelp(l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], p_eMoveInLine);
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesDeleteUnabletoGetStateValue",this));
					}//end of else if (l_dsMoveInSetupContact != null)
				} //end of if (l_grMoveInHelpGrid.DeletedKeys.Count > 0)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesDeleteUnabletoGetGrid",this));
			} // end of if (l_grMoveInHelpGrid != null)
			
			return l_oResult;
		} //end of private Result DeleteMoveInHelp(MoveInHelpLines p_eMoveInLine)
		
		/// <summary>
		/// Updates a Contact Section help prompt.
		/// </summary>		
		private Result UpdateMoveInHelp(MoveInHelpLines p_eMoveInLine) {
			Result l_oResult = Result.Success;
			
			GridState l_grMoveInHelpGrid = this.GetControlValueContaining("gd" + p_eMoveInLine) as GridState;
			if (l_grMoveInHelpGrid != null) {
				if (l_grMoveInHelpGrid.UpdatedRows.Count > 0) {
					DataSet l_dsMoveInSetupContact = this.GetStateValue(m_MOVEINSETUP) as DataSet;
					if (l_dsMoveInSetupContact != null) {
						// The staged row is found through the line-suffixed ID cell of the edited
						// grid row, for example gcMoveInHelpIDMiddle.
						DataRow l_drMoveInHelp = l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable].Rows.Find(l_grMoveInHelpGrid.UpdatedRows[0].Cells["gcMoveInHelpID" + p_eMoveInLine].Value);
						l_oResult += FillMoveInHelp(ref l_drMoveInHelp, l_grMoveInHelpGrid.UpdatedRows[0], p_eMoveInLine, MoveInSetupMode.UPDATE);
						if (l_oResult.IsSuccess) {
							// Only this row is committed; its mode column records the edit.
							l_drMoveInHelp.AcceptChanges();
							this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
						} //end of if (l_oResult.IsSuccess)
						if (l_oResult.IsSuccess) {
							l_oResult += BindMoveInHelp(l_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], p_eMoveInLine);
						} //end of if (l_oResult.IsSuccess)
					} else {
						l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesUpdateUnabletoGetStateValue",this));
					}//end of else if (l_dsMoveInSetupContact != null)
				} //end of if (l_grMoveInHelpGrid.UpdatedRows.Count > 0)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NOTFOUNDControl, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("OnClickOptionalServicesUpdateUnabletoGetGrid",this));
			} // end of if (l_grMoveInHelpGrid != null)
			
			return l_oResult;
		} //end of private Result UpdateMoveInHelp(MoveInHelpLines p_eMoveInLine)
		
		/// <summary>
		/// Creates the datatable structure in the correct sequence and
		/// binds the loaded data to grid.
		/// </summary>		
		private Result BindMoveInHelp(DataTable p_dtMoveInHelp, MoveInHelpLines p_eMoveInLine) {
			Result l_oResult = Result.Success;
			
			DataTable l_dtMoveInSetup = new DataTable();
			// The column names carry the line name as a suffix because each line has its own grid
			// with suffixed column IDs. FillMoveInHelp and UpdateMoveInHelp read cells back with
			// the same suffix, so renaming here requires renaming there too.
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcMoveInHelpID" + p_eMoveInLine, typeof (int)));
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcMoveInHelpKey" + p_eMoveInLine, typeof (int)));
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcHelpLinkText" + p_eMoveInLine, typeof (string)));
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcKnowledgeBaseKey" + p_eMoveInLine, typeof (int)));
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcKnowledgeBaseDescription" + p_eMoveInLine, typeof (string)));
			l_dtMoveInSetup.Columns.Add(new DataColumn("gcDisplayOrder" + p_eMoveInLine, typeof (int)));
			
			// The shared table holds all four lines. Only this line's rows that are not flagged
			// DELETE are copied into the grid table.
			DataRow[] l_drMoveInHelpArray = p_dtMoveInHelp.Select("gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "' AND gcMoveInLine = '" + p_eMoveInLine + "'");
			foreach (DataRow l_drMoveInHelp in l_drMoveInHelpArray) {
				l_dtMoveInSetup.Rows.Add(l_drMoveInHelp["gcMoveInHelpID"], l_drMoveInHelp["gcMoveInHelpKey"], l_drMoveInHelp["gcHelpLinkText"], l_drMoveInHelp["gcKnowledgeBaseKey"], l_drMoveInHelp["gcKnowledgeBaseDescription"], l_drMoveInHelp["gcDisplayOrder"]);
			} //end of foreach (DataRow l_drMoveInHelp in l_drMoveInHelpArray)
			
			l_oResult += BindMoveInContactGrids("gd"+p_eMoveInLine, l_dtMoveInSetup);
			
			return l_oResult;
		} //end of private Result BindMoveInHelp(DataTable p_dtMoveInHelp, MoveInHelpLines p_eMoveInLine)
		
		/// <summary>
		/// Creates the structure of MoveInHelp datatable.
		/// </summary>		
		private Result CreateMoveInHelp(out DataTable p_dtMoveInHelp) {
			Result l_oResult = Result.Success;
			
			p_dtMoveInHelp = new DataTable(m_MOVEINHELPDataTable);
			try {
				DataColumn[] l_dcDataPrimaryKey = new DataColumn [1];
				
				DataColumn l_dcMoveInHelpID = new DataColumn("gcMoveInHelpID", typeof (int));
				l_dcMoveInHelpID.ReadOnly   = true;
				l_dcMoveInHelpID.AutoIncrement = true;
				// In-memory row IDs start at 1000 and step by 1, and each is assigned when NewRow
				// is called. They serve as the grid keys and as the Rows.Find key. The stored
				// record key is gcMoveInHelpKey, and ReadOnly keeps the fill methods from touching
				// the ID.
				l_dcMoveInHelpID.AutoIncrementSeed = 1000;
				l_dcMoveInHelpID.AutoIncrementStep = 1;
				l_dcMoveInHelpID.Unique = true;
				l_dcDataPrimaryKey[0] = l_dcMoveInHelpID;
				
				DataColumn l_dcMoveInHelpMode = new DataColumn("gcMoveInHelpMode", typeof (string));
				// The mode is kept as text. Comparisons elsewhere use the enum's ToString() name,
				// and the filter strings embed the enum name.
				l_dcMoveInHelpMode.DefaultValue = MoveInSetupMode.NONE;

				p_dtMoveInHelp.Columns.Add(l_dcMoveInHelpID);
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcMoveInHelpKey", typeof (int)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcHelpLinkText", typeof (string)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseKey", typeof (int)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcKnowledgeBaseDescription", typeof (string)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcMoveInLine", typeof (string)));
				p_dtMoveInHelp.Columns.Add(new DataColumn("gcDisplayOrder", typeof (int)));
				p_dtMoveInHelp.Columns.Add(l_dcMoveInHelpMode);
				
				// The primary key is required for Rows.Find by the grid's row ID in the update and
				// delete handlers.
				p_dtMoveInHelp.PrimaryKey = l_dcDataPrimaryKey;				
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CreateMoveInHelpUnabletoCreateDataTable",this));
			} //end of try ...catch 
			
			return l_oResult;
		} // end of private Result CreateMoveInHelp(out DataTable p_dtMoveInHelp)
		
		/// <summary>
		/// Fills in the GridRow data into the data row.
		/// </summary>		
		private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, GridState.GridRow p_grMoveInHelp, MoveInHelpLines p_eMoveInLine, MoveInSetupMode p_eMoveInSetupContactMode) {
			Result l_oResult = Result.Success;
			
			try {
				int l_iMoveInHelpKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcMoveInHelpKey" + p_eMoveInLine].Value);
				string l_sHelpLinkText = Converter.CastToString(p_grMoveInHelp.Cells["gcHelpLinkText" + p_eMoveInLine].Value);
				int l_iKnowledgeBaseKey = Converter.CastToInt(p_grMoveInHelp.Cells["gcKnowledgeBaseKey" + p_eMoveInLine].Value);
				string l_sKnowledgeBaseDescription = Converter.CastToString(p_grMoveInHelp.Cells["gcKnowledgeBaseDescription" + p_eMoveInLine].Value);
				int l_iDisplayOrder = Converter.CastToInt(p_grMoveInHelp.Cells["gcDisplayOrder" + p_eMoveInLine].Value);
				
				l_oResult += FillMoveInHelp(ref p_drMoveInHelp, l_iMoveInHelpKey, l_sHelpLinkText, l_iKnowledgeBaseKey, l_sKnowledgeBaseDescription, p_eMoveInLine, l_iDisplayOrder, p_eMoveInSetupContactMode);
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDateRow",this));
			} //end of try...catch}
			
			return l_oResult;
		} // end of  private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, GridState.GridRow p_grMoveInHelp, MoveInHelpLines p_eMoveInLine, MoveInSetupMode p_eMoveInSetupContactMode)
		
		/// <summary>
		/// Fills the datarow with the data supplied.
		/// </summary>		
		private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, int p_iMoveInHelpKey, string p_sHelpLinkText, int p_iKnowledgeBaseKey, string p_sKnowledgeBaseDescription, MoveInHelpLines p_eMoveInLine, int p_iDisplayOrder, MoveInSetupMode p_eMoveInSetupContactMode) {
			Result l_oResult = Result.Success;
			
			try {
				p_drMoveInHelp["gcMoveInHelpKey"] = p_iMoveInHelpKey;
				p_drMoveInHelp["gcHelpLinkText"] = p_sHelpLinkText;
				p_drMoveInHelp["gcKnowledgeBaseKey"] = p_iKnowledgeBaseKey;
				p_drMoveInHelp["gcKnowledgeBaseDescription"] = p_sKnowledgeBaseDescription;
				p_drMoveInHelp["gcMoveInLine"] = p_eMoveInLine;
				p_drMoveInHelp["gcDisplayOrder"] = p_iDisplayOrder;
				// An ADD row keeps ADD when edited, so an unsaved prompt is still sent as an
				// insert. Loaded rows take the mode passed in, for example NONE on load or UPDATE
				// on edit.
				if (!(p_drMoveInHelp["gcMoveInHelpMode"].Equals(MoveInSetupMode.ADD.ToString()))) {
					p_drMoveInHelp["gcMoveInHelpMode"] = p_eMoveInSetupContactMode;
				} //end of if (!(p_drMoveInHelp["gcMoveInHelpMode"].Equals(MoveInSetupMode.ADD.ToString())))
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillMoveInHelpUnabletoFillDataRow",this));
			} //end of try...catch}
			return l_oResult;
		} //end of private Result FillMoveInHelp(ref DataRow p_drMoveInHelp, int p_iMoveInHelpKey, string p_sHelpLinkText, int p_iKnowledgeBaseKey, string p_sKnowledgeBaseDescription, MoveInHelpLines p_eMoveInLine, int p_iDisplayOrder, MoveInSetupMode p_eMoveInSetupContactMode)
		
		/// <summary>
		/// Loads the MoveInHelp collection into the datatable supplied.
		/// </summary>		
		private Result LoadMoveInHelp(ref DataTable p_dtMoveInSetup) {
			Result l_oResult = Result.Success;
			
			IMoveInHelpCollection l_cMoveInHelp = ServerApplication.NewComponent(m_MOVEINHELPSMoniker, this.CurrentUser) as IMoveInHelpCollection;
			if (l_cMoveInHelp != null) {
				l_oResult += l_cMoveInHelp.Load();
				if (l_oResult.IsSuccess) {
					foreach (IMoveInHelp l_objMoveInHelp in l_cMoveInHelp) {
						// Only these four lines are loaded. Help records for any other line never
						// enter the staged table, so this page neither shows nor stages them.
						if (l_objMoveInHelp.MoveInLine == MoveInHelpLines.Bottom || l_objMoveInHelp.MoveInLine == MoveInHelpLines.Middle || l_objMoveInHelp.MoveInLine == MoveInHelpLines.Top || l_objMoveInHelp.MoveInLine == MoveInHelpLines.SeasonalAddress) {
							DataRow l_drMoveInHelp = p_dtMoveInSetup.NewRow();
							// Loaded prompts start as NONE; they are marked UPDATE only by an edit
							// or a changed display order.
							l_oResult += FillMoveInHelp(ref l_drMoveInHelp, l_objMoveInHelp.MoveInHelpKey, l_objMoveInHelp.HelpLinkText, l_objMoveInHelp.KnowledgeBase.KnowledgeBaseKey, l_objMoveInHelp.KnowledgeBase.Description, l_objMoveInHelp.MoveInLine, l_objMoveInHelp.DisplayOrder, MoveInSetupMode.NONE);
							p_dtMoveInSetup.Rows.Add(l_drMoveInHelp);
						} //end of if (l_objMoveInHelp.MoveInLine == MoveInHelpLines.Bottom || l_objMoveInHelp.MoveInLine == MoveInHelpLines.Middle || l_objMoveInHelp.MoveInLine == MoveInHelpLines.Top || l_objMoveInHelp.MoveInLine == MoveInHelpLines.SeasonalAddress)
					} //end of foreach (IMoveInHelp l_objMoveInHelp in l_cMoveInHelp) 
				} else {
					l_oResult += new Result (this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadMoveInHelpUnabletoLoadCollection",this));
				} //end of if (l_oResult.IsSuccess)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadMoveInHelpUnabletoCreateCollection",this));
			} //end of else condition if (l_cMoveInHelp != null)
			
			return l_oResult;
		} //end of private Result LoadMoveInHelp(ref DataTable p_dtMoveInSetup)
		
		/// <summary>
		/// Renders the MoveInHelp grids.
		/// </summary>		
		private Result RenderMoveInHelpGrids(ref DataSet p_dsMoveInSetupContact) {
			Result l_oResult = Result.Success;
			
			DataTable l_dtMoveInSetup = null;
			l_oResult += CreateMoveInHelp(out l_dtMoveInSetup);
			if (l_oResult.IsSuccess) {
				l_oResult += LoadMoveInHelp(ref l_dtMoveInSetup);
			} //end of if (l_oResult.IsSuccess)						
			
			if (l_oResult.IsSuccess) {
				l_oResult += BindMoveInHelp(l_dtMoveInSetup, MoveInHelpLines.Bottom);
			} //end of if (l_oResult.IsSuccess)			
			if (l_oResult.IsSuccess) {
				l_oResult += BindMoveInHelp(l_dtMoveInSetup, MoveInHelpLines.Middle);
			} //end of if (l_oResult.IsSuccess)			
			if (l_oResult.IsSuccess) {
				l_oResult += BindMoveInHelp(l_dtMoveInSetup, MoveInHelpLines.Top);
			} //end of if (l_oResult.IsSuccess)			
			if (l_oResult.IsSuccess) {
				l_oResult += BindMoveInHelp(l_dtMoveInSetup, MoveInHelpLines.SeasonalAddress);
			} //end of if (l_oResult.IsSuccess)						
			if (l_oResult.IsSuccess) {
				// The help table joins the DataSet only after all four lines bind. The search
				// table is added first in RenderSearchOption, so the DataSet holds both tables
				// under their fixed names.
				p_dsMoveInSetupContact.Tables.Add(l_dtMoveInSetup);
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //end of private Result RenderMoveInHelpGrids(ref DataSet p_dsMoveInSetupContact)
		
		/// <summary>
		/// Sets the  KnowledgeBaseKey and Description to the Gridrow Cells
		/// </summary>
		/// <param name="p_iKnowledgeBaseKey"></param>
		/// <param name="p_sVContextSourceID"></param>
		/// <returns></returns>
		private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey, string p_sVContextSourceID) {
			Result l_oResult = Result.Success;
			
			GridState l_grMoveInHelp = null;
			// SourceID is expected as "<grid key>!<column ID>". Without a '!' nothing is set and
			// the result stays Success.
			string[] l_sTempArray = p_sVContextSourceID.Split('!');
			if  (l_sTempArray.Length > 1) {
				try {
					IDictionaryEnumerator l_Enu = this.VContext.ControlValues.GetEnumerator();
					while (l_Enu.MoveNext()) {
						// The grid is found by matching the part before the '!' against the posted
						// control value keys. If nothing matches, l_grMoveInHelp stays null and
						// the key is not written.
						if (Converter.CastToString(l_Enu.Key).Equals(l_sTempArray[0]) && l_Enu.Value is GridState) {
							l_grMoveInHelp = (GridState)l_Enu.Value;
							break;
						} //end of if (l_Enu.Key.Equals(l_sTempArray[0]) && l_Enu.Value is GridState)						
					} //end of while	(l_Enu.MoveNext())					
				} catch {
					l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("SetKnowledgeBaseKeyErrorSettingKey",this));
				} //end of try...catch
				if (l_oResult.IsSuccess && l_grMoveInHelp!= null) {
					// The column ID of the description cell that started the search becomes the
					// key column of the same line. For example, gcKnowledgeBaseDescriptionTop
					// becomes gcKnowledgeBaseKeyTop.
					string l_sKnowledgeBaseKeyColumn = l_sTempArray[1].Replace("gcKnowledgeBaseDescription", "gcKnowledgeBaseKey");
					// The key is written to the row currently in edit, "_EDITOR_RECORD_".
					// FillMoveInHelp later reads it back through the same key column.
					l_oResult += l_grMoveInHelp.SetCellValue("_EDITOR_RECORD_", l_grMoveInHelp.Columns[l_sKnowledgeBaseKeyColumn], p_iKnowledgeBaseKey);						
				}//end of if (l_oResult.IsSuccess && l_grMoveInHelp != null)
			} //end of if (l_sTempArray.Length > 1)
			
			return l_oResult;
		} // end of private Result SetKnowledgeBaseKey(int p_iKnowledgeBaseKey, string p_sVContextSourceID)
		
		/// <summary>
		/// Sets the Display order of Move In Help records.
		/// </summary>
		private Result SetMoveInHelpDisplayOrder(DataTable p_dtMoveInHelp, MoveInHelpLines p_eMoveInHelpLines) {
			Result l_oResult = Result.Success;
			
			int l_iDisplayOrder = NullDefault.IntDefault;
			try {
				// Each line is renumbered on its own, because all four lines share one table. Rows
				// flagged DELETE are excluded.
				DataRow[] l_drMoveInDisplayOrderArray = p_dtMoveInHelp.Select("gcMoveInLine = '" + p_eMoveInHelpLines + "' AND gcMoveInHelpMode <> '" + MoveInSetupMode.DELETE + "'", "gcDisplayOrder ASC");
				foreach (DataRow l_drMoveInDisplayOrder in l_drMoveInDisplayOrderArray) {
					l_iDisplayOrder++;
					if (!l_drMoveInDisplayOrder["gcDisplayOrder"].Equals(l_iDisplayOrder)) {
						l_drMoveInDisplayOrder["gcDisplayOrder"] = l_iDisplayOrder;
						// As with search options, a loaded row whose position changes is promoted
						// from NONE to UPDATE, and ADD rows keep ADD.
						if (l_drMoveInDisplayOrder["gcMoveInHelpMode"].Equals(MoveInSetupMode.NONE.ToString())) {
							l_drMoveInDisplayOrder["gcMoveInHelpMode"] = MoveInSetupMode.UPDATE;
						} //end of if (l_drMoveInDisplayOrder["gcMoveInHelpMode"].Equals(MoveInSetupMode.NONE.ToString()))
					}//end of if (!(l_drMoveInDisplayOrder["gcDisplayOrder"].Equals(l_iDisplayOrder)))
				} //end of foreach (DataRow l_drMoveInDisplayOrder in l_drMoveInDisplayOrderArray)
				p_dtMoveInHelp.AcceptChanges();
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("SetMoveInHelpDisplayOrderUnabletoSetOrder",this));
			} //end of try...catch 			
			return l_oResult;
		} //end of private Result SetMoveInHelpDisplayOrder(DataTable p_dtMoveInHelp, MoveInHelpLines p_eMoveInHelpLines)
		
		//The following section contains the private methods for the Search Option
		/// <summary>
		/// Sets the data to the SearchOption datagrid.
		/// </summary>		
		private Result BindSearchOption(DataTable p_dtSearchOption) {
			Result l_oResult = Result.Success;
			
			// The filter applies to the table's default view, so rows flagged DELETE drop out of
			// the view while the table keeps them for the save.
			p_dtSearchOption.DefaultView.RowFilter = "gcSearchOptionMode <> '" + MoveInSetupMode.DELETE + "'";
			l_oResult += BindMoveInContactGrids(m_MOVEINSEARCHESTOPERFORMGrid, p_dtSearchOption);
			
			return l_oResult;
		} //end of private Result BindSearchOption(DataTable p_dtSearchOption)
		
		/// <summary>
		/// Creates the structure of SearchOption datatable.
		/// </summary>		
		private Result CreateSearchOption(out DataTable p_dtSearchOption) {
			Result l_oResult = Result.Success;
			
			p_dtSearchOption = new DataTable(m_MOVEINCUSTSEARCHDataTable);
			try {
				DataColumn[] l_dcDataPrimaryKey = new DataColumn [1];
				
				DataColumn l_dcSearchOptionID = new DataColumn("gcSearchOptionID", typeof (int));
				l_dcSearchOptionID.ReadOnly   = true;
				l_dcSearchOptionID.AutoIncrement = true;
				// The same scheme as the help table. Row IDs start at 1000, are assigned by
				// NewRow, are used as grid keys and with Rows.Find, and are never written by the
				// fill methods.
				l_dcSearchOptionID.AutoIncrementSeed = 1000;
				l_dcSearchOptionID.AutoIncrementStep = 1;
				l_dcSearchOptionID.Unique = true;
				l_dcDataPrimaryKey[0] = l_dcSearchOptionID;
				
				DataColumn l_dcSearchOptionMode = new DataColumn("gcSearchOptionMode", typeof (string));
				l_dcSearchOptionMode.DefaultValue = MoveInSetupMode.NONE;
				
				p_dtSearchOption.Columns.Add(l_dcSearchOptionID);
				p_dtSearchOption.Columns.Add(new DataColumn("gcMoveInCustomerSearchKey", typeof (int)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludeFirstName", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludeLastName", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludeID", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludePhone", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludeEmail", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcIncludeLicense", typeof (string)));
				p_dtSearchOption.Columns.Add(new DataColumn("gcPerformOrder", typeof (int)));
				p_dtSearchOption.Columns.Add(l_dcSearchOptionMode);
				
				// The primary key on gcSearchOptionID lets Rows.Find locate the row behind a grid
				// key.
				p_dtSearchOption.PrimaryKey = l_dcDataPrimaryKey;				
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("CreateSearchOptionDataTableUnabletoCreateDataTable",this));
			} //end of try ...catch 
			
			return l_oResult;
		} //end of private Result CreateSearchOption(out DataTable p_dtSearchOption)
		
		/// <summary>
		/// Fills the SearchOption Structure with values.
		/// </summary>		
		private Result FillSearchOption(ref MOVEINSETUP_SEARCHOPTION p_oSearchOption, GridState.GridRow p_grSearchOption) {
			Result l_oResult = Result.Success;
			
			try {
				p_oSearchOption.SearchOptionID = Converter.CastToInt(p_grSearchOption.Cells["gcSearchOptionID"].Value);
				p_oSearchOption.MoveInCustomerSearchKey = Converter.CastToInt(p_grSearchOption.Cells["gcMoveInCustomerSearchKey"].Value);
				// StringToBoolean turns each posted cell into "Yes" or "No". The validators and
				// the repeated-row filter depend on exactly these two strings.
				p_oSearchOption.IncludeFirstName = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludeFirstName"].Value)) ? "Yes" : "No";
				p_oSearchOption.IncludeLastName = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludeLastName"].Value)) ? "Yes" : "No";
				p_oSearchOption.IncludeID = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludeID"].Value)) ? "Yes" : "No";
				p_oSearchOption.IncludePhone = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludePhone"].Value)) ? "Yes" : "No";
				p_oSearchOption.IncludeEmail = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludeEmail"].Value)) ? "Yes" : "No";
				p_oSearchOption.IncludeLicense = Converter.StringToBoolean(Converter.CastToString(p_grSearchOption.Cells["gcIncludeLicense"].Value)) ? "Yes" : "No";
				p_oSearchOption.PerformOrder = Converter.CastToInt(p_grSearchOption.Cells["gcPerformOrder"].Value);
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillSearchOptionUnabletoFillStructure",this));
			} //end of try...catch
			
			return l_oResult;
		} //end of private Result FillSearchOption(ref MOVEINSETUP_SEARCHOPTION p_oSearchOption, GridState.GridRow p_grSearchOption)
		
		/// <summary>
		/// Fills the datarow with the data supplied.
		/// </summary>		
		private Result FillSearchOption(ref DataRow p_drSearchOption, int p_iMoveInCustomerSearchKey, string p_sIncludeFirstName, string p_sIncludeLastName, string p_sIncludeID, string p_sIncludePhone, string p_sIncludeEmail, string p_sIncludeLicense, int p_iPerformOrder, MoveInSetupMode p_eMoveInSetupContactMode) {
			Result l_oResult = Result.Success;
			
			try {
				p_drSearchOption["gcMoveInCustomerSearchKey"] = p_iMoveInCustomerSearchKey;
				p_drSearchOption["gcIncludeFirstName"] = p_sIncludeFirstName;
				p_drSearchOption["gcIncludeLastName"] = p_sIncludeLastName;
				p_drSearchOption["gcIncludeID"] = p_sIncludeID;
				p_drSearchOption["gcIncludePhone"] = p_sIncludePhone;
				p_drSearchOption["gcIncludeEmail"] = p_sIncludeEmail;
				p_drSearchOption["gcIncludeLicense"] = p_sIncludeLicense;
				p_drSearchOption["gcPerformOrder"] = p_iPerformOrder;
				// A row created in this session keeps ADD through later edits, so it still goes
				// out as an insert. Only rows in any other mode take the mode passed in, for
				// example NONE becomes UPDATE.
				if (!(p_drSearchOption["gcSearchOptionMode"].Equals(MoveInSetupMode.ADD.ToString()))) {
					p_drSearchOption["gcSearchOptionMode"] = p_eMoveInSetupContactMode;
				} //end of if (!(p_drSearchOption["gcSearchOptionMode"].Equals(MoveInSetupMode.ADD.ToString())))
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillSearchOptionUnabletoFillDataRow",this));
			} //end of try...catch}
			return l_oResult;
		} //end of private Result FillSearchOption(ref DataRow p_drSearchOption, int p_iMoveInCustomerSearchKey, string p_sIncludeFirstName, string p_sIncludeLastName, string p_sIncludeID, string p_sIncludePhone, string p_sIncludeEmail, string p_sIncludeLicense, int p_iPerformOrder, MoveInSetupMode p_eMoveInSetupContactMode)
		
		/// <summary>
		/// Loads the MoveInSearchOption collection into the datatable supplied.
		/// </summary>		
		private Result LoadSearchOption(ref DataTable p_dtSearchOption) {
			Result l_oResult = Result.Success;
			
			IMoveInCustSearchCollection l_cMoveInCustSearchCollection = this.NewComponent(m_MOVEINCUSTSEARCHSMoniker, this.CurrentUser) as IMoveInCustSearchCollection;
			if (l_cMoveInCustSearchCollection != null) {
				l_oResult += l_cMoveInCustSearchCollection.Load();
				if (l_oResult.IsSuccess) {
					foreach (IMoveInCustSearch l_objMoveInCustSearch in l_cMoveInCustSearchCollection) {
						DataRow l_drSearchOption = p_dtSearchOption.NewRow();
						// Boolean flags from storage become "Yes"/"No" to match the strings
						// produced from grid rows, so filters and comparisons see one format.
						l_oResult += FillSearchOption(ref l_drSearchOption, l_objMoveInCustSearch.MoveInCustSearchKey, l_objMoveInCustSearch.IncludeFirstName ? "Yes" : "No", l_objMoveInCustSearch.IncludeLastName ? "Yes" : "No", l_objMoveInCustSearch.IncludeID ? "Yes" : "No", l_objMoveInCustSearch.IncludePhone ? "Yes" : "No", l_objMoveInCustSearch.IncludeEmail ? "Yes" : "No", l_objMoveInCustSearch.IncludeLicense ? "Yes" : "No", l_objMoveInCustSearch.PerformOrder, MoveInSetupMode.NONE);
						p_dtSearchOption.Rows.Add(l_drSearchOption);
					} //end of foreach (IMoveInCustSearch l_objMoveInCustSearch in l_cMoveInCustSearchCollection)
					// Loaded rows are committed as unchanged. From here on, only the mode column
					// records pending changes.
					p_dtSearchOption.AcceptChanges();
				} else {
					l_oResult += new Result (this, ResultCodesApplet.FAILEDLoad, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadSearchOptionUnabletoLoadCollection",this));
				} //end of if (l_oResult.IsSuccess)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("LoadSearchOptionUnabletoCreateCollection",this));
			} //end of else condition if (l_cMoveInCustSearchCollection != null)
			
			return l_oResult;
		} //end of private Result LoadSearchOption(ref DataTable p_dtSearchOption)
		
		/// <summary>
		/// Renders the SearchOption grids.
		/// </summary>		
		private Result RenderSearchOption(ref DataSet p_dsMoveInSetupContact) {
			Result l_oResult = Result.Success;
			
			DataTable l_dtSearchOption = null;
			l_oResult += CreateSearchOption(out l_dtSearchOption);
			
			if (l_oResult.IsSuccess) {
				l_oResult += LoadSearchOption(ref l_dtSearchOption);
			} //end of if (l_oResult.IsSuccess)						
			if (l_oResult.IsSuccess) {
				l_oResult += BindSearchOption(l_dtSearchOption);
			} //end of if (l_oResult.IsSuccess)						
			if (l_oResult.IsSuccess) {
				p_dsMoveInSetupContact.Tables.Add(l_dtSearchOption);
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //end of private Result RenderSearchOption(ref DataSet p_dsMoveInSetupContact)
		
		/// <summary>
		/// Sets the searchoption perform order.
		/// </summary>
		private Result SetSearchOptionPerformOrder(DataTable p_dtSearchOption) {
			Result l_oResult = Result.Success;
			
			int l_iPerformOrder = NullDefault.IntDefault;
			try {
				// Rows flagged DELETE are left out, so they take no slot in the sequence. The
				// survivors are sorted by their current order and renumbered consecutively. For
				// example, orders 1, 3, 1003 come out as three consecutive values in that same
				// order.
				DataRow[] l_drSearchOption = p_dtSearchOption.Select(("gcSearchOptionMode <> '" + MoveInSetupMode.DELETE + "'"), "gcPerformOrder ASC");
				foreach (DataRow l_drSortOrder in l_drSearchOption) {
					l_iPerformOrder++;
					// Only rows whose order actually changes are written. A NONE row that moves
					// becomes UPDATE so that its new order is saved, while an ADD row stays ADD.
					if (!l_drSortOrder["gcPerformOrder"].Equals(l_iPerformOrder)) {
						l_drSortOrder["gcPerformOrder"] = l_iPerformOrder;
						if (l_drSortOrder["gcSearchOptionMode"].Equals(MoveInSetupMode.NONE.ToString())) {
							l_drSortOrder["gcSearchOptionMode"] = MoveInSetupMode.UPDATE;
						} //end of if (l_drSortOrder["gcSearchOptionMode"].Equals(MoveInSetupMode.NONE.ToString()))
					}//end of if (!(l_drSortOrder["gcPerformOrder"].Equals(l_iPerformOrder)))
				} //end of foreach (DataRow l_drSortOrder in l_drSearchOption)
				// RowState is reset because the mode column, not RowState, tells the update call
				// what changed.
				p_dtSearchOption.AcceptChanges();
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("SetSearchOptionPerformOrderUnabletoSortDataTable",this));
			} //end of try...catch 			
			return l_oResult;
		} //end of SetSearchOptionPerformOrder(DataTable p_dtSearchOption)
		
		/// <summary>
		/// Validates the user response 
		/// </summary> 
		private Result ValidateSearchOptions(MOVEINSETUP_SEARCHOPTION p_oSearchOption, out bool p_bNoSearchOption) {
			Result l_oResult = Result.Success;
			
			p_bNoSearchOption = false;
			
			// The row is rejected when all six flags are "No". The flags are always "Yes" or "No"
			// here because FillSearchOption normalises them.
			if (p_oSearchOption.IncludeFirstName.Equals("No") && p_oSearchOption.IncludeLastName.Equals("No") && p_oSearchOption.IncludeID.Equals("No") && p_oSearchOption.IncludePhone.Equals("No") && p_oSearchOption.IncludeEmail.Equals("No") && p_oSearchOption.IncludeLicense.Equals("No")) {
				l_oResult += DisplayMessage("SearchParameterRequired", NullDefault.StringDefault);
				p_bNoSearchOption = true;
			} //end of if (all search parameters are "No")
			
			return l_oResult;
		} // end of private Result ValidateSearchOptions(MOVEINSETUP_SEARCHOPTION p_oSearchOption, out bool p_bNoSearchOption)
		
		/// <summary>
		/// Method to check for repeated searches in the datatable.
		/// </summary>
		private Result ValidateRepeatedRows(DataTable p_dtSearchOption, MOVEINSETUP_SEARCHOPTION p_oSearchOption, out bool p_bRepeatedRowValidationStatus) {
			Result l_oResult = Result.Success;
			
			p_bRepeatedRowValidationStatus = false;			
			try {
				// The row's own ID is excluded, so updating a row without changing its flags does
				// not count as a repeat. Rows flagged DELETE do not count either. The six flags
				// are compared as the exact "Yes"/"No" strings that FillSearchOption produces.
				DataRow[] l_drSearchOption = p_dtSearchOption.Select(("gcSearchOptionID <> " + p_oSearchOption.SearchOptionID +
				                                                      " AND gcIncludeFirstName = '" + p_oSearchOption.IncludeFirstName +
				                                                      "' AND gcIncludeLastName = '" + p_oSearchOption.IncludeLastName +
				                                                      "' AND  gcIncludeID = '" + p_oSearchOption.IncludeID +
				                                                      "' AND gcIncludePhone = '" + p_oSearchOption.IncludePhone +
				                                                      "' AND gcIncludeEmail = '" + p_oSearchOption.IncludeEmail +
				                                                      "' AND gcIncludeLicense = '" + p_oSearchOption.IncludeLicense +
				                                                      "' AND  gcSearchOptionMode <> '" + MoveInSetupMode.DELETE + "'"));
				if (l_drSearchOption.Length > 0) {
					l_oResult += DisplayMessage(m_VALIDATION_Message, NullDefault.StringDefault);
					p_bRepeatedRowValidationStatus = true;
				} //end of if (l_drSearchOption.Length > 0)
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("ValidateRepeatedRowsUnabletoValidateGrid",this));
			} //end of try...catch
			
			return l_oResult;
		} //End of private Result ValidateRepeatedRows(DataTable p_dtSearchOption, MOVEINSETUP_SEARCHOPTION p_oSearchOption, out bool p_bRepeatedRowValidationStatus)
		
		/// <summary>
		/// Method to display the messages.
		/// </summary>
		private Result DisplayMessage(string p_strMsgID, string p_sControlID) {
			Result l_oResult = Result.Success;
			
			string l_strMessage = p_strMsgID;
			// The message ID doubles as the resource name and as the starting text passed by
			// reference.
			l_oResult += ServerApplication.Strings.LoadLocalString(ref l_strMessage, this, p_strMsgID, new string[] {});
			
			if (l_oResult.IsSuccess) {
				// An empty control ID shows a warning message box; otherwise the message is
				// attached to that control as a validation message.
				if (p_sControlID.Equals(NullDefault.StringDefault)) {
					l_oResult += base.OpenMessageBox(l_strMessage, CmdShowMessageBox.MessageBoxType.Warning);
				} else {
					l_oResult += Page.AddCommand(new CmdSetValidationMsg(p_sControlID, l_strMessage));
				} //end of if (p_sControlID.Equals(NullDefault.StringDefault)) 
				if (!l_oResult.IsSuccess) {
					l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DisplayMessageDisplayMessageFail",this));
				} //end of if (!l_oResult.IsSuccess)
			} else {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("DisplayMessageUnabletoReadFile",this));
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //End of private Result DisplayMessage(string p_strMsgID, string p_sControlID)
		
		/// <summary>
		/// Loads the setup object, sets the default-response drop-down and fills the six comments
		/// and seasonal-address drop-downs from MoveInShowFields.
		/// </summary>
		private Result FillMoveInContactDropDownBoxes() {
			Result l_oResult = Result.Success;
			
			try {
				IMoveInSetup l_objMoveInSetup = this.CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
				if (l_objMoveInSetup != null) {
					// The setup is loaded with the key assigned in InitView.
					l_oResult += l_objMoveInSetup.LoadByKey();
					if (l_objMoveInSetup.ExistingCustomerDefault) {
						// The default-response drop-down takes "Y" or "N" from
						// ExistingCustomerDefault.
						l_oResult += this.SetControlValue(m_MOVEINSETUPEXISTINGDEFAULTRESPONSEDropDownBox, "Y");
					} else {
						l_oResult += this.SetControlValue(m_MOVEINSETUPEXISTINGDEFAULTRESPONSEDropDownBox, "N");
					}
					if (l_oResult.IsSuccess) {
						string[] l_sMoveInSetupShowFields = Enum.GetNames(typeof(MoveInShowFields));
						// These are direct casts. If a control is missing, FindControl gives null,
						// Items.Add throws, and the catch below reports FAILEDOperation.
						DropDownBox l_cMoveInSetupNewCustomerCommentsDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPNEWCUSTOMERCOMMENTSDropDownBox);
						DropDownBox l_cMoveInSetupNewSeasonalAddressDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPNEWSEASONALADDRESSDropDownBox);
						DropDownBox l_cMoveInSetupNewContactCommentsDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPNEWCONTACTCOMMENTSDropDownBox);
						DropDownBox l_cMoveInSetupExistingCustomerCommentsDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPEXISTINGCUSTOMERCOMMENTSDropDownBox);
						DropDownBox l_cMoveInSetupExistingSeasonalAddressDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPEXISTINGSEASONALADDRESSDropDownBox);
						DropDownBox l_cMoveInSetupExistingContactCommentsDropDownBox = (DropDownBox)FindControl(m_MOVEINSETUPEXISTINGCONTACTCOMMENTSDropDownBox);
						// Items are appended, not replaced. This runs from InitialLoad through
						// RenderMoveInContactConfiguration.
						foreach (string l_sMoveInSetupShowField in l_sMoveInSetupShowFields) {
							// The new-customer lists leave out both Header and Service, while the
							// existing-customer lists leave out only Service.
							if ((MoveInShowFields)(Enum.Parse(typeof(MoveInShowFields), l_sMoveInSetupShowField)) != MoveInShowFields.Header && (MoveInShowFields)(Enum.Parse(typeof(MoveInShowFields), l_sMoveInSetupShowField)) != MoveInShowFields.Service) {
								l_cMoveInSetupNewCustomerCommentsDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
								l_cMoveInSetupNewSeasonalAddressDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
								l_cMoveInSetupNewContactCommentsDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
							}
							if ((MoveInShowFields)(Enum.Parse(typeof(MoveInShowFields), l_sMoveInSetupShowField)) != MoveInShowFields.Service) {
								l_cMoveInSetupExistingCustomerCommentsDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
								l_cMoveInSetupExistingSeasonalAddressDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
								l_cMoveInSetupExistingContactCommentsDropDownBox.Items.Add(new DropDownItem(l_sMoveInSetupShowField, l_sMoveInSetupShowField, NullDefault.StringDefault));
							} //end of if ((MoveInShowFields)(Enum.Parse(typeof(MoveInShowFields), l_sMoveInSetupShowField)) != MoveInShowFields.Service)  
						}
					} //end of if (l_oResult.IsSuccess)
				} else {
					l_oResult += new Result (this, ResultCodesApplet.NULLComponent, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillDropDownBoxesForMoveInContactSectionPageUnabletoLoadObj",this));
				} //end of else if (l_objMoveInSetup != null) 
			} catch {
				l_oResult += new Result (this, ResultCodesApplet.FAILEDOperation, ResultSeverity.Error, ServerApplication.Strings.LoadLocalString("FillDropDownBoxesForMoveInContactSectionPageFailLoadingDropDownBoxes",this));
			} // end of try...catch			
			return l_oResult;
		} //end of private Result FillMoveInContactDropDownBoxes()
		
		/// <summary>
		/// Renders the contact configuration for the MoveInApplet
		/// </summary>		
		private Result RenderMoveInContactConfiguration() {
			Result l_oResult = Result.Success;

			// The staged DataSet is built fresh on each initial load and saved to state only if
			// every step succeeds. After a failed render, later events find no state and report
			// FAILEDOperation.
			DataSet l_dsMoveInSetupContact = new DataSet();
			
			l_oResult += FillMoveInContactDropDownBoxes();
			
			if (l_oResult.IsSuccess) {
				l_oResult += RenderSearchOption(ref l_dsMoveInSetupContact);
			} //end of if (l_oResult.IsSuccess)						
			if (l_oResult.IsSuccess) {
				l_oResult += RenderMoveInHelpGrids(ref l_dsMoveInSetupContact);
			} //end of if (l_oResult.IsSuccess)						
			if (l_oResult.IsSuccess) {
				// Every grid event and the save read and write this DataSet under the
				// m_MOVEINSETUP state key.
				this.SaveStateValue(m_MOVEINSETUP, l_dsMoveInSetupContact);
			} //end of if (l_oResult.IsSuccess)
			
			return l_oResult;
		} //end of private Result RenderMoveInContactConfiguration()
		
		/// <summary>
		/// Sets the Contact Display Order
		/// </summary>
		/// <param name="p_dsMoveInSetupContact"></param>
		/// <returns></returns>
		private Result SetContactDisplayOrder(DataSet p_dsMoveInSetupContact) {
			Result l_oResult = Result.Success;
			
			// The search options are renumbered first, then each help line, and the sequence stops
			// at the first failure.
			l_oResult += SetSearchOptionPerformOrder(p_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable]);
			if (l_oResult.IsSuccess) {
				l_oResult += SetMoveInHelpDisplayOrder(p_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], MoveInHelpLines.Bottom);
			} //end of if (l_oResult.IsSuccess)
			if (l_oResult.IsSuccess) {
				l_oResult += SetMoveInHelpDisplayOrder(p_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], MoveInHelpLines.Middle);
			} //end of if (l_oResult.IsSuccess)
			if (l_oResult.IsSuccess) {
				l_oResult += SetMoveInHelpDisplayOrder(p_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], MoveInHelpLines.Top);
			} //end of if (l_oResult.IsSuccess)
			if (l_oResult.IsSuccess) {
				l_oResult += SetMoveInHelpDisplayOrder(p_dsMoveInSetupContact.Tables[m_MOVEINHELPDataTable], MoveInHelpLines.SeasonalAddress);
			} //end of if (l_oResult.IsSuccess)						
			
			return l_oResult;
		} 
		
		/// <summary>
		/// Validates the MoveInApplet Contact information before saving it.
		/// </summary>		
		private Result ValidateContactConfiguration(IMoveInSetup p_objMoveInSetup, DataSet p_dsMoveInSetupContact, out bool p_bInvalidContactSetup) {
			Result l_oResult = Result.Success;

			p_bInvalidContactSetup = false;
			
			// Only the search settings and the search option table are validated; help prompts are
			// saved without checks.
			l_oResult += ValidateSearchOption(p_objMoveInSetup, p_dsMoveInSetupContact.Tables[m_MOVEINCUSTSEARCHDataTable], out p_bInvalidContactSetup);
			
			return l_oResult;
		} //end of private Result ValidateContactConfiguration(IMoveInSetup p_objMoveInSetup, DataSet p_dsMoveInSetupContact, out bool p_bInvalidContactSetup)
		
		/// <summary>
		/// Validates the Search Option for MoveInApplet Contact information before saving it.
		/// </summary>		
		private Result ValidateSearchOption(IMoveInSetup p_objMoveInSetup, DataTable p_dtSearchOption, out bool p_bInvalidContactSetup) {
			Result l_oResult = Result.Success;

			p_bInvalidContactSetup = false;
			// At least one of the six search parameters must be enabled on the setup object before
			// the titles are checked.
			if (!p_objMoveInSetup.UseFirstNameAsSearchParameter && !p_objMoveInSetup.UseLastNameAsSearchParameter && !p_objMoveInSetup.UseIDAsSearchParameter && !p_objMoveInSetup.UsePhoneAsSearchParameter && !p_objMoveInSetup.UseEmailAsSearchParameter && !p_objMoveInSetup.UseLicenseAsSearchParameter) {
				l_oResult += DisplayMessage(m_NOCHECKBOXSELECTED_Message, NullDefault.StringDefault);
				p_bInvalidContactSetup = true;
			} else {
				// Each title check is guarded by the flag, so only the first missing title is
				// reported and its message is attached to that title's edit box.
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UseFirstNameAsSearchParameter && p_objMoveInSetup.FirstNameTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_FIRSTNAME_Message, m_MOVEINSETUPFIRSTNAMETITLEEditBox);
					p_bInvalidContactSetup = true;
				}
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UseLastNameAsSearchParameter && p_objMoveInSetup.LastNameTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_LASTNAME_Message, m_MOVEINSETUPLASTNAMETITLEEditBox);
					p_bInvalidContactSetup = true;
				}
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UseIDAsSearchParameter && p_objMoveInSetup.IDTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_LAST4DIGITS_Message, m_MOVEINSETUPLAST4DIGITTITLEEditBox);
					p_bInvalidContactSetup = true;
				}
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UsePhoneAsSearchParameter && p_objMoveInSetup.PhoneTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_PHONE_Message, m_MOVEINSETUPPHONETITLEEditBox);
					p_bInvalidContactSetup = true;
				}
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UseEmailAsSearchParameter && p_objMoveInSetup.EmailTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_EMAIL_Message, m_MOVEINSETUPEMAILTITLEEditBox);
					p_bInvalidContactSetup = true;
				}
				if (!p_bInvalidContactSetup && p_objMoveInSetup.UseLicenseAsSearchParameter && p_objMoveInSetup.LicenseTitleForSearchParameter.Equals(NullDefault.StringDefault)) {
					l_oResult += DisplayMessage(m_LICENSE_Message, m_MOVEINSETUPLICENSETITLEEditBox);
					p_bInvalidContactSetup = true;
				}
			}
			//check for duplicates among the three dropdowns
			if (l_oResult.IsSuccess && !p_bInvalidContactSetup) {
				// Only the first name, last name and ID orders are compared with one another.
				// Phone, email and license orders are not part of this check.
				int l_iFirstName = p_objMoveInSetup.OrderForFirstNameSearchParameter;
				int l_iLastName = p_objMoveInSetup.OrderForLastNameSearchParameter;
				int l_iID = p_objMoveInSetup.OrderForIDSearchParameter;
				if ((l_iFirstName.Equals(l_iLastName) || (l_iLastName.Equals(l_iID) || l_iFirstName.Equals(l_iID)))) {
					l_oResult += DisplayMessage(m_DUPLICATEVALUE_Message, NullDefault.StringDefault);
					p_bInvalidContactSetup = true;
				}
			}
			
			if (l_oResult.IsSuccess && !p_bInvalidContactSetup) {
				// At least one search option that is not flagged DELETE must remain, or the save
				// is refused.
				DataRow[] l_drSearchOption = p_dtSearchOption.Select("gcSearchOptionMode <> '" + MoveInSetupMode.DELETE + "'");
				if (l_drSearchOption.Length < 1) {
					l_oResult += DisplayMessage(m_NOROWINGRID_Message, NullDefault.StringDefault);
					p_bInvalidContactSetup = true;
				}
			}
			return l_oResult;
		} //end of private Result ValidateSearchOption(IMoveInSetup p_objMoveInSetup, DataTable p_dtSearchOption, out bool p_bInvalidContactSetup)
		#endregion
	} //End of Class MoveInSetupContactConfigurationApplet : ChildVisualApplet
} //End of namespace Welririx.Billing
