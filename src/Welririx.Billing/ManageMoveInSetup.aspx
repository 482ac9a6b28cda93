<%@ Page Inherits="Welririx.UI.Web.Controls.Page" %>
<wx:TabControl id="tabMoveInSetup" runat="server" Text="Move In Setup">
  <wx:TabPage id="tabPageInitialize" runat="server" Text="Initialize" OnClick="OnClickInitializeTab"/>
  <wx:TabPage id="tabPageFinalize" runat="server" Text="Finalize" OnClick="OnClickFinalizeTab"/>
  <wx:TabPage id="tabPageModify" runat="server" Text="Modify" OnClick="OnClickModifyTab"/>
  <wx:TabPage id="tabPageCancel" runat="server" Text="Cancel" OnClick="OnClickCancelTab"/>
</wx:TabControl>
<wx:Button id="btnSave" runat="server" Text="Save" OnClick="OnSaveMoveInSetup"/>
