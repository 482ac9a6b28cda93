/*
 * Drives the Move In Setup applet through the console Host, typing commands as a user would and
 * checking the printed screen text. Restart points the static store at this test's file, creates a
 * new Host and keeps the applet's opening screen in m_sScreen. The constructor calls it, so every
 * test begins on that screen. Type sends commands and fails on any screen containing "Error",
 * while TypeExpectingError sends one command without that check. Each test edits settings, saves,
 * calls Restart and then checks the reloaded screen or the DataStore.Data tables directly.
 */
using System;
using System.IO;
using System.Linq;
using Welririx.Core.Data;
using Welririx.UI.Web;
using Xunit;

namespace Welririx.Billing.Tests
{
	/// <summary>
	/// The jobs of Move In Setup, typed into the console host as a user does, from the main applet.
	/// </summary>
	[Collection("DataStore")]
	public class JobTests : IDisposable
	{
		/// <summary>
		/// A GUID makes the file unique to each test instance. Dispose deletes it afterwards.
		/// </summary>
		private readonly string m_sFile = Path.Combine(Path.GetTempPath(), "jobs-" + Guid.NewGuid().ToString("N") + ".xml");
		private Host m_host;
		/// <summary>
		/// The most recent screen printed by the host. Type, TypeExpectingError and Restart
		/// overwrite it, and tests read it after a command.
		/// </summary>
		private string m_sScreen;

		public JobTests()
		{
			Restart();
		}

		public void Dispose()
		{
			File.Delete(m_sFile);
		}

		#region Helpers

		/// <summary>Starts the program again on the same data file.</summary>
		private void Restart()
		{
			// The file is set before the host starts, so the applet reads and writes this test's
			// data. Calling Restart again on the same file is how the tests check what a save
			// persisted.
			DataStore.FileName = m_sFile;
			m_host = new Host();
			m_sScreen = m_host.Start("Welririx.Billing.ManageMoveInSetupApplet");
		}

		/// <summary>Types the commands; returns what the last one printed.</summary>
		private string Type(params string[] p_commands)
		{
			foreach (string command in p_commands)
			{
				m_sScreen = m_host.Execute(command);
				// Every screen is checked, so a command that prints "Error" fails the test at that
				// command. Validation messages without that word, such as the duplicate-rule
				// notice, still pass through Type.
				Assert.DoesNotContain("Error", m_sScreen);
			}
			return m_sScreen;
		}

		private string TypeExpectingError(string p_sCommand)
		{
			// Assigns and returns in one step, so m_sScreen also holds the error screen for later
			// assertions.
			return m_sScreen = m_host.Execute(p_sCommand);
		}

		/// <summary>Adds a help link to a grid, its article picked through the knowledge-base popup.</summary>
		private void AddHelpLink(string p_sGrid, string p_sSuffix, string p_sAddHandler, string p_sText, int p_iArticle)
		{
			// Opens a row editor, sets the link text, opens the knowledge-base lookup and picks
			// row p_iArticle of its grid, confirms, then clicks the grid's add handler. p_sSuffix
			// is appended to column names for grids such as gdTop and gdSeasonalAddress, whose
			// columns carry that suffix.
			Type("edit " + p_sGrid, "set " + p_sGrid + ".gcHelpLinkText" + p_sSuffix + " " + p_sText,
				"lookup " + p_sGrid + ".gcKnowledgeBaseDescription" + p_sSuffix + " OnClickKnowledgeBase",
				"select gdKnowledgeBase " + p_iArticle, "click OnSelectKnowledgeBase", "click " + p_sAddHandler);
		}

		private static int IndexOf(string p_sScreen, string p_sText)
		{
			// An ordinal search that asserts the text is present and dumps the whole screen on
			// failure. Comparing two returned positions is how the tests check row order.
			int index = p_sScreen.IndexOf(p_sText, StringComparison.Ordinal);
			Assert.True(index >= 0, "missing: " + p_sText + "\n" + p_sScreen);
			return index;
		}

		#endregion

		[Fact]
		public void OpenCreatesTheSetupOnceAndShowsTheSections()
		{
			// The opening screen lists Contact before Provided Services, matching the default
			// section order.
			Assert.True(IndexOf(m_sScreen, "| Contact") < IndexOf(m_sScreen, "| Provided Services"));
			Assert.Contains("grid gdManageMoveInSetup", m_sScreen);
			// Opening the applet a second time on the same file must not create a second setup
			// row.
			Restart();
			Assert.Equal(1, DataStore.Data.Tables["MoveInSetup"].Rows.Count);
		}

