/*
 * Drives a modal page for viewing and saving one move-in meter reading rule, which is shared
 * between steps as a component stored in CompList under m_MOVEINREADINGRULE. SetDefaultValues
 * creates and registers that component, so it must run before InitView(int), InitialLoad and
 * OnSaveMoveInReadingRule, which all look it up. InitView(int) opens the window and sets the rule
 * key. InitialLoad fills both day-type drop-downs, then loads the rule by that key, checks the
 * radio button for its definition and disables the others. Saving reads the checked option back
 * into the rule, checks it against stored rules for duplicates, then updates or adds it and closes
 * the window.
 */
using System;
using System.Web.UI;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Data;
using Welririx.Core.DataAccess;
using Welririx.UI.Applets;
using Welririx.UI;
using Welririx.UI.Web;
using Welririx.UI.Web.UI;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Data;
using System.Web;
using Welririx.Security.Client;

namespace Welririx.Billing
{
    /// <summary>
    /// Summary description for MoveInSetupReadingRuleApplet.
    /// </summary>
    public class MoveInSetupReadingRuleApplet : ChildVisualApplet
    {
        /// <summary>
        /// Result codes this applet attaches to failures: 0 when a page control or its value is not
        /// found, 1 when the rule component is missing from CompList.
        /// </summary>
        public struct ResultCodesApplet
        {
            public const long NOTFOUNDControl = 0;
			public const long NULLComponent = 1;
		}

		#region constants

		/// <summary>
		/// Key under which the rule component is stored in and fetched from CompList; every method
		/// that reads the rule uses it.
		/// </summary>
		private const string m_MOVEINREADINGRULE = "MoveInReadingRule";
		/// <summary>
		/// Monikers passed to NewComponent to create a single rule and the collection of all stored
		/// rules used for the duplicate check.
		/// </summary>
		private const string m_MOVEINREADINGRULEMoniker = "Welririx.Billing.MoveInReadingRule";
		private const string m_MOVEINREADINGRULESMoniker = "Welririx.Billing.MoveInReadingRuleCollection";
		
		private const string m_MOVEINREADINGRULEPage = "MoveInSetupReadingRule.aspx";

		// Controls
		private const string m_MOVEINSETUPRULEDAYSAFTERWARDRadioButton = "rbMoveInSetupRuleDaysAfterward";
		private const string m_MOVEINSETUPRULEDAYSPRIORRadioButton = "rbMoveInSetupRuleDaysPrior";
		private const string m_CREATEACCOUNTEXCEPTIONRadioButton = "rbCreateAccountException";
		/// <summary>
		/// The prior and afterward options each have their own days edit box and day-type
		/// drop-down; the exception option has neither.
		/// </summary>
		private const string m_MOSTREADINGDAYSPRIOREditBox = "ebMostReadingDaysPrior";
		private const string m_MOSTREADINGDAYSAFTERWARDEditBox = "ebMostReadingDaysAfterward";
		private const string m_READINGDAYSPRIORDropDownBox = "ddbReadingDaysPrior";
		private const string m_READINGDAYSAFTERWARDDropDownBox = "ddbReadingDaysAfterward";

		// Message ID
		private const string m_INVALIDMOVEINREADINGRULE = "INVALIDMoveInReadingRule";
		#endregion

		#region UI constants
		/// <summary>
		/// Size passed to OpenModalWindow by both InitView overloads.
		/// </summary>
		private const int m_WIDTH = 625;
		private const int m_HEIGHT = 425;

		const string m_PAGETITLE = "Move In Reading Rule";
		#endregion

		#region Public properties
		/// <summary>
		/// Page opened in the modal window, built from PagePath plus the page file name.
		/// </summary>
		protected override string PageUrl
		{
			get
			{
				return PagePath + "/" + m_MOVEINREADINGRULEPage;
			}
		}

		#endregion

		#region public methods
		/// <summary>
		/// Constructor
		/// </summary>
		public MoveInSetupReadingRuleApplet()
		{
		}

