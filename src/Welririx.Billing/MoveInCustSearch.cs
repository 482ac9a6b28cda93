using System;
using System.Data;

using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
	/// <summary>
	/// A search to perform for an existing customer (table "MoveInCustSearch"): which fields it uses
	/// and when it runs.
	/// </summary>
	public class MoveInCustSearch : BusinessComponent, IMoveInCustSearch
	{
		#region Constants
		private const string m_TABLE = "MoveInCustSearch";
		private const string m_KEY = "MoveInCustSearchKey";

		// Columns of the customer search table the contact applet hands over
		private const string m_gcMoveInCustomerSearchKey = "gcMoveInCustomerSearchKey";
		private const string m_gcPerformOrder = "gcPerformOrder";
		private const string m_gcSearchOptionMode = "gcSearchOptionMode";
		private static readonly string[] m_INCLUDEFields = { "IncludeFirstName", "IncludeLastName", "IncludeID", "IncludePhone", "IncludeEmail", "IncludeLicense" };
		#endregion

		/// <summary>
		/// A fresh search.
		/// </summary>
		public MoveInCustSearch()
			: base(m_TABLE, m_KEY)
		{
			foreach (string sField in m_INCLUDEFields)
			{
				DeclareField(sField, typeof(bool), NullDefault.BoolDefault);
			}
			DeclareField("PerformOrder", typeof(int), NullDefault.IntDefault);
		}

		#region Properties

		/// <summary>Primary key.</summary>
		public int MoveInCustSearchKey
		{
			get { return Key; }
			internal set { Key = value; }
		}

		/// <summary>The search uses the first name.</summary>
		public bool IncludeFirstName { get { return GetField<bool>("IncludeFirstName"); } }
		/// <summary>The search uses the last name.</summary>
		public bool IncludeLastName { get { return GetField<bool>("IncludeLastName"); } }
		/// <summary>The search uses the ID.</summary>
		public bool IncludeID { get { return GetField<bool>("IncludeID"); } }
		/// <summary>The search uses the phone.</summary>
		public bool IncludePhone { get { return GetField<bool>("IncludePhone"); } }
		/// <summary>The search uses the e-mail.</summary>
		public bool IncludeEmail { get { return GetField<bool>("IncludeEmail"); } }
		/// <summary>The search uses the licence.</summary>
		public bool IncludeLicense { get { return GetField<bool>("IncludeLicense"); } }

		/// <summary>Order in which the searches run.</summary>
		public int PerformOrder
		{
			get { return GetField<int>("PerformOrder"); }
		}
		#endregion

		#region Internal Methods

		/// <summary>
		/// Applies the rows of a customer search table by their mode (gcSearchOptionMode), as
		/// MoveInHelp.ManageMoveInHelp does for help rows. The Include columns hold "Yes" / "No".
		/// </summary>
		internal static Result ManageMoveInCustSearch(DataTable p_dtMoveInCustSearch)
		{
			Result result = Result.Success;
			result += MoveInSetupRows.ApplyRows<MoveInCustSearch>(p_dtMoveInCustSearch, m_gcSearchOptionMode, m_gcMoveInCustomerSearchKey,
				(p_search, p_iKey) => p_search.MoveInCustSearchKey = p_iKey, (p_search, p_drRow) => p_search.Fill(p_drRow));
			return result;
		}
		#endregion

		#region Private Methods

		private void Fill(DataRow p_drMoveInCustSearch)
		{
			foreach (string sField in m_INCLUDEFields)
			{
				SetField(sField, MoveInSetupRows.ToBool(p_drMoveInCustSearch["gc" + sField]));
			}
			SetField("PerformOrder", Converter.CastToInt(p_drMoveInCustSearch[m_gcPerformOrder]));
		}
		#endregion
	}

	/// <summary>
	/// The customer searches, in perform order.
	/// </summary>
	public class MoveInCustSearchCollection : BusinessCollection, IMoveInCustSearchCollection
	{
		/// <summary>
		/// An empty collection.
		/// </summary>
		public MoveInCustSearchCollection()
			: base(() => new MoveInCustSearch())
		{
			SetOrderBy("PerformOrder");
		}
	}
}
