<%@ Control Inherits="Welririx.Billing.MoveInCancelSetup" %>
<wx:GroupArea id="gaCancelMoveInOptions" runat="server" Text="Cancel move in options">
  <wx:EditBox id="ebCancelMaximumDays" runat="server" Text="Maximum days past to allow cancel" Bind="MoveInSetup.MaximumDaysPastToAllowCancel"/>
  <wx:EditBox id="ebCancelLogType" runat="server" Text="Cancel log type" Bind="MoveInSetup.CancelLogType.Code"/>
  <wx:EditBox id="ebCancelReadingRequest" runat="server" Text="Reading request resolution" Bind="MoveInSetup.ReadingRequestResolution.Code"/>
</wx:GroupArea>
<wx:GroupArea id="gaCancelMoveInSections" runat="server" Text="Cancel move in sections">
  <wx:Grid id="gdDisplayCancelSequence" runat="server" KeyColumn="gcCancelSectionID" Text="Display sequence">
    <wx:GridColumn id="gcCancelSectionOrder" runat="server" Text="Order"/>
    <wx:GridColumn id="gcCancelConfigure" runat="server" Text="Configure" OnClick="OnClickCancelConfigurationLink"/>
    <wx:GridColumn id="gcCancelSectionID" runat="server" Text="Section" Visible="false"/>
    <wx:GridColumn id="gcCancelSectionDetails" runat="server" Text="Section"/>
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaCancelConfirmationMessage" runat="server" Text="Cancel confirmation message">
  <wx:HTMLComments id="htmlCancelConfirmationMessage" runat="server" Text="Confirmation message" Bind="MoveInSetup.CancelConfirmationMsg.Text"/>
</wx:GroupArea>
