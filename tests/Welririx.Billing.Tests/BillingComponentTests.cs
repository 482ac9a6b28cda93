/*
 * Exercises the billing components directly through ServerApplication.NewComponent, each test on
 * its own temporary store file. Tests build DataTables shaped like the applets' grid tables, with
 * a mode per row, and pass them to ManageMoveInHelp or UpdateMoveInSetupContact. Restart then
 * points the store at the same file again, and the collections reload to check what was written.
 * Because the store is static, the class joins the "DataStore" xUnit collection, so its tests
 * never run in parallel with other classes in that collection. Other tests cover section ordering,
 * two copies of one setup saving, a missing key and reading-rule ordering.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Data;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The billing components, called as the applets call them, on a fresh store file per test.
	/// The store is static, so every class that uses it joins the "DataStore" collection (run in turn).
	/// </summary>
	[Collection("DataStore")]
	public class BillingComponentTests : IDisposable
	{
		/// <summary>
		/// xUnit creates a new instance for each test, so each test gets its own file name from a
		/// fresh GUID. Dispose deletes the file, and File.Delete does not throw if the file was
		/// never written.
		/// </summary>
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "billing-" + Guid.NewGuid().ToString("N") + ".xml");

		public BillingComponentTests()
		{
			// Setting the file name in the constructor points the static store at this test's file
			// before any component is created.
			DataStore.FileName = m_sFile;
		}

		public void Dispose()
		{
			File.Delete(m_sFile);
		}

		#region Helpers

		/// <summary>
		/// Builds the full type name by prefixing "Welririx.Billing.", so p_sName must be the bare
		/// class name. The cast throws if the created component does not implement T.
		/// </summary>
		private static T New<T>(string p_sName) where T : class
		{
			return (T)ServerApplication.NewComponent("Welririx.Billing." + p_sName, null);
		}

		/// <summary>Forgets the cached store, as a restart does.</summary>
		private void Restart()
		{
			DataStore.FileName = m_sFile;
		}

		private static IMoveInSetup AddSetup()
		{
			IMoveInSetup setup = New<IMoveInSetup>("MoveInSetup");
			setup.AddedDateTime = ServerApplication.GetDateNow();
			// A successful Add leaves MoveInSetupKey filled, which later tests pass to LoadSetup
			// to reload the same row.
			Assert.True(setup.Add().IsSuccess);
			return setup;
		}

		private static IMoveInSetup LoadSetup(int p_iKey)
		{
			IMoveInSetup setup = New<IMoveInSetup>("MoveInSetup");
			setup.MoveInSetupKey = p_iKey;
			Assert.True(setup.LoadByKey().IsSuccess);
			return setup;
		}

		/// <summary>The help table as the applets build it; the line defaults to ManageMoveInSetup.</summary>
		private static DataTable HelpTable()
		{
			DataTable table = new DataTable();
			// IDs start at 1000 and only identify rows in the grid table. gcMoveInHelpKey carries
			// the stored key, which these tests set to 0 for rows not yet saved.
			DataColumn id = table.Columns.Add("gcMoveInHelpID", typeof(int));
			id.AutoIncrement = true;
			id.AutoIncrementSeed = 1000;
			table.Columns.Add("gcMoveInHelpKey", typeof(int));
			table.Columns.Add("gcHelpLinkText", typeof(string));
			table.Columns.Add("gcKnowledgeBaseKey", typeof(int));
			table.Columns.Add("gcKnowledgeBaseDescription", typeof(string));
			table.Columns.Add("gcMoveInLine", typeof(string)).DefaultValue = Converter.CastToString(MoveInHelpLines.ManageMoveInSetup);
			table.Columns.Add("gcDisplayOrder", typeof(int));
			// The mode defaults to MoveInSetupMode.NONE on a string column.
			// ManageMoveInHelp_InsertsUpdatesDeletesAndSkipsNone asserts that a row relying on
			// this default reads back "0".
			table.Columns.Add("gcMoveInHelpMode", typeof(string)).DefaultValue = MoveInSetupMode.NONE;
			return table;
		}

		private static void AddHelp(DataTable p_dtHelp, int p_iKey, string p_sText, int p_iOrder, MoveInSetupMode p_eMode, MoveInHelpLines p_eLine = MoveInHelpLines.ManageMoveInSetup)
		{
			DataRow row = p_dtHelp.NewRow();
			row["gcMoveInHelpKey"] = p_iKey;
			row["gcHelpLinkText"] = p_sText;
			// Every row points at knowledge-base article 3, whose description the tests expect to
			// be "Moving out". The description column is left null.
			row["gcKnowledgeBaseKey"] = 3;
			row["gcMoveInLine"] = p_eLine;
			row["gcDisplayOrder"] = p_iOrder;
			row["gcMoveInHelpMode"] = p_eMode;
			p_dtHelp.Rows.Add(row);
		}

		private static DataTable SearchTable()
		{
			DataTable table = new DataTable("MoveInCustomerSearch");
			table.Columns.Add("gcSearchOptionID", typeof(int)).AutoIncrement = true;
			table.Columns.Add("gcMoveInCustomerSearchKey", typeof(int));
			foreach (string field in new[] { "FirstName", "LastName", "ID", "Phone", "Email", "License" })
			{
				table.Columns.Add("gcInclude" + field, typeof(string));
			}
			// AddSearch fills rows by position, so the order of these columns must match its
			// argument list.
			table.Columns.Add("gcPerformOrder", typeof(int));
			table.Columns.Add("gcSearchOptionMode", typeof(string));
			return table;
		}

		private static void AddSearch(DataTable p_dtSearch, int p_iKey, string p_sFirstName, int p_iOrder, MoveInSetupMode p_eMode)
		{
			// Values follow SearchTable's column order. null lets the auto-increment ID fill in,
			// first name takes p_sFirstName and last name is always "Yes". ID, phone, email and
			// licence are always "No".
			p_dtSearch.Rows.Add(null, p_iKey, p_sFirstName, "Yes", "No", "No", "No", "No", p_iOrder, p_eMode.ToString());
		}

		private static List<IMoveInHelp> Help(MoveInHelpLines p_eLine)
		{
			IMoveInHelpCollection help = New<IMoveInHelpCollection>("MoveInHelpCollection");
			// Loads only the given help line. The success assertion keeps a failed load from
			// passing as an empty list.
			Assert.True(help.LoadMoveInHelp(p_eLine).IsSuccess);
			return help.Cast<IMoveInHelp>().ToList();
		}

		private static List<IMoveInCustSearch> Searches()
		{
			IMoveInCustSearchCollection searches = New<IMoveInCustSearchCollection>("MoveInCustSearchCollection");
			Assert.True(searches.Load().IsSuccess);
			return searches.Cast<IMoveInCustSearch>().ToList();
		}
		#endregion

		[Fact]
		public void UpdateMoveInSetupContact_AppliesSetupAndBothTablesByMode()
		{
			IMoveInSetup setup = AddSetup();
			// Only set on the object, never saved on its own: the final assertion expects
			// UpdateMoveInSetupContact to store it along with the two tables.
			setup.OrderForServicesSection = 7;
			DataTable search = SearchTable();
			// Orders 2 and then 1 are added out of order. The reload expects them sorted as 1, 2,
			// so searches[0] is the row whose first name is "No".
			AddSearch(search, 0, "Yes", 2, MoveInSetupMode.ADD);
			AddSearch(search, 0, "No", 1, MoveInSetupMode.ADD);
			DataTable help = HelpTable();
			AddHelp(help, 0, "Keep", 1, MoveInSetupMode.ADD, MoveInHelpLines.Top);
			AddHelp(help, 0, "Drop", 2, MoveInSetupMode.ADD, MoveInHelpLines.Top);
			Assert.True(setup.UpdateMoveInSetupContact(search, help).IsSuccess);
			Restart();

			List<IMoveInCustSearch> searches = Searches();
			Assert.Equal(new[] { 1, 2 }, searches.Select(s => s.PerformOrder));
			Assert.False(searches[0].IncludeFirstName);
			Assert.True(searches[1].IncludeFirstName && searches[1].IncludeLastName && !searches[1].IncludePhone);
			List<IMoveInHelp> lines = Help(MoveInHelpLines.Top);

			search = SearchTable();
			AddSearch(search, searches[0].MoveInCustSearchKey, "Yes", 1, MoveInSetupMode.UPDATE);
			AddSearch(search, searches[1].MoveInCustSearchKey, "Yes", 2, MoveInSetupMode.DELETE);
			// A key of 0 with UPDATE is expected to be inserted. Once the DELETE removes order 2,
			// the remaining orders are 1 and 3, both with first name set to "Yes".
			AddSearch(search, 0, "Yes", 3, MoveInSetupMode.UPDATE);
			help = HelpTable();
			// NONE rows are skipped, so the stored text stays "Keep" rather than "Ignored". The
			// DELETE with key 0 has nothing stored to remove and leaves no row.
			AddHelp(help, lines[0].MoveInHelpKey, "Ignored", 1, MoveInSetupMode.NONE, MoveInHelpLines.Top);
			AddHelp(help, lines[1].MoveInHelpKey, "Drop", 2, MoveInSetupMode.DELETE, MoveInHelpLines.Top);
			AddHelp(help, 0, "Never saved", 3, MoveInSetupMode.DELETE, MoveInHelpLines.Top);
			// A freshly loaded setup makes the last assertion show that OrderForServicesSection 7
			// persisted from the first call and was not cleared by the second.
			Assert.True(LoadSetup(setup.MoveInSetupKey).UpdateMoveInSetupContact(search, help).IsSuccess);
			Restart();

			Assert.Equal(new[] { true, true }, Searches().Select(s => s.IncludeFirstName));
			Assert.Equal(new[] { 1, 3 }, Searches().Select(s => s.PerformOrder));
			Assert.Equal(new[] { "Keep" }, Help(MoveInHelpLines.Top).Select(h => h.HelpLinkText));
			Assert.Equal(7, LoadSetup(setup.MoveInSetupKey).OrderForServicesSection);
		}

		[Fact]
		public void ManageMoveInHelp_InsertsUpdatesDeletesAndSkipsNone()
		{
			DataTable help = HelpTable();
			AddHelp(help, 0, "First", 1, MoveInSetupMode.ADD);
			AddHelp(help, 0, "Second", 2, MoveInSetupMode.ADD);
			AddHelp(help, 0, "Third", 3, MoveInSetupMode.ADD);
			Assert.True(New<IMoveInHelp>("MoveInHelp").ManageMoveInHelp(help).IsSuccess);
			List<IMoveInHelp> saved = Help(MoveInHelpLines.ManageMoveInSetup);
			// Article 3, which AddHelp sets, is reached through the saved line's KnowledgeBase
			// link.
			Assert.Equal("Moving out", saved[0].KnowledgeBase.Description);

			help = HelpTable();
			AddHelp(help, saved[0].MoveInHelpKey, "First changed", 4, MoveInSetupMode.UPDATE);
			AddHelp(help, saved[1].MoveInHelpKey, "Second", 2, MoveInSetupMode.DELETE);
			AddHelp(help, saved[2].MoveInHelpKey, "Not saved", 1, MoveInSetupMode.NONE);
			// The positional values cover seven of the eight columns. null takes the
			// auto-increment ID and the line's default, and the missing mode column falls back to
			// its NONE default, which the next assertion pins as "0".
			help.Rows.Add(null, saved[2].MoveInHelpKey, "Default mode", 0, "", null, 1);
			Assert.Equal("0", help.Rows[3]["gcMoveInHelpMode"]);
			// UPDATE with key 0 adds a new row. The expected final list, in orders 3, 4, 5, is
			// Third (left as it was, because both of its rows carry NONE or "0"), then First
			// changed, then New by update.
			AddHelp(help, 0, "New by update", 5, MoveInSetupMode.UPDATE);
			Assert.True(New<IMoveInHelp>("MoveInHelp").ManageMoveInHelp(help).IsSuccess);
			Restart();

			Assert.Equal(new[] { "Third", "First changed", "New by update" }, Help(MoveInHelpLines.ManageMoveInSetup).Select(h => h.HelpLinkText));
		}

		[Fact]
		public void UpdateMoveInSetupContact_WithNullSearchTable_SavesSetupAndHelp()
		{
			IMoveInSetup setup = AddSetup();
			setup.SecondOwnerMessage.Text = "Second owner";
			setup.ModifyLogType.Code = "MOVE";
			DataTable help = HelpTable();
			AddHelp(help, 0, "Main", 1, MoveInSetupMode.ADD);
			Assert.True(setup.UpdateMoveInSetupContact(null, help).IsSuccess);
			Restart();

			IMoveInSetup loaded = LoadSetup(setup.MoveInSetupKey);
			Assert.Equal("Second owner", loaded.SecondOwnerMessage.Text);
			Assert.Equal("MOVE", loaded.ModifyLogType.Code);
			Assert.Single(Help(MoveInHelpLines.ManageMoveInSetup));
			Assert.Empty(Searches());
		}

		[Fact]
		public void GetDisplaySequence_FollowsChangedOrders()
		{
			IMoveInSetup setup = AddSetup();
			DataTable sequence = null;
			// The null reference is filled by the call. The default sequence lists the five
			// sections from CONTACT to PROVIDEDSERVICES.
			Assert.True(setup.GetDisplaySequence(ref sequence).IsSuccess);
			Assert.Equal(new[] { "CONTACT", "ADDRESS", "MOVEINDATE", "OPTIONALSERVICES", "PROVIDEDSERVICES" }, sequence.Rows.Cast<DataRow>().Select(r => (string)r["gcSectionId"]));

			// With contact at 5 and provided services at 1, the two swap places. The rows are
			// expected to be renumbered 1 to 5, with the other three sections keeping 2, 3 and 4.
			setup.OrderForContactSection = 5;
			setup.OrderForProvidedServicesSection = 1;
			Assert.True(setup.GetDisplaySequence(ref sequence).IsSuccess);
			Assert.Equal(new[] { "PROVIDEDSERVICES", "ADDRESS", "MOVEINDATE", "OPTIONALSERVICES", "CONTACT" }, sequence.Rows.Cast<DataRow>().Select(r => (string)r["gcSectionId"]));
			Assert.Equal(new[] { 1, 2, 3, 4, 5 }, sequence.Rows.Cast<DataRow>().Select(r => (int)r["gcSectionOrder"]));
		}

		[Fact]
		public void TwoCopiesOfTheSetup_EachSavingAField_LoseNeitherChange()
		{
			int iKey = AddSetup().MoveInSetupKey;
			// Both copies load the same row before either saves. The parent's later save is
			// expected to keep the child's value of 30 alongside its own message.
			IMoveInSetup parent = LoadSetup(iKey);
			IMoveInSetup child = LoadSetup(iKey);
			child.MaximumDaysPastToAllowModify = 30;
			Assert.True(child.Update().IsSuccess);
			parent.CancelConfirmationMsg.Text = "Cancelled";
			Assert.True(parent.UpdateMoveInSetupContact(null, HelpTable()).IsSuccess);
			Restart();

			IMoveInSetup loaded = LoadSetup(iKey);
			Assert.Equal(30, loaded.MaximumDaysPastToAllowModify);
			Assert.Equal("Cancelled", loaded.CancelConfirmationMsg.Text);
		}

		[Fact]
		public void LoadByKey_OfAMissingKey_IsSuccessWithNoDataFound()
		{
			IMoveInSetup setup = New<IMoveInSetup>("MoveInSetup");
			// No setup was added, so key 42 is absent. The load is expected to succeed and set
			// IsNoDataFound rather than fail.
			setup.MoveInSetupKey = 42;
			Result result = setup.LoadByKey();
			Assert.True(result.IsSuccess);
			Assert.True(result.IsNoDataFound);
		}

		[Fact]
		public void HelpCollection_FiltersByLine_InDisplayOrder()
		{
			DataTable help = HelpTable();
			AddHelp(help, 0, "Cancel 2", 2, MoveInSetupMode.ADD, MoveInHelpLines.CANCELFINALIZE);
			AddHelp(help, 0, "Modify 1", 1, MoveInSetupMode.ADD, MoveInHelpLines.MODIFYSERVICE);
			AddHelp(help, 0, "Cancel 1", 1, MoveInSetupMode.ADD, MoveInHelpLines.CANCELFINALIZE);
			Assert.True(New<IMoveInHelp>("MoveInHelp").ManageMoveInHelp(help).IsSuccess);

			// Within one line, rows come back in display order. The unfiltered Load below lists
			// Cancel 1, Cancel 2, Modify 1, which is not display order alone, since Modify 1 also
			// has order 1.
			Assert.Equal(new[] { "Cancel 1", "Cancel 2" }, Help(MoveInHelpLines.CANCELFINALIZE).Select(h => h.HelpLinkText));
			Assert.All(Help(MoveInHelpLines.MODIFYSERVICE), h => Assert.Equal(MoveInHelpLines.MODIFYSERVICE, h.MoveInLine));
			IMoveInHelpCollection all = New<IMoveInHelpCollection>("MoveInHelpCollection");
			Assert.True(all.Load().IsSuccess);
			Assert.Equal(new[] { "Cancel 1", "Cancel 2", "Modify 1" }, all.Cast<IMoveInHelp>().Select(h => h.HelpLinkText));
		}

		[Fact]
		public void ReadingRules_LoadInRuleOrder()
		{
			// Rules are added with orders 3, 1, 2 and days equal to ten times the order, so
			// loading by RuleOrder must give 10, 20, 30 whatever the insert order.
			foreach (int iOrder in new[] { 3, 1, 2 })
			{
				IMoveInReadingRule rule = New<IMoveInReadingRule>("MoveInReadingRule");
				// A rule with no key set still loads successfully, leaving RuleDefinition at None.
				Assert.True(rule.LoadByKey().IsSuccess);
				Assert.Equal(FindMeterReadingRule.None, rule.RuleDefinition);
				// The values set through these underscored names are expected to read back as
				// FindMostRecentReading and Calendar after the reload.
				rule.RuleDefinition = FindMeterReadingRule._MOVEINSETUP;
				rule.CalculateDaysType = CalculateDaysType_CB._CALENDARDAY;
				rule.DaysFromMoveInDate = iOrder * 10;
				rule.RuleOrder = iOrder;
				Assert.True(rule.Add().IsSuccess);
			}
			Restart();

			IMoveInReadingRuleCollection rules = New<IMoveInReadingRuleCollection>("MoveInReadingRuleCollection");
			rules.SetOrderBy("RuleOrder");
			Assert.True(rules.Load().IsSuccess);
			List<IMoveInReadingRule> loaded = rules.Cast<IMoveInReadingRule>().ToList();
			Assert.Equal(new[] { 10, 20, 30 }, loaded.Select(r => r.DaysFromMoveInDate));
			Assert.All(loaded, r => Assert.True(r.RuleDefinition == FindMeterReadingRule.FindMostRecentReading && r.CalculateDaysType == CalculateDaysType_CB.Calendar));
		}
	}
}
