using System;
using System.ComponentModel;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

using Welririx.Common;
using Welririx.Common.Utilities;
using Welririx.Core;
using Welririx.Common.Exceptions;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
	/// <summary>
	/// Page that configures Provided Services for Move-In.
	/// </summary>
	public class MoveInSetupProvidedServicesConfiguration : Welririx.UI.Web.Controls.Page
	{
		protected Welririx.UI.Web.Controls.Grid gdProvidedServices;
		protected Welririx.UI.Web.Controls.GroupArea gaProvidedServices;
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
