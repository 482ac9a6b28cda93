using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
    public class MoveInFinalizeSetup : System.Web.UI.UserControl
    {
        protected GroupArea GroupArea1;
        protected RadioButtonArray RadioButtonArray1;
        protected EditBox ebReadingRequestResolution;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Page_Load is wired by hand in InitializeComponent, which runs before base.OnInit raises
        /// Init, so the handler is attached before Load.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            //
            // CODEGEN: This call is required by the ASP.NET Web Form Designer.
            //
            InitializeComponent();
            // Skipping this call would stop other Init subscribers from running.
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