		[Fact]
		public void SectionOrderIsSavedAndKept()
		{
			// Moves row 5 to position 1, then switches tabs before saving, so the moved order must
			// survive the tab changes as well as the save.
			Assert.Contains("saved successfully", Type("move gdDisplaySequence 5 1", "click OnClickFinalizeTab", "click OnClickInitializeTab", "click OnSaveMoveInSetup"));
			Restart();
			Assert.True(IndexOf(m_sScreen, "| Provided Services") < IndexOf(m_sScreen, "| Contact"));
		}

		[Fact]
		public void MainHelpLinksAreAddedUpdatedDeletedMovedAndSaved()
		{
			AddHelpLink("gdManageMoveInSetup", "", "OnClickManageMoveInSetupAdd", "First", 2);
			AddHelpLink("gdManageMoveInSetup", "", "OnClickManageMoveInSetupAdd", "Middle link", 3);
			AddHelpLink("gdManageMoveInSetup", "", "OnClickManageMoveInSetupAdd", "Third", 4);
			// Deletes row 2 ("Middle link"). The former row 3 ("Third") then moves from position 2
			// to 1, so after the reload Third has order 1 and First edited has order 2.
			Type("edit gdManageMoveInSetup 1", "set gdManageMoveInSetup.gcHelpLinkText First edited", "click OnClickManageMoveInSetupUpdate",
				"delete gdManageMoveInSetup 2", "move gdManageMoveInSetup 2 1", "click OnClickCancelTab", "click OnClickInitializeTab", "click OnSaveMoveInSetup");
			Restart();
			Assert.DoesNotContain("Middle link", m_sScreen);
			Assert.True(IndexOf(m_sScreen, "| Third | Billing questions | 1") < IndexOf(m_sScreen, "| First edited | Moving out | 2"));

			Type("edit gdManageMoveInSetup", "lookup gdManageMoveInSetup.gcKnowledgeBaseDescription OnClickKnowledgeBase");
			// Confirming the lookup without picking an article is expected to show this message
			// rather than keep a blank article.
			Assert.Contains("No valid knowledge base article was selected.", TypeExpectingError("click OnSelectKnowledgeBase"));
		}

		[Fact]
		public void FinalizeWithActiveAccountIsKept()
		{
			// Do-not-finalize is the default. The next commands change it, leave the tab and come
			// back before saving, so the choice must survive the tab change.
			Assert.Contains("(*) rbDoNotFinalize", Type("click OnClickFinalizeTab"));
			Type("set rbFinalize true", "click OnClickModifyTab", "click OnClickFinalizeTab", "click OnSaveMoveInSetup");
			Restart();
			Assert.Contains("(*) rbFinalize", Type("click OnClickFinalizeTab"));
		}

