/*
 * Code-behind for the move-in reading rule page; it declares the page's server controls as
 * protected fields, and its load handler does no work.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.UI.Web;
using Welririx.UI.Web.Config.Controls.StrongNames;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Data;
using Welririx.UI.Web.Drawing;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Config;

namespace Welririx.Billing
{
	public class MoveInSetupReadingRule : Welririx.UI.Web.Controls.Page
	{
		protected System.Web.UI.HtmlControls.HtmlForm form1;
		protected Welririx.UI.Web.Controls.NavigationBar NvMoveinReadingRule;
		protected Welririx.UI.Web.Controls.Button btnSave;
		protected Welririx.UI.Web.Controls.Button btnSpacer;
		protected Welririx.UI.Web.Controls.Button btnClose;
		protected Welririx.UI.Web.Controls.GroupArea gaMoveInReadingRule;
		/// <summary>
		/// Three radio buttons give the choices: days prior, days afterward, or creating an account
		/// exception.
		/// </summary>
		protected Welririx.UI.Web.Controls.RadioButton rbMoveInSetupRuleDaysPrior;
		protected Welririx.UI.Web.Controls.RadioButton rbMoveInSetupRuleDaysAfterward;
		protected Welririx.UI.Web.Controls.RadioButton rbCreateAccountException;
		/// <summary>
		/// The prior and afterward choices each have an edit box, a drop-down box and a label.
		/// </summary>
		protected Welririx.UI.Web.Controls.EditBox ebMostReadingDaysPrior;
		protected Welririx.UI.Web.Controls.EditBox ebMostReadingDaysAfterward;
		protected Welririx.UI.Web.Controls.DropDownBox ddbReadingDaysPrior;
		protected Welririx.UI.Web.Controls.DropDownBox ddbReadingDaysAfterward;
		protected Welririx.UI.Web.Controls.Label lblDaysPrior;
		protected Welririx.UI.Web.Controls.Label lblDaysAfterward;
	


		/// <summary>
		/// Empty handler, so loading the page sets no control values here.
		/// </summary>
		protected void Page_Load(object sender, System.EventArgs e)
		{
		}
	}
}
