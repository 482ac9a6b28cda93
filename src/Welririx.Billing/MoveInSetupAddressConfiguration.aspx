<%@ Page Inherits="Welririx.Billing.MoveInSetupAddressConfiguration" %>
<wx:GroupArea id="gaMoveInAddress" runat="server" Text="Address section">
  <wx:CheckBox id="cbAddressSection" runat="server" Text="Show the address section" Bind="MoveInSetup.ShowAddressSection"/>
  <wx:CheckBox id="cbAlerts" runat="server" Text="Show address alerts" Bind="MoveInSetup.ShowAddressAlerts"/>
</wx:GroupArea>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveMoveInSetupAddress"/>