		[Fact]
		public void ReadingRulesAreAddedEditedDeletedAndMoved()
		{
			Type("click OnClickFinalizeTab", "click OnClickADDMoveinReadingRule");
			// A new rule with no rule choice selected is rejected with this message.
			Assert.Contains("Unable to read which rule is selected.", TypeExpectingError("click OnSaveMoveInReadingRule"));
			// The first rule leaves the day type at its default, which the screen shows as
			// business days. The second sets calendar days. The exception rule needs no day count.
			Type("set rbMoveInSetupRuleDaysPrior true", "set ebMostReadingDaysPrior 5", "click OnSaveMoveInReadingRule",
				"click OnClickADDMoveinReadingRule", "set rbMoveInSetupRuleDaysAfterward true", "set ebMostReadingDaysAfterward 3", "set ddbReadingDaysAfterward calendar", "click OnSaveMoveInReadingRule",
				"click OnClickADDMoveinReadingRule", "set rbCreateAccountException true", "click OnSaveMoveInReadingRule");
			Assert.Contains("| Find the most recent reading within 5 business days before the move-in date | 1", m_sScreen);
			Assert.Contains("| Find the oldest reading within 3 calendar days after the move-in date | 2", m_sScreen);
			Assert.Contains("| Create an account exception | 3", m_sScreen);

			Type("click OnClickADDMoveinReadingRule", "set rbMoveInSetupRuleDaysPrior true", "set ebMostReadingDaysPrior 5", "set ddbReadingDaysPrior business");
			// The same rule as row 1, with business days set explicitly, is rejected as a
			// duplicate. Type accepts it because the message lacks the word "Error".
			Assert.Contains("This reading rule already exists.", Type("click OnSaveMoveInReadingRule"));
			Type("close", "click OnClickModifyMoveinReadingRule 2");
			// When an existing rule is edited, the other rule choice is shown disabled.
			Assert.Contains("rbMoveInSetupRuleDaysPrior (Find the most recent reading before the move-in date) (disabled)", m_sScreen);
			// After the edit changes 3 days to 4, row 1 is deleted and the exception rule moves
			// from position 2 to 1, which the reload checks.
			Type("set ebMostReadingDaysAfterward 4", "click OnSaveMoveInReadingRule", "delete gdMoveinReadingRule 1", "move gdMoveinReadingRule 2 1");
			Restart();
			string screen = Type("click OnClickFinalizeTab");
			Assert.DoesNotContain("most recent", screen);
			Assert.True(IndexOf(screen, "| Create an account exception | 1") < IndexOf(screen, "within 4 calendar days after the move-in date | 2"));
			Assert.Equal(2, DataStore.Data.Tables["MoveInReadingRule"].Rows.Count);
			// Row 1 (the exception) is deleted and then added again. The expected order 3 follows
			// the remaining rule's order 2 instead of becoming 2.
			Type("delete gdMoveinReadingRule 1", "click OnClickADDMoveinReadingRule", "set rbCreateAccountException true", "click OnSaveMoveInReadingRule");
			Assert.Contains("| Create an account exception | 3", m_sScreen);
		}

		[Fact]
		public void ModifyTabOptionsAndOrderAreKeptAndItsLinksOpenPopups()
		{
			Type("click OnClickModifyTab", "set ebModifyLogType MOD");
			// The invalid number is marked next to its field, and the save stops.
			Assert.Contains("<-- 'abc' is not a valid int32.", Type("set ebModifyMaximumDays abc", "click OnSaveMoveInSetup"));
			// The log type typed before the failed save is still empty in the stored row, so
			// nothing was written.
			Assert.Equal("", DataStore.Data.Tables["MoveInSetup"].Rows[0]["ModifyLogTypeCode"]);
			// The valid retry also moves the modify sequence row 2 to position 1 and switches tabs
			// before saving. The reload expects Modify services first.
			Type("set ebModifyMaximumDays 30", "set htmlModifyConfirmationMessage Changed",
				"move gdDisplayModifySequence 2 1", "click OnClickCancelTab", "click OnClickModifyTab", "click OnSaveMoveInSetup");
			Restart();
			string screen = Type("click OnClickModifyTab");
			Assert.Contains("ebModifyMaximumDays (Maximum days past to allow modify): \"30\"", screen);
			Assert.Contains("ebModifyLogType (Modify log type): \"MOD\"", screen);
			Assert.Contains("\"Changed\"", screen);
			Assert.True(IndexOf(screen, "| Modify services") < IndexOf(screen, "| Confirm contact information"));
			// Each configuration link opens its own popup, and close returns to the tab before the
			// next link is clicked.
			Assert.Contains("==== Modify Services Configuration (popup)", Type("click OnClickModifyConfigurationLink 1"));
			Assert.Contains("==== Modify Contact Configuration (popup)", Type("close", "click OnClickModifyConfigurationLink 2"));
		}

		[Fact]
		public void CancelTabOptionsAreKeptAndItsLinkOpensThePopup()
		{
			Type("click OnClickCancelTab", "set ebCancelMaximumDays 10", "set ebCancelLogType CAN", "set ebCancelReadingRequest RR1",
				"set htmlCancelConfirmationMessage Gone", "click OnSaveMoveInSetup");
			Restart();
			string screen = Type("click OnClickCancelTab");
			Assert.Contains("\"10\"", screen);
			Assert.Contains("\"CAN\"", screen);
			Assert.Contains("\"RR1\"", screen);
			Assert.Contains("\"Gone\"", screen);
			Assert.Contains("==== Cancel Services Configuration (popup)", Type("click OnClickCancelConfigurationLink 1"));
		}

