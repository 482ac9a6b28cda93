using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;


namespace Welririx.Billing
{
    /// <summary>
    /// Displays the Address Configuration for a Move In Setup
    /// </summary>
    public class MoveInSetupAddressConfiguration : Welririx.UI.Web.Controls.Page
    {
        protected Welririx.UI.Web.Controls.CheckBox cbAddressSection;
        protected Welririx.UI.Web.Controls.CheckBox cbAlerts;
        protected GroupArea gaMoveInAddress;
        protected NavigationBar NavigationBar1;

        private void Page_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Runs InitializeComponent before base.OnInit, so Page_Load is attached to the Load event
        /// before the page lifecycle can raise it.
        /// </summary>
        override protected void OnInit(EventArgs e)
        {
            InitializeComponent();
            base.OnInit(e);
        }
        		
        /// <summary>
        ///		Required method for Designer support - do not modify
        ///		the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {    
            this.Load += new System.EventHandler(this.Page_Load);
        }
    }
}
