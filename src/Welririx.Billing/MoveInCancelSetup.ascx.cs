/*
 * Holds protected references to the controls of a user control. These are an options group with
 * three edit boxes, a sections group with a grid and four columns, and a group holding an
 * HTMLComments control. Page_Load is empty, so the class itself never reads or writes these
 * controls.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using Welririx.UI.Web.UtilityFunctions;
using Welririx.UI.Web.Events;
using Welririx.UI.Web.Controls;
using Welririx.Core.Business;
using Welririx.Core;

namespace Welririx.Billing
{
    public class MoveInCancelSetup : System.Web.UI.UserControl
    {
        protected GroupArea gaCancelMoveInOptions;
        protected EditBox ebCancelMaximumDays;
        protected EditBox ebCancelLogType;
        protected EditBox ebCancelReadingRequest;
        protected GroupArea gaCancelMoveInSections;
        protected Grid gdDisplayCancelSequence;
        protected GridColumn gcCancelSectionOrder;
        protected GridColumn gcCancelSectionID;
        protected GridColumn gcCancelConfigure;
        protected GridColumn gcCancelSectionDetails;
        protected GroupArea gaCancelConfirmationMessage;
        protected HTMLComments htmlCancelConfirmationMessage;

        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