		[Fact]
		public void AddressOptionsAreSavedFromTheirLink()
		{
			// Saving from the address popup returns to the main screen, and the checkbox stays
			// checked after the restart.
			Type("click OnClickConfigurationLink 2", "set cbAddressSection true", "click OnSaveMoveInSetupAddress");
			Assert.Contains("==== Move In Setup ====", m_sScreen);
			Restart();
			Assert.Contains("[x] cbAddressSection", Type("click OnClickConfigurationLink 2"));
		}

		[Fact]
		public void ContactSettingsAreValidatedAndSaved()
		{
			Type("click OnClickConfigurationLink 1");
			// Validation runs in this order: no parameter checked, a checked parameter without a
			// title, two parameters sharing an order, then no searches to perform.
			Assert.Contains("Select at least one search parameter.", Type("click OnSaveContactConfiguration"));
			Assert.Contains("<-- Enter a title for the first name search parameter.", Type("set cbFirstName true", "click OnSaveContactConfiguration"));
			Assert.Contains("different orders", Type("set ebFirstNameTitle First name", "set cboLastNameOrder 1", "click OnSaveContactConfiguration"));
			Assert.Contains("Add at least one search to perform.", Type("set cboLastNameOrder 2", "click OnSaveContactConfiguration"));

			// Adding a search row with every parameter left at No is rejected.
			Assert.Contains("Set at least one search parameter of the search to Yes.", Type("edit gdSearchesToPerform", "click OnClickSearchOptionAdd"));
			Type("edit gdSearchesToPerform", "set gdSearchesToPerform.gcIncludeFirstName Yes", "click OnClickSearchOptionAdd",
				"edit gdSearchesToPerform", "set gdSearchesToPerform.gcIncludeLastName Yes", "click OnClickSearchOptionAdd",
				"edit gdSearchesToPerform", "set gdSearchesToPerform.gcIncludeID Yes", "click OnClickSearchOptionAdd");
			// A first-name-only search already exists from the rows above, so a second one is
			// refused.
			Assert.Contains("This search is already in the list.", Type("edit gdSearchesToPerform", "set gdSearchesToPerform.gcIncludeFirstName Yes", "click OnClickSearchOptionAdd"));
			// Row 2 becomes first name plus last name and row 3 (ID only) is deleted. The reload
			// expects orders 1 and 2 and no ID-only row.
			Type("edit gdSearchesToPerform 2", "set gdSearchesToPerform.gcIncludeFirstName Yes", "click OnClickSearchOptionUpdate", "delete gdSearchesToPerform 3");
			AddHelpLink("gdTop", "Top", "OnClickSearchPromptAdd", "Searching", 1);
			AddHelpLink("gdSeasonalAddress", "SeasonalAddress", "OnClickSeasonalAddressAdd", "Seasons", 2);
			Type("set cboDefaultResponse Y", "set cboCustomerComments Header", "click OnSaveContactConfiguration");
			Assert.Contains("==== Move In Setup ====", m_sScreen);

			Restart();
			string screen = Type("click OnClickConfigurationLink 1");
			Assert.Contains("ebFirstNameTitle (First name title): \"First name\"", screen);
			Assert.Contains("cboDefaultResponse (Default response): Y", screen);
			Assert.Contains("cboCustomerComments (Customer comments): Header", screen);
			// The stored column holds the chosen text "Header", not just what is displayed.
			Assert.Equal("Header", DataStore.Data.Tables["MoveInSetup"].Rows[0]["ExistingCustomerComments"]);
			Assert.Contains("| Yes | No | No | No | No | No | 1", screen);
			Assert.Contains("| Yes | Yes | No | No | No | No | 2", screen);
			Assert.DoesNotContain("| No | No | Yes |", screen);
			Assert.Contains("| Searching | Starting service | 1", screen);
			Assert.Contains("| Seasons | Moving out | 1", screen);
		}

		[Fact]
		public void MoveInDatePromptIsSaved()
		{
			Type("click OnClickConfigurationLink 3", "set ebMoveInDatePromptQuestion When do you move in?", "click OnSaveMoveInSetupDate");
			Restart();
			Assert.Contains("\"When do you move in?\"", Type("click OnClickConfigurationLink 3"));
		}

