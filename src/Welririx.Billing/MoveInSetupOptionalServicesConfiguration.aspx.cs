using System;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.Core.Security;
using Welririx.UI.Web;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Constants;


namespace Welririx.Billing
{
	public class MoveInSetupOptionalServicesConfiguration : Welririx.UI.Web.Controls.Page
	{
		/// <summary>
		/// ASP.NET fills these fields with the markup controls whose IDs match the field names, so
		/// renaming a field needs the same change in the markup.
		/// </summary>
		protected Welririx.UI.Web.Controls.GroupArea gaOptionalServices;
		protected Welririx.UI.Web.Controls.Grid gdOptionalServices;
		protected Welririx.UI.Web.Controls.NavigationBar NavigationBar1;

		private void Page_Load(object sender, System.EventArgs e)
		{
		}

		protected override void OnInit(EventArgs e)
		{
			//
			// CODEGEN: This call is required by the ASP.NET Web Form Designer.
			//
			InitializeComponent();
			// The Load handler is attached before base.OnInit raises Init, so Page_Load is already
			// wired when Load fires.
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
