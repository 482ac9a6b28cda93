<%@ Control Inherits="Welririx.Billing.ManageMoveInInitializeSetup" %>
<wx:GroupArea id="gaDisplaySequence" runat="server" Text="Move in sections">
  <wx:Grid id="gdDisplaySequence" runat="server" KeyColumn="gcSectionId" OrderColumn="gcSectionOrder" Text="Display sequence">
    <wx:GridColumn id="gcSectionOrder" runat="server" Text="Order"/>
    <wx:GridColumn id="gcConfigure" runat="server" Text="Configure" OnClick="OnClickConfigurationLink"/>
    <wx:GridColumn id="gcSectionId" runat="server" Text="Section" Visible="false"/>
    <wx:GridColumn id="gcSectionDetails" runat="server" Text="Section"/>
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaHelpLinks" runat="server" Text="Help links">
  <wx:Grid id="gdManageMoveInSetup" runat="server" KeyColumn="gcMoveInHelpID" OrderColumn="gcDisplayOrder" OnAdd="OnClickManageMoveInSetupAdd" OnUpdate="OnClickManageMoveInSetupUpdate" OnDelete="OnClickManageMoveInSetupDelete" Text="Help links">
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
<wx:Container id="uccCDRAccountCreationCriteria" runat="server"/>
<wx:GroupArea id="gaMessages" runat="server" Text="Messages">
  <wx:EditBox id="ebConfirmationMessage" runat="server" Text="Confirmation message" Bind="MoveInSetup.ConfirmationMessage"/>
  <wx:EditBox id="ebSecondOwnerMessage" runat="server" Text="Second owner message" Bind="MoveInSetup.SecondOwnerMessage.Text"/>
  <wx:EditBox id="ebSecondTenantMessage" runat="server" Text="Second tenant message" Bind="MoveInSetup.SecondTenantMessage.Text"/>
  <wx:EditBox id="ebTenantNoOwnerMessage" runat="server" Text="Tenant without owner message" Bind="MoveInSetup.TenantNoOwnerMessage.Text"/>
</wx:GroupArea>