		[Fact]
		public void OptionalServicesHelpLinksAreSaved()
		{
			Type("click OnClickConfigurationLink 4");
			AddHelpLink("gdOptionalServices", "", "OnClickOptionalServicesAdd", "Optional A", 2);
			AddHelpLink("gdOptionalServices", "", "OnClickOptionalServicesAdd", "Optional B", 3);
			Type("edit gdOptionalServices 1", "set gdOptionalServices.gcHelpLinkText Optional A2", "click OnClickOptionalServicesUpdate",
				"delete gdOptionalServices 2", "click OnSaveOptionalServices");
			Restart();
			string screen = Type("click OnClickConfigurationLink 4");
			Assert.Contains("| Optional A2 | Moving out | 1", screen);
			Assert.DoesNotContain("Optional B", screen);
		}

		[Fact]
		public void ProvidedServicesHelpLinksAreSaved()
		{
			Type("click OnClickConfigurationLink 5");
			AddHelpLink("gdProvidedServices", "", "OnClickProvidedServicesAdd", "Provided A", 4);
			AddHelpLink("gdProvidedServices", "", "OnClickProvidedServicesAdd", "Provided B", 1);
			Type("edit gdProvidedServices 2", "set gdProvidedServices.gcHelpLinkText Provided B2", "click OnClickProvidedServicesUpdate",
				"delete gdProvidedServices 1", "click OnSaveProvidedServices");
			Restart();
			string screen = Type("click OnClickConfigurationLink 5");
			Assert.Contains("| Provided B2 | Starting service | 1", screen);
			Assert.DoesNotContain("Provided A", screen);
		}

		[Fact]
		public void CancelServicesHelpLinksAreSaved()
		{
			Type("click OnClickCancelTab", "click OnClickCancelConfigurationLink 1");
			AddHelpLink("gdCancelServices", "", "OnClickCancelServicesAdd", "Cancel A", 2);
			AddHelpLink("gdCancelServices", "", "OnClickCancelServicesAdd", "Cancel B", 3);
			Type("edit gdCancelServices 1", "set gdCancelServices.gcHelpLinkText Cancel A2", "click OnClickCancelServicesUpdate",
				"delete gdCancelServices 2", "click OnSaveCancelServices");
			Restart();
			string screen = Type("click OnClickCancelTab", "click OnClickCancelConfigurationLink 1");
			Assert.Contains("| Cancel A2 | Moving out | 1", screen);
			Assert.DoesNotContain("Cancel B", screen);
		}

		[Fact]
		public void ModifyContactFlagAndHelpSurviveALaterMainSave()
		{
			// The popup's flag and help link are saved by its own save button. The later main save
			// must leave them in place.
			Type("click OnClickModifyTab", "click OnClickModifyConfigurationLink 1", "set cbSowModifyContact true");
			AddHelpLink("gdModifyContact", "", "OnClickModifyContactAdd", "Contact help", 2);
			Type("click OnSaveModifyContact", "set ebModifyMaximumDays 5", "click OnSaveMoveInSetup");
			Restart();
			string screen = Type("click OnClickModifyTab", "click OnClickModifyConfigurationLink 1");
			Assert.Contains("[x] cbSowModifyContact", screen);
			Assert.Contains("| Contact help | Moving out | 1", screen);
		}

		[Fact]
		public void ModifyServicesIntervalAndHelpSurviveALaterMainSave()
		{
			// As with the contact popup, the interval and help link saved from this popup must
			// survive the main save that follows.
			Type("click OnClickModifyTab", "click OnClickModifyConfigurationLink 2", "set ebModifyMaximumInterval 7");
			AddHelpLink("gdModifyServices", "", "OnClickModifyServicesAdd", "Services help", 3);
			Type("click OnSaveModifyServices", "set ebModifyMaximumDays 5", "click OnSaveMoveInSetup");
			Restart();
			string screen = Type("click OnClickModifyTab", "click OnClickModifyConfigurationLink 2");
			Assert.Contains("ebModifyMaximumInterval (Maximum interval): \"7\"", screen);
			Assert.Contains("| Services help | Meter readings | 1", screen);
		}

		[Fact]
		public void AValueThatDoesNotConvertStopsTheSave()
		{
			// The address popup is opened and closed first, so the failed conversion is checked
			// after a popup visit. The save must show the marker and no success message.
			Type("click OnClickConfigurationLink 2", "close", "click OnClickModifyTab", "set ebModifyMaximumDays many");
			string screen = TypeExpectingError("click OnSaveMoveInSetup");
			Assert.Contains("<-- 'many' is not a valid int32.", screen);
			Assert.DoesNotContain("saved successfully", screen);
		}
	}
}
