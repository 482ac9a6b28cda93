using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.CRM;

namespace Welririx.Billing
{
	#region Move In Setup

	/// <summary>
	/// The move-in setup record: section orders, contact search settings, messages and limits.
	/// </summary>
	public interface IMoveInSetup : IComponent
	{
		/// <summary>Primary key; filled by Add().</summary>
		int MoveInSetupKey { get; set; }
		/// <summary>When the record was added.</summary>
		DateTime AddedDateTime { get; set; }

		/// <summary>Saves the changed fields, then applies the customer search rows and the help rows by their mode.</summary>
		Result UpdateMoveInSetupContact(DataTable p_dtMoveInCustSearch, DataTable p_dtMoveInHelp);
		/// <summary>Creates the table of the five initialize sections, sorted by their order.</summary>
		Result GetDisplaySequence(ref DataTable p_dtDisplaySequence);

		int OrderForContactSection { get; set; }
		int OrderForAddressSection { get; set; }
		int OrderForMoveInDateSection { get; set; }
		int OrderForOptionalServicesSection { get; set; }
		int OrderForProvidedServicesSection { get; set; }
		int OrderForConfirmContactInfoSection { get; set; }
		int OrderForServicesSection { get; set; }

		bool FinalizeWithActiveAccount { get; set; }
		string ConfirmationMessage { get; set; }
		MoveInSetupText SecondOwnerMessage { get; }
		MoveInSetupText SecondTenantMessage { get; }
		MoveInSetupText TenantNoOwnerMessage { get; }
		MoveInSetupText ModifyConfirmationMessage { get; }
		MoveInSetupText CancelConfirmationMsg { get; }

		int MaximumDaysPastToAllowModify { get; set; }
		int MaximumDaysPastToAllowCancel { get; set; }
		MoveInSetupCode ModifyLogType { get; }
		MoveInSetupCode CancelLogType { get; }
		MoveInSetupCode ReadingRequestResolution { get; }
		MoveInSetupApplicationType CDRBuildingApplicationType { get; }

		bool ExistingCustomerDefault { get; }
		bool UseFirstNameAsSearchParameter { get; }
		bool UseLastNameAsSearchParameter { get; }
		bool UseIDAsSearchParameter { get; }
		bool UsePhoneAsSearchParameter { get; }
		bool UseEmailAsSearchParameter { get; }
		bool UseLicenseAsSearchParameter { get; }
		string FirstNameTitleForSearchParameter { get; }
		string LastNameTitleForSearchParameter { get; }
		string IDTitleForSearchParameter { get; }
		string PhoneTitleForSearchParameter { get; }
		string EmailTitleForSearchParameter { get; }
		string LicenseTitleForSearchParameter { get; }
		int OrderForFirstNameSearchParameter { get; }
		int OrderForLastNameSearchParameter { get; }
		int OrderForIDSearchParameter { get; }
	}

	/// <summary>
	/// The move-in setup records (the callers use the first).
	/// </summary>
	public interface IMoveInSetupCollection : IComponentCollection
	{
	}
	#endregion

	#region Move In Help

	/// <summary>
	/// A help link of a move-in screen, pointing to a knowledge-base article.
	/// </summary>
	public interface IMoveInHelp : IComponent
	{
		int MoveInHelpKey { get; }
		MoveInHelpLines MoveInLine { get; }
		string HelpLinkText { get; }
		int DisplayOrder { get; }
		/// <summary>The linked article; never null (key 0 and no description when none).</summary>
		KnowledgeBase KnowledgeBase { get; }

		/// <summary>Applies the rows of a help table by their mode.</summary>
		Result ManageMoveInHelp(DataTable p_dtMoveInHelp);
	}

	/// <summary>
	/// Help links, ordered by line and display order.
	/// </summary>
	public interface IMoveInHelpCollection : IComponentCollection
	{
		/// <summary>Loads the links of one line in display order.</summary>
		Result LoadMoveInHelp(MoveInHelpLines p_eMoveInLine);
	}
	#endregion

	#region Move In Reading Rule

	/// <summary>
	/// A rule for finding the meter reading of a move-in.
	/// </summary>
	public interface IMoveInReadingRule : IComponent
	{
		int MoveInReadingRuleKey { get; set; }
		FindMeterReadingRule RuleDefinition { get; set; }
		int DaysFromMoveInDate { get; set; }
		CalculateDaysType_CB CalculateDaysType { get; set; }
		int RuleOrder { get; set; }
	}

	/// <summary>
	/// The reading rules, in the order given to SetOrderBy.
	/// </summary>
	public interface IMoveInReadingRuleCollection : IComponentCollection
	{
	}
	#endregion

	#region Move In Customer Search

	/// <summary>
	/// A search to perform for an existing customer: which fields it uses.
	/// </summary>
	public interface IMoveInCustSearch : IComponent
	{
		int MoveInCustSearchKey { get; }
		bool IncludeFirstName { get; }
		bool IncludeLastName { get; }
		bool IncludeID { get; }
		bool IncludePhone { get; }
		bool IncludeEmail { get; }
		bool IncludeLicense { get; }
		int PerformOrder { get; }
	}

	/// <summary>
	/// The customer searches, in perform order.
	/// </summary>
	public interface IMoveInCustSearchCollection : IComponentCollection
	{
	}
	#endregion
}
