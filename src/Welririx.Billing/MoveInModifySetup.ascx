<%@ Control Inherits="Welririx.Billing.MoveInModifySetup" %>
<wx:GroupArea id="gaModifyMoveInOptions" runat="server" Text="Modify move in options">
  <wx:EditBox id="ebModifyMaximumDays" runat="server" Text="Maximum days past to allow modify" Bind="MoveInSetup.MaximumDaysPastToAllowModify"/>
  <wx:EditBox id="ebModifyLogType" runat="server" Text="Modify log type" Bind="MoveInSetup.ModifyLogType.Code"/>
</wx:GroupArea>
<wx:GroupArea id="gaModifyMoveInSections" runat="server" Text="Modify move in sections">
  <wx:Grid id="gdDisplayModifySequence" runat="server" KeyColumn="gcModifySectionID" OrderColumn="gcModifySectionOrder" Text="Display sequence">
    <wx:GridColumn id="gcModifySectionOrder" runat="server" Text="Order"/>
    <wx:GridColumn id="gcModifyConfigure" runat="server" Text="Configure" OnClick="OnClickModifyConfigurationLink"/>
    <wx:GridColumn id="gcModifySectionID" runat="server" Text="Section" Visible="false"/>
    <wx:GridColumn id="gcModifySectionDetails" runat="server" Text="Section"/>
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaModifyConfirmationMessage" runat="server" Text="Modify confirmation message">
  <wx:HTMLComments id="htmlModifyConfirmationMessage" runat="server" Text="Confirmation message" Bind="MoveInSetup.ModifyConfirmationMessage.Text"/>
</wx:GroupArea>
