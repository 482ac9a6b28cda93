/*
 * Code-behind for the modify services section page. ASP.NET assigns each protected field the
 * markup control with the same ID, and the class adds no behaviour of its own.
 */
using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Clerical;
using Welririx.Core.Collections;
using Welririx.Core.Office;
using Welririx.Core.Preference;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Page for configuring the modify services section.
	/// </summary>
	public class MoveInSetupModifyServicesConfiguration : Welririx.UI.Web.Controls.Page
	{
		protected System.Web.UI.HtmlControls.HtmlHead Head1;
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Welririx.UI.Web.Controls.GroupArea gaModifyServices;
		protected Welririx.UI.Web.Controls.EditBox ebModifyMaximumInterval;
		protected Welririx.UI.Web.Controls.Label lblModifyMaximumInterval;
		/// <summary>
		/// Its gc column fields have the same names as the modify contact grid's columns, which
		/// that page's applet binds to a DataTable built with matching column names.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gdModifyServices;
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

		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
