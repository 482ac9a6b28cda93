using System;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Clerical;
using Welririx.Core.Office;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.Billing
{
	/// <summary>
	/// Page for configuring the move in date section.
	/// </summary>
	public class MoveInSetupDateConfiguration : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// Each field name must equal a control ID in the markup, or the field stays null.
		/// </summary>
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;
		protected Welririx.UI.Web.Controls.Label lblDefaultPrompt;
		protected Welririx.UI.Web.Controls.EditBox ebMoveInDatePromptQuestion;
		protected Welririx.UI.Web.Controls.GroupArea gaMoveInDate;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		/// <summary>
		/// The Load handler is attached here, during Init, because Page_Load is private and runs
		/// only if it is wired before the Load phase.
		/// </summary>
		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			base.OnInit(e);
		}
		
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{    
			this.Load += new System.EventHandler(this.Page_Load);
		}
	}
}
