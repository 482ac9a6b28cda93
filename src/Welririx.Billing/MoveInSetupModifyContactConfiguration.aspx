<%@ Page Inherits="Welririx.Billing.MoveInSetupModifyContactConfiguration" %>
<wx:GroupArea id="gaModifyContact" runat="server" Text="Modify contact">
  <wx:CheckBox id="cbSowModifyContact" runat="server" Text="Show modify contact" Bind="MoveInSetup.ShowModifyContact"/>
  <wx:Grid id="gdModifyContact" runat="server" KeyColumn="gcMoveInHelpID" OnAdd="OnClickModifyContactAdd" OnUpdate="OnClickModifyContactUpdate" OnDelete="OnClickModifyContactDelete" Text="Help links">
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
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveModifyContact"/>
