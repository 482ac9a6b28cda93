<%@ Page Inherits="Welririx.Billing.MoveInSetupDateConfiguration" %>
<wx:GroupArea id="gaMoveInDate" runat="server" Text="Move in date section">
  <wx:EditBox id="ebMoveInDatePromptQuestion" runat="server" Text="Move in date prompt question" Bind="MoveInSetup.MoveInDatePromptQuestion"/>
</wx:GroupArea>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveMoveInSetupDate"/>
