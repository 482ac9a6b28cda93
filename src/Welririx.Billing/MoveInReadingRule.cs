using Welririx.Core;
using Welririx.Core.Business;

namespace Welririx.Billing
{
	/// <summary>
	/// A rule for finding the meter reading of a move-in (table "MoveInReadingRule"). A new rule has
	/// no definition (None), so the rule editor checks no radio button for it.
	/// </summary>
	public class MoveInReadingRule : BusinessComponent, IMoveInReadingRule
	{
		#region Constants
		private const string m_TABLE = "MoveInReadingRule";
		private const string m_KEY = "MoveInReadingRuleKey";
		#endregion

		/// <summary>
		/// A fresh rule.
		/// </summary>
		public MoveInReadingRule()
			: base(m_TABLE, m_KEY)
		{
			DeclareField("RuleDefinition", typeof(FindMeterReadingRule), FindMeterReadingRule.None);
			DeclareField("DaysFromMoveInDate", typeof(int), NullDefault.IntDefault);
			DeclareField("CalculateDaysType", typeof(CalculateDaysType_CB), CalculateDaysType_CB.None);
			DeclareField("RuleOrder", typeof(int), NullDefault.IntDefault);
		}

		#region Properties

		/// <summary>Primary key; 1 or less means a new rule.</summary>
		public int MoveInReadingRuleKey
		{
			get { return Key; }
			set { Key = value; }
		}

		/// <summary>How the reading is found.</summary>
		public FindMeterReadingRule RuleDefinition
		{
			get { return GetField<FindMeterReadingRule>("RuleDefinition"); }
			set { SetField("RuleDefinition", value); }
		}

		/// <summary>Days before or after the move-in date.</summary>
		public int DaysFromMoveInDate
		{
			get { return GetField<int>("DaysFromMoveInDate"); }
			set { SetField("DaysFromMoveInDate", value); }
		}

		/// <summary>Business or calendar days.</summary>
		public CalculateDaysType_CB CalculateDaysType
		{
			get { return GetField<CalculateDaysType_CB>("CalculateDaysType"); }
			set { SetField("CalculateDaysType", value); }
		}

		/// <summary>Priority of the rule.</summary>
		public int RuleOrder
		{
			get { return GetField<int>("RuleOrder"); }
			set { SetField("RuleOrder", value); }
		}
		#endregion
	}

	/// <summary>
	/// The reading rules, in the order given to SetOrderBy (else by key).
	/// </summary>
	public class MoveInReadingRuleCollection : BusinessCollection, IMoveInReadingRuleCollection
	{
		/// <summary>
		/// An empty collection.
		/// </summary>
		public MoveInReadingRuleCollection()
			: base(() => new MoveInReadingRule())
		{
		}
	}
}
