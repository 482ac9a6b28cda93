<%@ Page Inherits="Welririx.Billing.MoveInSetupModifyServicesConfiguration" %>
<wx:GroupArea id="gaModifyServices" runat="server" Text="Modify services">
  <wx:EditBox id="ebModifyMaximumInterval" runat="server" Text="Maximum interval" Bind="MoveInSetup.ModifyMaximumInterval"/>
  <wx:Grid id="gdModifyServices" runat="server" KeyColumn="gcMoveInHelpID" OnAdd="OnClickModifyServicesAdd" OnUpdate="OnClickModifyServicesUpdate" OnDelete="OnClickModifyServicesDelete" Text="Help links">
    <wx:GridColumn id="gcMoveInHelpID" runat="server" Text="ID" Visible="false"/>
    <wx:GridColumn id="gcMoveInHelpKey" runat="server" Text="Key" Visible="false"/>
    <wx:GridColumn id="gcHelpLinkText" runat="server" Text="Help link text"/>
    <wx:GridColumn id="gcKnowledgeBaseKey" runat="server" Text="Article key" Visible="false"/>
    <wx:GridColumn id="gcKnowledgeBaseDescription" runat="server" Text="Knowledge base article" OnLookup="OnClickKnowledgeBase"/>
    <wx:GridColumn id="gcMoveInLine" runat="server" Text="Line" Visible="false"/>
    <wx:GridColumn id="gcDisplayOrder" runat="server" Text="Order"/>
    <wx:GridColumn id="gcMoveInHelpMode" runat="server" Text="Mode" Visible="false"/>
  </wx:Grid>
</wx:GroupArea>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveModifyServices"/>
