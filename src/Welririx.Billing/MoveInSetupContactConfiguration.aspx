<%@ Page Inherits="Welririx.Billing.MoveInSetupContactConfiguration" %>
<wx:GroupArea id="gaExistingCustomerPrompt" runat="server" Text="Existing customer prompt">
  <wx:CheckBox id="cbDisplayPrompt" runat="server" Text="Display the existing customer prompt" Bind="MoveInSetup.DisplayExistingCustomerPrompt"/>
  <wx:EditBox id="ebExistingCustomerPromptQuestion" runat="server" Text="Prompt question" Bind="MoveInSetup.ExistingCustomerPromptQuestion"/>
  <wx:DropDownBox id="cboDefaultResponse" runat="server" Text="Default response" Bind="MoveInSetup.ExistingCustomerDefault">
    <wx:DropDownItem Text="Yes" Value="Y"/>
    <wx:DropDownItem Text="No" Value="N"/>
  </wx:DropDownBox>
</wx:GroupArea>
<wx:GroupArea id="gaSearchOptions" runat="server" Text="Search options">
  <wx:CheckBox id="cbFirstName" runat="server" Text="Search by first name" Bind="MoveInSetup.UseFirstNameAsSearchParameter"/>
  <wx:EditBox id="ebFirstNameTitle" runat="server" Text="First name title" Bind="MoveInSetup.FirstNameTitleForSearchParameter"/>
  <wx:DropDownBox id="cboFirstNameOrder" runat="server" Text="First name order" Bind="MoveInSetup.OrderForFirstNameSearchParameter">
    <wx:DropDownItem Text="1" Value="1"/>
    <wx:DropDownItem Text="2" Value="2"/>
    <wx:DropDownItem Text="3" Value="3"/>
  </wx:DropDownBox>
  <wx:CheckBox id="cbLastName" runat="server" Text="Search by last name" Bind="MoveInSetup.UseLastNameAsSearchParameter"/>
  <wx:EditBox id="ebLastNameTitle" runat="server" Text="Last name title" Bind="MoveInSetup.LastNameTitleForSearchParameter"/>
  <wx:DropDownBox id="cboLastNameOrder" runat="server" Text="Last name order" Bind="MoveInSetup.OrderForLastNameSearchParameter">
    <wx:DropDownItem Text="1" Value="1"/>
    <wx:DropDownItem Text="2" Value="2"/>
    <wx:DropDownItem Text="3" Value="3"/>
  </wx:DropDownBox>
  <wx:CheckBox id="cbLast4DigitsOfID" runat="server" Text="Search by last 4 digits of ID" Bind="MoveInSetup.UseIDAsSearchParameter"/>
  <wx:EditBox id="ebLast4DigitsTitle" runat="server" Text="Last 4 digits of ID title" Bind="MoveInSetup.IDTitleForSearchParameter"/>
  <wx:DropDownBox id="cboLast4DigitsOrder" runat="server" Text="Last 4 digits of ID order" Bind="MoveInSetup.OrderForIDSearchParameter">
    <wx:DropDownItem Text="1" Value="1"/>
    <wx:DropDownItem Text="2" Value="2"/>
    <wx:DropDownItem Text="3" Value="3"/>
  </wx:DropDownBox>
  <wx:CheckBox id="cbPhone" runat="server" Text="Search by phone" Bind="MoveInSetup.UsePhoneAsSearchParameter"/>
  <wx:EditBox id="ebPhoneTitle" runat="server" Text="Phone title" Bind="MoveInSetup.PhoneTitleForSearchParameter"/>
  <wx:CheckBox id="cbEmail" runat="server" Text="Search by email" Bind="MoveInSetup.UseEmailAsSearchParameter"/>
  <wx:EditBox id="ebEmailTitle" runat="server" Text="Email title" Bind="MoveInSetup.EmailTitleForSearchParameter"/>
  <wx:CheckBox id="cbLicense" runat="server" Text="Search by license" Bind="MoveInSetup.UseLicenseAsSearchParameter"/>
  <wx:EditBox id="ebLicenseTitle" runat="server" Text="License title" Bind="MoveInSetup.LicenseTitleForSearchParameter"/>
  <wx:EditBox id="ebSearchOptionPrompt" runat="server" Text="Search option prompt" Bind="MoveInSetup.SearchOptionPrompt"/>
  <wx:Grid id="gdSearchesToPerform" runat="server" KeyColumn="gcSearchOptionID" OnAdd="OnClickSearchOptionAdd" OnUpdate="OnClickSearchOptionUpdate" OnDelete="OnClickSearchOptionDelete" Text="Searches to perform">
    <wx:GridColumn id="gcSearchOptionID" runat="server" Text="ID" Visible="false"/>
    <wx:GridColumn id="gcMoveInCustomerSearchKey" runat="server" Text="Key" Visible="false"/>
    <wx:GridColumn id="gcIncludeFirstName" runat="server" Text="First name"/>
    <wx:GridColumn id="gcIncludeLastName" runat="server" Text="Last name"/>
    <wx:GridColumn id="gcIncludeID" runat="server" Text="Last 4 digits of ID"/>
    <wx:GridColumn id="gcIncludePhone" runat="server" Text="Phone"/>
    <wx:GridColumn id="gcIncludeEmail" runat="server" Text="Email"/>
    <wx:GridColumn id="gcIncludeLicense" runat="server" Text="License"/>
    <wx:GridColumn id="gcPerformOrder" runat="server" Text="Order"/>
    <wx:GridColumn id="gcSearchOptionMode" runat="server" Text="Mode" Visible="false"/>
  </wx:Grid>
