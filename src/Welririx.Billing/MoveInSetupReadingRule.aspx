<%@ Page Inherits="Welririx.Billing.MoveInSetupReadingRule" %>
<wx:GroupArea id="gaMoveInReadingRule" runat="server" Text="Meter reading rule">
  <wx:RadioButton id="rbMoveInSetupRuleDaysPrior" runat="server" GroupName="ReadingRule" Text="Find the most recent reading before the move-in date"/>
  <wx:EditBox id="ebMostReadingDaysPrior" runat="server" Text="Within days"/>
  <wx:DropDownBox id="ddbReadingDaysPrior" runat="server" Text="Day type"/>
  <wx:Label id="lblDaysPrior" runat="server" Text="days before the move-in date"/>
  <wx:RadioButton id="rbMoveInSetupRuleDaysAfterward" runat="server" GroupName="ReadingRule" Text="Find the oldest reading after the move-in date"/>
  <wx:EditBox id="ebMostReadingDaysAfterward" runat="server" Text="Within days"/>
  <wx:DropDownBox id="ddbReadingDaysAfterward" runat="server" Text="Day type"/>
  <wx:Label id="lblDaysAfterward" runat="server" Text="days after the move-in date"/>
  <wx:RadioButton id="rbCreateAccountException" runat="server" GroupName="ReadingRule" Text="Create an account exception"/>
</wx:GroupArea>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveMoveInReadingRule"/>
