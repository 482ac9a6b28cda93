<!-- Stand-in for the CRM module: the view of the knowledge-base search popup. -->
<%@ Page Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:Grid id="gdKnowledgeBase" runat="server" Text="Articles" KeyColumn="KnowledgeBase.KnowledgeBaseKey">
  <wx:GridColumn id="KnowledgeBase.Description" runat="server" Text="Article" />
</wx:Grid>
<wx:Button id="btnSelect" runat="server" Text="Select" OnClick="OnSelectKnowledgeBase" />