</wx:GroupArea>
<wx:GroupArea id="gaExistingCustomerOptions" runat="server" Text="Existing customer options">
  <wx:CheckBox id="cbDisplayByServiceAddress" runat="server" Text="Display by service address" Bind="MoveInSetup.DisplayByServiceAddress"/>
  <wx:CheckBox id="cbDisplayCustomerAlerts" runat="server" Text="Display customer alerts" Bind="MoveInSetup.DisplayCustomerAlerts"/>
  <wx:CheckBox id="cbDisplayCustomerFields" runat="server" Text="Display customer fields" Bind="MoveInSetup.DisplayCustomerFields"/>
  <wx:DropDownBox id="cboCustomerComments" runat="server" Text="Customer comments" Bind="MoveInSetup.ExistingCustomerComments"/>
  <wx:DropDownBox id="cboSeasonalAddress" runat="server" Text="Seasonal address" Bind="MoveInSetup.ExistingSeasonalAddress"/>
  <wx:DropDownBox id="cboContactComments" runat="server" Text="Contact comments" Bind="MoveInSetup.ExistingContactComments"/>
</wx:GroupArea>
<wx:GroupArea id="gaNewCustomerOptions" runat="server" Text="New customer options">
  <wx:DropDownBox id="cboNewCustomerComments" runat="server" Text="Customer comments" Bind="MoveInSetup.NewCustomerComments"/>
  <wx:DropDownBox id="cboNewSeasonalAddress" runat="server" Text="Seasonal address" Bind="MoveInSetup.NewSeasonalAddress"/>
  <wx:DropDownBox id="cboNewContactComments" runat="server" Text="Contact comments" Bind="MoveInSetup.NewContactComments"/>
