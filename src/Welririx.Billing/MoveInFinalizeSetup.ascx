<%@ Control Inherits="Welririx.Billing.MoveInFinalizeSetup" %>
<wx:GroupArea id="GroupArea1" runat="server" Text="Finalize">
  <wx:RadioButtonArray id="RadioButtonArray1" runat="server" Text="Account at finalize">
    <wx:RadioButton id="rbFinalize" runat="server" GroupName="Finalize" Text="Finalize with an active account"/>
    <wx:RadioButton id="rbDoNotFinalize" runat="server" GroupName="Finalize" Checked="true" Text="Do not finalize with an active account"/>
  </wx:RadioButtonArray>
  <wx:EditBox id="ebReadingRequestResolution" runat="server" Text="Reading request resolution" Bind="MoveInSetup.ReadingRequestResolution.Code"/>
</wx:GroupArea>
<wx:GroupArea id="gaMoveInReadingRules" runat="server" Text="Meter reading rules">
  <wx:Grid id="gdMoveinReadingRule" runat="server" KeyColumn="gcMoveInReadingRuleKey" OrderColumn="gcMoveInReadingRuleOrder" OnDelete="OnClickDeleteMoveinReadingRule" Text="Reading rules">
    <wx:GridColumn id="gcMoveInReadingRuleKey" runat="server" Text="Key" Visible="false"/>
    <wx:GridColumn id="gcMoveInReadingRuleDesc" runat="server" Text="Rule" OnClick="OnClickModifyMoveinReadingRule"/>
    <wx:GridColumn id="gcMoveInReadingRuleOrder" runat="server" Text="Order"/>
  </wx:Grid>
  <wx:Button id="btnAddReadingRule" runat="server" Text="Add rule" OnClick="OnClickADDMoveinReadingRule"/>
</wx:GroupArea>
