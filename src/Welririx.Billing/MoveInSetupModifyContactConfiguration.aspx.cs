/*
 * Code-behind for the modify contact help text page. ASP.NET assigns each protected field the
 * markup control with the same ID, and MoveInSetupModifyContactConfigurationApplet, not this
 * class, loads, edits and saves the grid's rows.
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
	/// Page for configuring the modify contact section help text.
	/// </summary>
	public class MoveInSetupModifyContactConfiguration : Welririx.UI.Web.Controls.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Welririx.UI.Web.Controls.GroupArea gaModifyContact;
		protected Welririx.UI.Web.Controls.CheckBox cbSowModifyContact;
		/// <summary>
		/// The applet finds this grid by the string gdModifyContact and binds it to a DataTable
		/// whose column names match the gc fields below, so renaming either side breaks the
		/// binding.
		/// </summary>
		protected Welririx.UI.Web.Controls.Grid gdModifyContact;
		/// <summary>
		/// This column carries the row key the applet passes to Rows.Find.
		/// </summary>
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
