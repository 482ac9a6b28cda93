/*
 * Holds protected references to the controls of a user control. These are an options group with
 * two edit boxes, a sections group with a grid and four columns, and a group holding an
 * HTMLComments control. Page_Load is empty, so the class itself never reads or writes these
 * controls; they serve only as typed handles.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.UtilityFunctions;
using Welririx.UI.Web.Events;
using Welririx.Core.Business;
using Welririx.Core;

namespace Welririx.Billing
{
    public class MoveInModifySetup : System.Web.UI.UserControl
    {
        protected GroupArea gaModifyMoveInOptions;
        protected EditBox ebModifyMaximumDays;
        protected EditBox ebModifyLogType;
        protected GroupArea gaModifyMoveInSections;
        protected Grid gdDisplayModifySequence;
        protected GridColumn gcModifySectionOrder;
        protected GridColumn gcModifySectionID;
        protected GridColumn gcModifyConfigure;
        protected GridColumn gcModifySectionDetails;
        protected GroupArea gaModifyConfirmationMessage;
        protected HTMLComments htmlModifyConfirmationMessage;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
