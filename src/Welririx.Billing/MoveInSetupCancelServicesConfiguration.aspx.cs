/*
 * Declares the controls of the page that MoveInSetupCancelServicesConfigurationApplet opens as its
 * modal window. These are a head and form, a group area with grid gdCancelServices and six
 * columns, a navigation bar, and Save, spacer and Close buttons. Page_Load is empty, so this class
 * holds no logic; the applet fills the grid and reads its posted GridState.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.UtilityFunctions;

namespace Welririx.Billing
{
    public class MoveInSetupCancelServicesConfiguration : Welririx.UI.Web.Controls.Page
    {
        protected System.Web.UI.HtmlControls.HtmlHead Head1;
        protected System.Web.UI.HtmlControls.HtmlForm form1;
        protected Welririx.UI.Web.Controls.GroupArea gaCancelServices;
        /// <summary>
        /// This ID and the column names must stay equal to the applet's grid name and DataTable
        /// column names, because the applet finds the grid and its cells by those strings.
        /// </summary>
        protected Welririx.UI.Web.Controls.Grid gdCancelServices;
        protected Welririx.UI.Web.Controls.GridColumn gcMoveInHelpID;
        protected Welririx.UI.Web.Controls.GridColumn gcMoveInHelpKey;
        protected Welririx.UI.Web.Controls.GridColumn gcHelpLinkText;
        protected Welririx.UI.Web.Controls.GridColumn gcKnowledgeBaseKey;
        protected Welririx.UI.Web.Controls.GridColumn gcKnowledgeBaseDescription;
        protected Welririx.UI.Web.Controls.GridColumn gcDisplayOrder;
        protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
        protected Welririx.UI.Web.Controls.Button btnSave;
        protected Welririx.UI.Web.Controls.Button btnSpacer;
        protected Welririx.UI.Web.Controls.Button btnClose;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