</wx:GroupArea>
<wx:GroupArea id="gaHelpLinks" runat="server" Text="Help links">
  <wx:GroupArea id="gaSearchPrompt" runat="server" Text="Search prompt">
    <wx:Grid id="gdTop" runat="server" KeyColumn="gcMoveInHelpIDTop" OnAdd="OnClickSearchPromptAdd" OnUpdate="OnClickSearchPromptUpdate" OnDelete="OnClickSearchPromptDelete" Text="Search prompt help links">
      <wx:GridColumn id="gcMoveInHelpIDTop" runat="server" Text="ID" Visible="false"/>
      <wx:GridColumn id="gcMoveInHelpKeyTop" runat="server" Text="Key" Visible="false"/>
      <wx:GridColumn id="gcHelpLinkTextTop" runat="server" Text="Help link text"/>
      <wx:GridColumn id="gcKnowledgeBaseKeyTop" runat="server" Text="Article key" Visible="false"/>
      <wx:GridColumn id="gcKnowledgeBaseDescriptionTop" runat="server" Text="Knowledge base article" OnLookup="OnClickKnowledgeBase"/>
      <wx:GridColumn id="gcDisplayOrderTop" runat="server" Text="Order"/>
    </wx:Grid>
  </wx:GroupArea>
  <wx:GroupArea id="gaCustomerIdentification" runat="server" Text="Customer identification">
    <wx:Grid id="gdMiddle" runat="server" KeyColumn="gcMoveInHelpIDMiddle" OnAdd="OnClickCustomerIdentificationAdd" OnUpdate="OnClickCustomerIdentificationUpdate" OnDelete="OnClickCustomerIdentificationDelete" Text="Customer identification help links">
      <wx:GridColumn id="gcMoveInHelpIDMiddle" runat="server" Text="ID" Visible="false"/>
      <wx:GridColumn id="gcMoveInHelpKeyMiddle" runat="server" Text="Key" Visible="false"/>
      <wx:GridColumn id="gcHelpLinkTextMiddle" runat="server" Text="Help link text"/>
      <wx:GridColumn id="gcKnowledgeBaseKeyMiddle" runat="server" Text="Article key" Visible="false"/>
      <wx:GridColumn id="gcKnowledgeBaseDescriptionMiddle" runat="server" Text="Knowledge base article" OnLookup="OnClickKnowledgeBase"/>
      <wx:GridColumn id="gcDisplayOrderMiddle" runat="server" Text="Order"/>
    </wx:Grid>
  </wx:GroupArea>
  <wx:GroupArea id="gaContactInformation" runat="server" Text="Contact information">
    <wx:Grid id="gdBottom" runat="server" KeyColumn="gcMoveInHelpIDBottom" OnAdd="OnClickContactInformationAdd" OnUpdate="OnClickContactInformationUpdate" OnDelete="OnClickContactInformationDelete" Text="Contact information help links">
      <wx:GridColumn id="gcMoveInHelpIDBottom" runat="server" Text="ID" Visible="false"/>
      <wx:GridColumn id="gcMoveInHelpKeyBottom" runat="server" Text="Key" Visible="false"/>
      <wx:GridColumn id="gcHelpLinkTextBottom" runat="server" Text="Help link text"/>
      <wx:GridColumn id="gcKnowledgeBaseKeyBottom" runat="server" Text="Article key" Visible="false"/>
      <wx:GridColumn id="gcKnowledgeBaseDescriptionBottom" runat="server" Text="Knowledge base article" OnLookup="OnClickKnowledgeBase"/>
      <wx:GridColumn id="gcDisplayOrderBottom" runat="server" Text="Order"/>
    </wx:Grid>
  </wx:GroupArea>
  <wx:GroupArea id="gaSeasonalAddress" runat="server" Text="Seasonal address">
    <wx:Grid id="gdSeasonalAddress" runat="server" KeyColumn="gcMoveInHelpIDSeasonalAddress" OnAdd="OnClickSeasonalAddressAdd" OnUpdate="OnClickSeasonalAddressUpdate" OnDelete="OnClickSeasonalAddressDelete" Text="Seasonal address help links">
      <wx:GridColumn id="gcMoveInHelpIDSeasonalAddress" runat="server" Text="ID" Visible="false"/>
      <wx:GridColumn id="gcMoveInHelpKeySeasonalAddress" runat="server" Text="Key" Visible="false"/>
      <wx:GridColumn id="gcHelpLinkTextSeasonalAddress" runat="server" Text="Help link text"/>
      <wx:GridColumn id="gcKnowledgeBaseKeySeasonalAddress" runat="server" Text="Article key" Visible="false"/>
      <wx:GridColumn id="gcKnowledgeBaseDescriptionSeasonalAddress" runat="server" Text="Knowledge base article" OnLookup="OnClickKnowledgeBase"/>
      <wx:GridColumn id="gcDisplayOrderSeasonalAddress" runat="server" Text="Order"/>
    </wx:Grid>
  </wx:GroupArea>
</wx:GroupArea>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveContactConfiguration"/>