		/// <summary>
		/// Runs the base defaults first, and only on success creates a new rule component for the
		/// current user and registers it in CompList. If NewComponent does not yield an
		/// IMoveInReadingRule, nothing is registered and later lookups report NULLComponent.
		/// </summary>
		protected override Result SetDefaultValues()
		{
			Result result = Result.Success;

			result += base.SetDefaultValues();
			
			if(result.IsSuccess)
			{
				IMoveInReadingRule objMoveInReadingRule = NewComponent(m_MOVEINREADINGRULEMoniker, CurrentUser) as IMoveInReadingRule;
				if(objMoveInReadingRule != null)
				{
					CompList.Add(objMoveInReadingRule,m_MOVEINREADINGRULE);
                }
			}
			return result;
			
		}

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();
        }

		/// <summary>
		/// Opens the page without assigning a rule key, so the rule keeps the key the component
		/// already holds.
		/// </summary>
		public override Result InitView()
        {
            Result result = Result.Success;
			result += this.OpenModalWindow(this.PageUrl, m_WIDTH, m_HEIGHT, m_PAGETITLE);
			return result;

        }

        /// <summary>
        /// Opens the page, then sets the key that RenderMoveInReadingRule later passes to
        /// LoadByKey. If the window fails to open, the key is not assigned. A missing component
        /// adds a severe NULLComponent result.
        /// </summary>
        public Result InitView(int p_iMoveInReadingRulekey)
        {
            Result result = Result.Success;
			result += this.OpenModalWindow(this.PageUrl, m_WIDTH, m_HEIGHT, m_PAGETITLE);
			if(result.IsSuccess)
			{
				IMoveInReadingRule objMoveInReadingRule = CompList.GetByID(m_MOVEINREADINGRULE) as IMoveInReadingRule;
				if(objMoveInReadingRule != null)
				{
					objMoveInReadingRule.MoveInReadingRuleKey = p_iMoveInReadingRulekey;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NULLComponent,ResultSeverity.Severe,
								ServerApplication.Strings.LoadLocalString("InitViewNullReadingRule",this));
				}
			}
			return result;		
        }

        /// <summary>
        /// The drop-downs are filled before the rule is rendered so that assigning SelectedValue in
        /// the Set methods can find matching items. Each step runs only if everything before it
        /// succeeded.
        /// </summary>
        protected override Result InitialLoad()
        {
            Result result = Result.Success;
            result += base.InitialLoad();
			if(result.IsSuccess)
			{
				result += this.PopulatesMoveInReadingDaysType();
			}
			if(result.IsSuccess)
			{
				result += this.RenderMoveInReadingRule();	
			}
            return result;
        }

		/// <summary>
		/// Copies the checked option into the rule, then validates, persists and closes the window.
		/// Options are tried in the order prior, afterward, exception; if none is checked, a
		/// NOTFOUNDControl error stops the save. The window stays open on any failure or when
		/// validation rejects the rule.
		/// </summary>
		public Result OnSaveMoveInReadingRule()
		{
			Result result = Result.Success;
			
			IMoveInReadingRule objMoveInReadingRule = CompList.GetByID(m_MOVEINREADINGRULE) as IMoveInReadingRule;
			
			if(objMoveInReadingRule != null)
			{
				object foundObject = GetControlValueContaining(m_MOVEINSETUPRULEDAYSPRIORRadioButton);

				if(foundObject != null)
				{
					// Unboxing to bool throws InvalidCastException if the control value is not a
					// boolean.
					if((bool)foundObject == true)
					{
						result += GetMoveInSetupRuleDaysPrior(objMoveInReadingRule);
					}

					else
					{
						foundObject = GetControlValueContaining(m_MOVEINSETUPRULEDAYSAFTERWARDRadioButton);
						if(foundObject != null)
						{
							if((bool)foundObject == true)
							{
								result += GetMoveInSetupRuleDaysAfterWords(objMoveInReadingRule);
							}
							else if(true.Equals(GetControlValueContaining(m_CREATEACCOUNTEXCEPTIONRadioButton)))
							{
								// Reached only when the exception radio value equals true.
								// true.Equals treats a null or non-bool value as unchecked instead
								// of throwing.
								objMoveInReadingRule.RuleDefinition = FindMeterReadingRule._EXCEPTION;
							}
							else
							{
								result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
									ServerApplication.Strings.LoadLocalString("OnSaveMoveInReadingRuleUnabletoReadRule",this));
							}
						}
					}
				
					if(result.IsSuccess)
					{
						// Stays true when validation is skipped, so an existing rule whose days
						// and day type are unchanged is saved without a duplicate check.
						bool bValid = true;
						// Validation runs for rules with a key of 1 or less, or when either
						// compared field changed. For example, key 5 with both fields clean skips
						// it.
						if(objMoveInReadingRule.IsDirty("CalculateDaysType") 
							|| objMoveInReadingRule.IsDirty("DaysFromMoveInDate")
							|| objMoveInReadingRule.MoveInReadingRuleKey <= 1
							)
						{
							result += ValidateMoveInReading(objMoveInReadingRule, out bValid);
						}
					
						if(result.IsSuccess)
						{
							if(bValid == true)
							{
								// Keys above 1 are treated as stored rules and updated, while 1 or
								// less is treated as new and added; for example, key 7 updates and
								// key 0 adds.
								if(objMoveInReadingRule.MoveInReadingRuleKey > 1)
								{
									result += objMoveInReadingRule.Update();
								}
								else
								{
									result += objMoveInReadingRule.Add();
								}

								if(result.IsSuccess)
								{
									// The window closes only after a successful Update or Add.
									result += CloseModalView();
								}
							}
						}
					}
				}
				else
				{
					// Reached when the prior radio value cannot be read at all.
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("OnSaveMoveInReadingRuleUnabletoReadRule",this));
				}
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("OnSaveMoveInReadingRuleNullReadingRule",this));
			}

			return result;
		}
		#endregion 

		#region private methods
		/// <summary>
		/// Unchecks and disables the radio buttons of the two rule types other than the one given,
		/// so a rendered rule cannot be switched to another type. Each missing control adds its own
		/// NOTFOUNDControl error, but the other control is still handled. Any other rule value
		/// changes nothing and returns success.
		/// </summary>
		private Result DisabledOtherControl(FindMeterReadingRule p_eMeterReadingRule)
		{
			Result result = Result.Success;

			if(p_eMeterReadingRule == FindMeterReadingRule._MOVEINSETUP)
			{
				object foundObject = FindControl(m_CREATEACCOUNTEXCEPTIONRadioButton);
				object foundRadioDays = FindControl(m_MOVEINSETUPRULEDAYSAFTERWARDRadioButton);

				if(foundRadioDays != null)
				{
					// The cast throws InvalidCastException if the control found is not a
					// RadioButton.
					RadioButton rbSetupRuleDaysAfterward = (RadioButton) foundRadioDays;
					
					rbSetupRuleDaysAfterward.Checked = false;
					rbSetupRuleDaysAfterward.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullSetupRule",this));
				}

				if(foundObject != null)
				{
					RadioButton rbCreateAccountException = (RadioButton) foundObject;
					
					rbCreateAccountException.Checked = false;
					rbCreateAccountException.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullCreateAccountException",this));
				}
			}
			else if(p_eMeterReadingRule == FindMeterReadingRule._MOVEINSETUPRULEDAYSAFTERWARD)
			{
				object foundObject = FindControl(m_CREATEACCOUNTEXCEPTIONRadioButton);
				object foundRadioDays = FindControl(m_MOVEINSETUPRULEDAYSPRIORRadioButton);

				if(foundRadioDays != null)
				{
					RadioButton rbSetupRuleDaysPrior = (RadioButton) foundRadioDays;
					
					rbSetupRuleDaysPrior.Checked = false;
					rbSetupRuleDaysPrior.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullSetupRulePrior",this));
				}

				if(foundObject != null)
				{
					RadioButton rbCreateAccountException = (RadioButton) foundObject;
					rbCreateAccountException.Checked = false;
					rbCreateAccountException.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullCreateAccountException",this));
				}
			}
			else if(p_eMeterReadingRule == FindMeterReadingRule._EXCEPTION)
			{				
				object foundRadioDaysPrior = FindControl(m_MOVEINSETUPRULEDAYSPRIORRadioButton);
			
				if(foundRadioDaysPrior != null)
				{
					RadioButton rbSetupRuleDaysPrior = (RadioButton) foundRadioDaysPrior;
					
					rbSetupRuleDaysPrior.Checked = false;
					rbSetupRuleDaysPrior.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullSetupRulePrior",this));
				}

				object foundRadioDays = FindControl(m_MOVEINSETUPRULEDAYSAFTERWARDRadioButton);
				if(foundRadioDays != null)
				{
					RadioButton rbSetupRuleDaysAfterward = (RadioButton) foundRadioDays;
					
					rbSetupRuleDaysAfterward.Checked = false;
					rbSetupRuleDaysAfterward.Enabled = false;
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("DisabledOtherControlNullSetupRule",this));
				}
			}
			
			return result;
			

		}

		/// <summary>
		/// Loads the localized text only when the ID is longer than NullDefault.IntDefault;
		/// otherwise the box shows NullDefault.StringDefault. The box, which offers only an OK
		/// button, is shown only if loading succeeded.
		/// </summary>
		private Result DisplayMessage(string p_sMessageID)
		{
			Result result = Result.Success;

			string sMessage = NullDefault.StringDefault;

			if(p_sMessageID.Length > NullDefault.IntDefault)
			{
				result += ServerApplication.Strings.LoadLocalString(ref sMessage,this,p_sMessageID);
			}

			if(result.IsSuccess)
			{
				result += this.OpenMessageBox(sMessage,CmdShowMessageBox.MessageBoxType.EMessageBoxTypeOkOnly);
			}

			return result;
		}

		/// <summary>
		/// Writes the prior option into the rule. It sets the definition first, then the days from
		/// the edit box via Converter.CastToInt, then the day type parsed from the drop-down value.
		/// The drop-down is read only if the days were found.
		/// </summary>
		private Result GetMoveInSetupRuleDaysPrior(IMoveInReadingRule p_objMoveInReadingRule)
		{
			Result result = Result.Success;

			p_objMoveInReadingRule.RuleDefinition = FindMeterReadingRule._MOVEINSETUP;
			object foundTextObject = GetControlValueContaining(m_MOSTREADINGDAYSPRIOREditBox);

			if(foundTextObject != null)
			{
				p_objMoveInReadingRule.DaysFromMoveInDate = Converter.CastToInt(foundTextObject);
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
					"Null Reading Days Prior in GetMoveInSetupRuleDaysPrior().");

			}

			if(result.IsSuccess)
			{
				object foundDropDownBoxObject = GetControlValueContaining(m_READINGDAYSPRIORDropDownBox); 

				if(foundDropDownBoxObject != null)
				{
					// Enum.Parse accepts a member name or numeric text and throws
					// ArgumentException when the value names no member of CalculateDaysType_CB.
					p_objMoveInReadingRule.CalculateDaysType = (CalculateDaysType_CB) Enum.Parse(typeof(CalculateDaysType_CB),Converter.CastToString(foundDropDownBoxObject));
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("GetMoveInSetupRuleDaysPriorNullReadingDropDown",this));
				}
			}

			return result;
		}

		/// <summary>
		/// Mirrors GetMoveInSetupRuleDaysPrior for the afterward option, reading its own edit box
		/// and drop-down and setting the afterward definition.
		/// </summary>
		private Result GetMoveInSetupRuleDaysAfterWords(IMoveInReadingRule p_objMoveInReadingRule)
		{
			Result result = Result.Success;
			
			p_objMoveInReadingRule.RuleDefinition = FindMeterReadingRule._MOVEINSETUPRULEDAYSAFTERWARD;
			object foundTextObject = GetControlValueContaining(m_MOSTREADINGDAYSAFTERWARDEditBox);

			if(foundTextObject != null)
			{
				p_objMoveInReadingRule.DaysFromMoveInDate = Converter.CastToInt(foundTextObject);
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("GetMoveInSetupRuleDaysAfterWordsNullReadingDaysAfterward",this));
			}

			if(result.IsSuccess)
			{
				object foundDropDownBoxObject = GetControlValueContaining(m_READINGDAYSAFTERWARDDropDownBox); 

				if(foundDropDownBoxObject != null)
				{
					p_objMoveInReadingRule.CalculateDaysType = (CalculateDaysType_CB) Enum.Parse(typeof(CalculateDaysType_CB),Converter.CastToString(foundDropDownBoxObject));
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("GetMoveInSetupRuleDaysAfterWordsNullRaedingDropDown",this));
				}
			}

			return result;
		}

		/// <summary>
		/// Adds the same two items, business days and calendar days, to the prior and afterward
		/// drop-downs. The items carry the enum members converted with Converter.CastToString, the
		/// form the Set methods assign to SelectedValue and the Get methods parse back. The
		/// afterward box is filled only if the prior box was found.
		/// </summary>
		private Result PopulatesMoveInReadingDaysType()
		{
			Result result = Result.Success;

			DropDownBox foundObjectPrior = FindControl(m_READINGDAYSPRIORDropDownBox) as DropDownBox;

			if(foundObjectPrior != null)
			{
				foundObjectPrior.Items.Add(new DropDownItem("business",Converter.CastToString(CalculateDaysType_CB._BUSINESSDAYS),NullDefault.StringDefault));
				foundObjectPrior.Items.Add(new DropDownItem("calendar",Converter.CastToString(CalculateDaysType_CB._CALENDARDAY),NullDefault.StringDefault));
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("PopulatesMoveInReadingDaysTypeNullReadingDaysPrior",this));
			}

			if(result.IsSuccess)
			{
				DropDownBox foundObjectAfterWord = FindControl(m_READINGDAYSAFTERWARDDropDownBox) as DropDownBox;

				if(foundObjectAfterWord != null)
				{
					foundObjectAfterWord.Items.Add(new DropDownItem("business",Converter.CastToString(CalculateDaysType_CB._BUSINESSDAYS),NullDefault.StringDefault));
					foundObjectAfterWord.Items.Add(new DropDownItem("calendar",Converter.CastToString(CalculateDaysType_CB._CALENDARDAY),NullDefault.StringDefault));
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("PopulatesMoveInReadingDaysTypeNullReadingDropDown",this));
				}
			}
			
			return result;
		}

		/// <summary>
		/// Loads the rule by its key and shows it. The radio button for its definition is checked,
		/// the days and day type are filled in for the two day-based options, and the other options
		/// are disabled. A missing component makes result fail, which also keeps the second block
		/// from touching the null reference. A definition matching none of the three cases leaves
		/// the controls unchanged.
		/// </summary>
		private Result RenderMoveInReadingRule()
		{
			Result result = Result.Success;
			
			IMoveInReadingRule objMoveInReadingRule = CompList.GetByID(m_MOVEINREADINGRULE) as IMoveInReadingRule;
			
			if(objMoveInReadingRule != null)
			{
				result += objMoveInReadingRule.LoadByKey();
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NULLComponent,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("RenderMoveInReadingRuleNullReadingRule",this));
			}

			if(result.IsSuccess)
			{
				if(objMoveInReadingRule.RuleDefinition == FindMeterReadingRule._MOVEINSETUP)
				{
					object foundObject = FindControl(m_MOVEINSETUPRULEDAYSPRIORRadioButton);
					if(foundObject != null)
					{
						RadioButton rbSetupRuleDaysPrior = (RadioButton) foundObject;
						
						rbSetupRuleDaysPrior.Checked = true;
			
						result += SetMoveInSetupRuleDaysPrior(objMoveInReadingRule);

					}
					else
					{
						result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
							ServerApplication.Strings.LoadLocalString("RenderMoveInReadingRuleNulllReadingDaysPrior",this));
					}

					if(result.IsSuccess)
					{
						result += DisabledOtherControl(FindMeterReadingRule._MOVEINSETUP);
					}	
				}
				else if(objMoveInReadingRule.RuleDefinition == FindMeterReadingRule._MOVEINSETUPRULEDAYSAFTERWARD)
				{
					object foundObject = FindControl(m_MOVEINSETUPRULEDAYSAFTERWARDRadioButton);
					if(foundObject != null)
					{
						RadioButton rbSetupRuleDaysAfterward = (RadioButton) foundObject;
						
						rbSetupRuleDaysAfterward.Checked = true;
						
						result += SetMoveInSetupRuleDaysAfterWords(objMoveInReadingRule);
					
					}
					else
					{
						result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
							ServerApplication.Strings.LoadLocalString("RenderMoveInReadingRuleNullReadingDaysAfterward",this));
					}

					if(result.IsSuccess)
					{
						result += DisabledOtherControl(FindMeterReadingRule._MOVEINSETUPRULEDAYSAFTERWARD);
					}
				}
				else if(objMoveInReadingRule.RuleDefinition == FindMeterReadingRule._EXCEPTION)
				{
					object foundObject = FindControl(m_CREATEACCOUNTEXCEPTIONRadioButton);
					if(foundObject != null)
					{
						RadioButton rbCreateAccountException = (RadioButton) foundObject;
			
						rbCreateAccountException.Checked = true;

					}
					else
					{
						result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
							ServerApplication.Strings.LoadLocalString("RenderMoveInReadingRuleNullCreateAccountException",this));
					}

					if(result.IsSuccess)
					{
						result += DisabledOtherControl(FindMeterReadingRule._EXCEPTION);
					}
				}
			}


			return result;
		}

		/// <summary>
		/// Fills the prior edit box with the rule's days and selects the drop-down item whose value
		/// is the day type converted by Converter.CastToString. The drop-down is set only if the
		/// edit box was found.
		/// </summary>
		private Result SetMoveInSetupRuleDaysPrior(IMoveInReadingRule p_objMoveInReadingRule)
		{
			Result result = Result.Success;
			p_objMoveInReadingRule.RuleDefinition = FindMeterReadingRule._MOVEINSETUP;
			object foundObject = FindControl(m_MOSTREADINGDAYSPRIOREditBox); 

			if(foundObject != null)
			{
				EditBox ebMostReadingDaysPrior = (EditBox) foundObject ;
				ebMostReadingDaysPrior.Text = Converter.CastToString(p_objMoveInReadingRule.DaysFromMoveInDate);
				
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("SetMoveInSetupRuleDaysPriorNullReading",this));
			}

			if(result.IsSuccess)
			{
				foundObject = FindControl(m_READINGDAYSPRIORDropDownBox);
				if(foundObject != null)
				{
					DropDownBox ddbReadingDaysPrior = (DropDownBox) foundObject;

					ddbReadingDaysPrior.SelectedValue = Converter.CastToString(p_objMoveInReadingRule.CalculateDaysType);
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("SetMoveInSetupRuleDaysPriorNullReadingDropDown",this));
				}
			}
			return result;
		}

		/// <summary>
		/// Same as SetMoveInSetupRuleDaysPrior, but for the afterward controls and definition.
		/// </summary>
		private Result SetMoveInSetupRuleDaysAfterWords(IMoveInReadingRule p_objMoveInReadingRule)
		{
			Result result = Result.Success;
			
			p_objMoveInReadingRule.RuleDefinition = FindMeterReadingRule._MOVEINSETUPRULEDAYSAFTERWARD;
			object foundObject = FindControl(m_MOSTREADINGDAYSAFTERWARDEditBox); 
			
			if(foundObject != null)
			{
				EditBox ebMostReadingDaysAfterWord = (EditBox) foundObject ;
				ebMostReadingDaysAfterWord.Text = Converter.CastToString(p_objMoveInReadingRule.DaysFromMoveInDate);
				
			}
			else
			{
				result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
					ServerApplication.Strings.LoadLocalString("SetMoveInSetupRuleDaysAfterWordsNullReadingDaysAfterward",this));
			}

			if(result.IsSuccess)
			{
				foundObject = FindControl(m_READINGDAYSAFTERWARDDropDownBox);
				if(foundObject != null)
				{
					DropDownBox ddbReadingDaysAfterWord = (DropDownBox) foundObject;
				
					ddbReadingDaysAfterWord.SelectedValue = Converter.CastToString(p_objMoveInReadingRule.CalculateDaysType);
				}
				else
				{
					result += new Result(this, ResultCodesApplet.NOTFOUNDControl,ResultSeverity.Severe,
						ServerApplication.Strings.LoadLocalString("SetMoveInSetupRuleDaysAfterWordsNullReadingDropDown",this));
				}
			}

			return result;
		}

		/// <summary>
		/// Loads every stored rule and sets bValid false on the first one with the same definition
		/// and, for day-based definitions, the same days and day type. A new exception rule is
		/// rejected whenever any exception rule is stored. New rules also get a RuleOrder one above
		/// the highest stored order. A rejected rule is reported with a message box, and the caller
		/// then skips saving.
		/// </summary>
		private Result ValidateMoveInReading(IMoveInReadingRule p_objMoveInReadingRule,out bool bValid)
		{
			Result result = Result.Success;

			bValid = true;

			IMoveInReadingRuleCollection objMoveInReadingRuleCollection = NewComponent(m_MOVEINREADINGRULESMoniker) as IMoveInReadingRuleCollection;
			
			if(objMoveInReadingRuleCollection != null)
			{
				result += objMoveInReadingRuleCollection.Load();
				if(result.IsSuccess)
				{
					int iMaxRuleOrder = NullDefault.IntDefault;
					foreach(IMoveInReadingRule item in objMoveInReadingRuleCollection)
					{
						// The break below can end the scan early, but only when bValid is false
						// and the rule will not be saved, so a saved rule's order reflects all
						// stored rules. For example, stored orders 2, 5 and 3 give a new order of
						// 6, provided NullDefault.IntDefault is not larger.
						iMaxRuleOrder = Math.Max(iMaxRuleOrder, item.RuleOrder);
						if(p_objMoveInReadingRule.RuleDefinition == item.RuleDefinition)
						{
							if(p_objMoveInReadingRule.RuleDefinition != FindMeterReadingRule._EXCEPTION)
							{
								if(p_objMoveInReadingRule.DaysFromMoveInDate == item.DaysFromMoveInDate
									&& p_objMoveInReadingRule.CalculateDaysType == item.CalculateDaysType)
								{
									bValid = false;
									break;
								}	
							}
							else
							{
								bValid = false;
								break;
							}
						}
					}
					
					// Only rules that will be added get an order; updated rules keep theirs.
					if(p_objMoveInReadingRule.MoveInReadingRuleKey <= 1)
					{
						p_objMoveInReadingRule.RuleOrder = (iMaxRuleOrder + 1);
					}
				}
			}

			// The message does not make result fail. OnSaveMoveInReadingRule relies on bValid to
			// skip saving, which leaves the window open.
			if(!bValid)
			{
				result += this.DisplayMessage(m_INVALIDMOVEINREADINGRULE);
			}
			
			return result;
		}
		#endregion
	}
}
