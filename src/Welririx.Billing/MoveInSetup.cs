using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
	/// <summary>
	/// The move-in setup record (table "MoveInSetup"): section orders, contact search settings,
	/// messages and limits. Its messages and codes are fields of the record, reached through
	/// sub-objects that are never null.
	/// </summary>
	public class MoveInSetup : BusinessComponent, IMoveInSetup
	{
		#region Constants
		private const string m_TABLE = "MoveInSetup";
		private const string m_KEY = "MoveInSetupKey";

		// Columns of the display sequence table
		private const string m_gcSectionOrder = "gcSectionOrder";
		private const string m_gcConfigure = "gcConfigure";
		private const string m_gcSectionId = "gcSectionId";
		private const string m_gcSectionDetails = "gcSectionDetails";
		private const string m_CONFIGURE = "Configure";
		#endregion

		#region Member Variables
		private readonly MoveInSetupText m_secondOwnerMessage;
		private readonly MoveInSetupText m_secondTenantMessage;
		private readonly MoveInSetupText m_tenantNoOwnerMessage;
		private readonly MoveInSetupText m_modifyConfirmationMessage;
		private readonly MoveInSetupText m_cancelConfirmationMsg;
		private readonly MoveInSetupCode m_modifyLogType;
		private readonly MoveInSetupCode m_cancelLogType;
		private readonly MoveInSetupCode m_readingRequestResolution;
		private readonly MoveInSetupApplicationType m_cdrBuildingApplicationType;
		#endregion

		/// <summary>
		/// A fresh setup with the default orders (sections 1..5, modify sections 1..2, search fields 1..3).
		/// </summary>
		public MoveInSetup()
			: base(m_TABLE, m_KEY)
		{
			DeclareField("OrderForContactSection", typeof(int), 1);
			DeclareField("OrderForAddressSection", typeof(int), 2);
			DeclareField("OrderForMoveInDateSection", typeof(int), 3);
			DeclareField("OrderForOptionalServicesSection", typeof(int), 4);
			DeclareField("OrderForProvidedServicesSection", typeof(int), 5);
			DeclareField("OrderForConfirmContactInfoSection", typeof(int), 1);
			DeclareField("OrderForServicesSection", typeof(int), 2);
			DeclareField("OrderForFirstNameSearchParameter", typeof(int), 1);
			DeclareField("OrderForLastNameSearchParameter", typeof(int), 2);
			DeclareField("OrderForIDSearchParameter", typeof(int), 3);
			DeclareField("MaximumDaysPastToAllowModify", typeof(int), 0);
			DeclareField("MaximumDaysPastToAllowCancel", typeof(int), 0);
			DeclareField("ModifyMaximumInterval", typeof(int), 0);
			DeclareField("FinalizeWithActiveAccount", typeof(bool), NullDefault.BoolDefault);
			DeclareField("ExistingCustomerDefault", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UseFirstNameAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UseLastNameAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UseIDAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UsePhoneAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UseEmailAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("UseLicenseAsSearchParameter", typeof(bool), NullDefault.BoolDefault);
			DeclareField("ShowAddressSection", typeof(bool), NullDefault.BoolDefault);
			DeclareField("ShowAddressAlerts", typeof(bool), NullDefault.BoolDefault);
			DeclareField("DisplayExistingCustomerPrompt", typeof(bool), NullDefault.BoolDefault);
			DeclareField("DisplayByServiceAddress", typeof(bool), NullDefault.BoolDefault);
			DeclareField("DisplayCustomerAlerts", typeof(bool), NullDefault.BoolDefault);
			DeclareField("DisplayCustomerFields", typeof(bool), NullDefault.BoolDefault);
			DeclareField("ShowModifyContact", typeof(bool), NullDefault.BoolDefault);
			DeclareField("ConfirmationMessage", typeof(string), NullDefault.StringDefault);
			DeclareField("FirstNameTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("LastNameTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("IDTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("PhoneTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("EmailTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("LicenseTitleForSearchParameter", typeof(string), NullDefault.StringDefault);
			DeclareField("MoveInDatePromptQuestion", typeof(string), NullDefault.StringDefault);
			DeclareField("ExistingCustomerPromptQuestion", typeof(string), NullDefault.StringDefault);
			DeclareField("SearchOptionPrompt", typeof(string), NullDefault.StringDefault);
			DeclareField("ExistingCustomerComments", typeof(string), NullDefault.StringDefault);
			DeclareField("ExistingSeasonalAddress", typeof(string), NullDefault.StringDefault);
			DeclareField("ExistingContactComments", typeof(string), NullDefault.StringDefault);
			DeclareField("NewCustomerComments", typeof(string), NullDefault.StringDefault);
			DeclareField("NewSeasonalAddress", typeof(string), NullDefault.StringDefault);
			DeclareField("NewContactComments", typeof(string), NullDefault.StringDefault);
			DeclareField("SecondOwnerMessage", typeof(string), NullDefault.StringDefault);
			DeclareField("SecondTenantMessage", typeof(string), NullDefault.StringDefault);
			DeclareField("TenantNoOwnerMessage", typeof(string), NullDefault.StringDefault);
			DeclareField("ModifyConfirmationMessage", typeof(string), NullDefault.StringDefault);
			DeclareField("CancelConfirmationMsg", typeof(string), NullDefault.StringDefault);
			DeclareField("ModifyLogTypeCode", typeof(string), NullDefault.StringDefault);
			DeclareField("CancelLogTypeCode", typeof(string), NullDefault.StringDefault);
			DeclareField("ReadingRequestResolutionCode", typeof(string), NullDefault.StringDefault);
			DeclareField("CDRBuildingApplicationTypeKey", typeof(int), NullDefault.IntDefault);
			DeclareField("AddedDateTime", typeof(DateTime), DateTime.MinValue);
			m_secondOwnerMessage = new MoveInSetupText(this, "SecondOwnerMessage");
			m_secondTenantMessage = new MoveInSetupText(this, "SecondTenantMessage");
			m_tenantNoOwnerMessage = new MoveInSetupText(this, "TenantNoOwnerMessage");
			m_modifyConfirmationMessage = new MoveInSetupText(this, "ModifyConfirmationMessage");
			m_cancelConfirmationMsg = new MoveInSetupText(this, "CancelConfirmationMsg");
			m_modifyLogType = new MoveInSetupCode(this, "ModifyLogTypeCode");
			m_cancelLogType = new MoveInSetupCode(this, "CancelLogTypeCode");
			m_readingRequestResolution = new MoveInSetupCode(this, "ReadingRequestResolutionCode");
			m_cdrBuildingApplicationType = new MoveInSetupApplicationType(this, "CDRBuildingApplicationTypeKey");
		}

		#region Properties

		/// <summary>Primary key; filled by Add().</summary>
		public int MoveInSetupKey
		{
			get { return Key; }
			set { Key = value; }
		}

		/// <summary>When the record was added.</summary>
		public DateTime AddedDateTime
		{
			get { return GetField<DateTime>("AddedDateTime"); }
			set { SetField("AddedDateTime", value); }
		}

		/// <summary>Position of the contact section.</summary>
		public int OrderForContactSection
		{
			get { return GetField<int>("OrderForContactSection"); }
			set { SetField("OrderForContactSection", value); }
		}

		/// <summary>Position of the address section.</summary>
		public int OrderForAddressSection
		{
			get { return GetField<int>("OrderForAddressSection"); }
			set { SetField("OrderForAddressSection", value); }
		}

		/// <summary>Position of the move-in date section.</summary>
		public int OrderForMoveInDateSection
		{
			get { return GetField<int>("OrderForMoveInDateSection"); }
			set { SetField("OrderForMoveInDateSection", value); }
		}

		/// <summary>Position of the optional services section.</summary>
		public int OrderForOptionalServicesSection
		{
			get { return GetField<int>("OrderForOptionalServicesSection"); }
			set { SetField("OrderForOptionalServicesSection", value); }
		}

		/// <summary>Position of the provided services section.</summary>
		public int OrderForProvidedServicesSection
		{
			get { return GetField<int>("OrderForProvidedServicesSection"); }
			set { SetField("OrderForProvidedServicesSection", value); }
		}

		/// <summary>Position of the confirm contact section of the Modify tab.</summary>
		public int OrderForConfirmContactInfoSection
		{
			get { return GetField<int>("OrderForConfirmContactInfoSection"); }
			set { SetField("OrderForConfirmContactInfoSection", value); }
		}

		/// <summary>Position of the services section of the Modify tab.</summary>
		public int OrderForServicesSection
		{
			get { return GetField<int>("OrderForServicesSection"); }
			set { SetField("OrderForServicesSection", value); }
		}

		/// <summary>Position of the first name among the search fields.</summary>
		public int OrderForFirstNameSearchParameter
		{
			get { return GetField<int>("OrderForFirstNameSearchParameter"); }
			set { SetField("OrderForFirstNameSearchParameter", value); }
		}

		/// <summary>Position of the last name among the search fields.</summary>
		public int OrderForLastNameSearchParameter
		{
			get { return GetField<int>("OrderForLastNameSearchParameter"); }
			set { SetField("OrderForLastNameSearchParameter", value); }
		}

		/// <summary>Position of the ID among the search fields.</summary>
		public int OrderForIDSearchParameter
		{
			get { return GetField<int>("OrderForIDSearchParameter"); }
			set { SetField("OrderForIDSearchParameter", value); }
		}

		/// <summary>Days after the move-in during which it can be modified.</summary>
		public int MaximumDaysPastToAllowModify
		{
			get { return GetField<int>("MaximumDaysPastToAllowModify"); }
			set { SetField("MaximumDaysPastToAllowModify", value); }
		}

		/// <summary>Days after the move-in during which it can be cancelled.</summary>
		public int MaximumDaysPastToAllowCancel
		{
			get { return GetField<int>("MaximumDaysPastToAllowCancel"); }
			set { SetField("MaximumDaysPastToAllowCancel", value); }
		}

		/// <summary>Maximum interval for modifying services.</summary>
		public int ModifyMaximumInterval
		{
			get { return GetField<int>("ModifyMaximumInterval"); }
			set { SetField("ModifyMaximumInterval", value); }
		}

		/// <summary>Finalize the move-in with an active account.</summary>
		public bool FinalizeWithActiveAccount
		{
			get { return GetField<bool>("FinalizeWithActiveAccount"); }
			set { SetField("FinalizeWithActiveAccount", value); }
		}

		/// <summary>Default answer to the existing customer prompt (Y = true).</summary>
		public bool ExistingCustomerDefault
		{
			get { return GetField<bool>("ExistingCustomerDefault"); }
			set { SetField("ExistingCustomerDefault", value); }
		}

		/// <summary>Search customers by first name.</summary>
		public bool UseFirstNameAsSearchParameter
		{
			get { return GetField<bool>("UseFirstNameAsSearchParameter"); }
			set { SetField("UseFirstNameAsSearchParameter", value); }
		}

		/// <summary>Search customers by last name.</summary>
		public bool UseLastNameAsSearchParameter
		{
			get { return GetField<bool>("UseLastNameAsSearchParameter"); }
			set { SetField("UseLastNameAsSearchParameter", value); }
		}

		/// <summary>Search customers by ID.</summary>
		public bool UseIDAsSearchParameter
		{
			get { return GetField<bool>("UseIDAsSearchParameter"); }
			set { SetField("UseIDAsSearchParameter", value); }
		}

		/// <summary>Search customers by phone.</summary>
		public bool UsePhoneAsSearchParameter
		{
			get { return GetField<bool>("UsePhoneAsSearchParameter"); }
			set { SetField("UsePhoneAsSearchParameter", value); }
		}

		/// <summary>Search customers by e-mail.</summary>
		public bool UseEmailAsSearchParameter
		{
			get { return GetField<bool>("UseEmailAsSearchParameter"); }
			set { SetField("UseEmailAsSearchParameter", value); }
		}

		/// <summary>Search customers by licence.</summary>
		public bool UseLicenseAsSearchParameter
		{
			get { return GetField<bool>("UseLicenseAsSearchParameter"); }
			set { SetField("UseLicenseAsSearchParameter", value); }
		}

		/// <summary>Show the address section.</summary>
		public bool ShowAddressSection
		{
			get { return GetField<bool>("ShowAddressSection"); }
			set { SetField("ShowAddressSection", value); }
		}

		/// <summary>Show the address alerts.</summary>
		public bool ShowAddressAlerts
		{
			get { return GetField<bool>("ShowAddressAlerts"); }
			set { SetField("ShowAddressAlerts", value); }
		}

		/// <summary>Ask whether the customer exists.</summary>
		public bool DisplayExistingCustomerPrompt
		{
			get { return GetField<bool>("DisplayExistingCustomerPrompt"); }
			set { SetField("DisplayExistingCustomerPrompt", value); }
		}

		/// <summary>Show customers by service address.</summary>
		public bool DisplayByServiceAddress
		{
			get { return GetField<bool>("DisplayByServiceAddress"); }
			set { SetField("DisplayByServiceAddress", value); }
		}

		/// <summary>Show the customer alerts.</summary>
		public bool DisplayCustomerAlerts
		{
			get { return GetField<bool>("DisplayCustomerAlerts"); }
			set { SetField("DisplayCustomerAlerts", value); }
		}

		/// <summary>Show the customer fields.</summary>
		public bool DisplayCustomerFields
		{
			get { return GetField<bool>("DisplayCustomerFields"); }
			set { SetField("DisplayCustomerFields", value); }
		}

		/// <summary>Show the contact when modifying a move-in.</summary>
		public bool ShowModifyContact
		{
			get { return GetField<bool>("ShowModifyContact"); }
			set { SetField("ShowModifyContact", value); }
		}

		/// <summary>Message shown when the move-in is confirmed.</summary>
		public string ConfirmationMessage
		{
			get { return GetText("ConfirmationMessage"); }
			set { SetField("ConfirmationMessage", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the first name search field.</summary>
		public string FirstNameTitleForSearchParameter
		{
			get { return GetText("FirstNameTitleForSearchParameter"); }
			set { SetField("FirstNameTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the last name search field.</summary>
		public string LastNameTitleForSearchParameter
		{
			get { return GetText("LastNameTitleForSearchParameter"); }
			set { SetField("LastNameTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the ID search field.</summary>
		public string IDTitleForSearchParameter
		{
			get { return GetText("IDTitleForSearchParameter"); }
			set { SetField("IDTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the phone search field.</summary>
		public string PhoneTitleForSearchParameter
		{
			get { return GetText("PhoneTitleForSearchParameter"); }
			set { SetField("PhoneTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the e-mail search field.</summary>
		public string EmailTitleForSearchParameter
		{
			get { return GetText("EmailTitleForSearchParameter"); }
			set { SetField("EmailTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Title of the licence search field.</summary>
		public string LicenseTitleForSearchParameter
		{
			get { return GetText("LicenseTitleForSearchParameter"); }
			set { SetField("LicenseTitleForSearchParameter", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Question that asks for the move-in date.</summary>
		public string MoveInDatePromptQuestion
		{
			get { return GetText("MoveInDatePromptQuestion"); }
			set { SetField("MoveInDatePromptQuestion", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Question that asks whether the customer exists.</summary>
		public string ExistingCustomerPromptQuestion
		{
			get { return GetText("ExistingCustomerPromptQuestion"); }
			set { SetField("ExistingCustomerPromptQuestion", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Prompt of the search options.</summary>
		public string SearchOptionPrompt
		{
			get { return GetText("SearchOptionPrompt"); }
			set { SetField("SearchOptionPrompt", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where customer comments show for an existing customer (a MoveInShowFields name).</summary>
		public string ExistingCustomerComments
		{
			get { return GetText("ExistingCustomerComments"); }
			set { SetField("ExistingCustomerComments", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where the seasonal address shows for an existing customer (a MoveInShowFields name).</summary>
		public string ExistingSeasonalAddress
		{
			get { return GetText("ExistingSeasonalAddress"); }
			set { SetField("ExistingSeasonalAddress", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where contact comments show for an existing customer (a MoveInShowFields name).</summary>
		public string ExistingContactComments
		{
			get { return GetText("ExistingContactComments"); }
			set { SetField("ExistingContactComments", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where customer comments show for a new customer (a MoveInShowFields name).</summary>
		public string NewCustomerComments
		{
			get { return GetText("NewCustomerComments"); }
			set { SetField("NewCustomerComments", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where the seasonal address shows for a new customer (a MoveInShowFields name).</summary>
		public string NewSeasonalAddress
		{
			get { return GetText("NewSeasonalAddress"); }
			set { SetField("NewSeasonalAddress", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Where contact comments show for a new customer (a MoveInShowFields name).</summary>
		public string NewContactComments
		{
			get { return GetText("NewContactComments"); }
			set { SetField("NewContactComments", value ?? NullDefault.StringDefault); }
		}

		/// <summary>Text of the SecondOwnerMessage; never null.</summary>
		public MoveInSetupText SecondOwnerMessage
		{
			get { return m_secondOwnerMessage; }
		}

		/// <summary>Text of the SecondTenantMessage; never null.</summary>
		public MoveInSetupText SecondTenantMessage
		{
			get { return m_secondTenantMessage; }
		}

		/// <summary>Text of the TenantNoOwnerMessage; never null.</summary>
		public MoveInSetupText TenantNoOwnerMessage
		{
			get { return m_tenantNoOwnerMessage; }
		}

		/// <summary>Text of the ModifyConfirmationMessage; never null.</summary>
		public MoveInSetupText ModifyConfirmationMessage
		{
			get { return m_modifyConfirmationMessage; }
		}

		/// <summary>Text of the CancelConfirmationMsg; never null.</summary>
		public MoveInSetupText CancelConfirmationMsg
		{
			get { return m_cancelConfirmationMsg; }
		}

		/// <summary>Code of the ModifyLogType (field ModifyLogTypeCode); never null.</summary>
		public MoveInSetupCode ModifyLogType
		{
			get { return m_modifyLogType; }
		}

		/// <summary>Code of the CancelLogType (field CancelLogTypeCode); never null.</summary>
		public MoveInSetupCode CancelLogType
		{
			get { return m_cancelLogType; }
		}

		/// <summary>Code of the ReadingRequestResolution (field ReadingRequestResolutionCode); never null.</summary>
		public MoveInSetupCode ReadingRequestResolution
		{
			get { return m_readingRequestResolution; }
		}

		/// <summary>The CDR building application type (key in field CDRBuildingApplicationTypeKey); never null.</summary>
		public MoveInSetupApplicationType CDRBuildingApplicationType
		{
			get { return m_cdrBuildingApplicationType; }
		}
		#endregion

		#region Public Methods

		/// <summary>
		/// Loads the record of the key and forgets an application type code typed in since.
		/// </summary>
		public override Result LoadByKey()
		{
			Result result = Result.Success;
			result += base.LoadByKey();
			m_cdrBuildingApplicationType.Reset();
			return result;
		}

		/// <summary>
		/// Saves the changed fields of the setup, then applies the customer search rows (may be null)
		/// and the help rows by their mode column: ADD inserts, UPDATE updates by key, DELETE deletes
		/// by key, NONE does nothing.
		/// </summary>
		public Result UpdateMoveInSetupContact(DataTable p_dtMoveInCustSearch, DataTable p_dtMoveInHelp)
		{
			Result result = Result.Success;
			if (IsDirty())
			{
				result += Update();
			}
			if (result.IsSuccess && p_dtMoveInCustSearch != null)
			{
				result += MoveInCustSearch.ManageMoveInCustSearch(p_dtMoveInCustSearch);
			}
			if (result.IsSuccess && p_dtMoveInHelp != null)
			{
				result += new MoveInHelp().ManageMoveInHelp(p_dtMoveInHelp);
			}
			return result;
		}

		/// <summary>
		/// Creates the table of the five initialize sections (gcSectionOrder, gcConfigure, gcSectionId,
		/// gcSectionDetails), sorted by their order.
		/// </summary>
		public Result GetDisplaySequence(ref DataTable p_dtDisplaySequence)
		{
			Result result = Result.Success;
			try
			{
				DataTable dtSections = new DataTable("DisplaySequence");
				dtSections.Columns.Add(m_gcSectionOrder, typeof(int));
				dtSections.Columns.Add(m_gcConfigure, typeof(string));
				dtSections.Columns.Add(m_gcSectionId, typeof(string));
				dtSections.Columns.Add(m_gcSectionDetails, typeof(string));
				dtSections.Rows.Add(OrderForAddressSection, m_CONFIGURE, MoveInSetupConfiguration.ADDRESS.ToString(), "Address");
				dtSections.Rows.Add(OrderForContactSection, m_CONFIGURE, MoveInSetupConfiguration.CONTACT.ToString(), "Contact");
				dtSections.Rows.Add(OrderForMoveInDateSection, m_CONFIGURE, MoveInSetupConfiguration.MOVEINDATE.ToString(), "Move In Date");
				dtSections.Rows.Add(OrderForOptionalServicesSection, m_CONFIGURE, MoveInSetupConfiguration.OPTIONALSERVICES.ToString(), "Optional Services");
				dtSections.Rows.Add(OrderForProvidedServicesSection, m_CONFIGURE, MoveInSetupConfiguration.PROVIDEDSERVICES.ToString(), "Provided Services");
				dtSections.DefaultView.Sort = m_gcSectionOrder + " ASC";
				p_dtDisplaySequence = dtSections.DefaultView.ToTable();
			}
			catch (Exception ex)
			{
				result += new Result(this, MoveInSetupRows.FAILEDOperation, ResultSeverity.Error, "Unable to build the display sequence in GetDisplaySequence().", ex);
			}
			return result;
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// A string field; never null.
		/// </summary>
		internal string GetText(string p_sField)
		{
			return GetField<string>(p_sField) ?? NullDefault.StringDefault;
		}

		/// <summary>
		/// A field, for the sub-objects.
		/// </summary>
		internal T GetValue<T>(string p_sField)
		{
			return GetField<T>(p_sField);
		}

		/// <summary>
		/// Sets a field, for the sub-objects; it marks the setup dirty.
		/// </summary>
		internal void SetValue(string p_sField, object p_value)
		{
			SetField(p_sField, p_value);
		}
		#endregion
	}

	/// <summary>
	/// The move-in setup records, by key (the callers use the first).
	/// </summary>
	public class MoveInSetupCollection : BusinessCollection, IMoveInSetupCollection
	{
		/// <summary>
		/// An empty collection.
		/// </summary>
		public MoveInSetupCollection()
			: base(() => new MoveInSetup())
		{
		}
	}
}
