/*
 * Declares a page class whose only behaviour is hooking its Load event to an empty handler while
 * the page initializes. Control runs from OnInit to InitializeComponent, which subscribes
 * Page_Load, and then on to the base OnInit. The many protected control fields are never assigned
 * or read anywhere in this class.
 */
using System;
using Welririx.UI.Web.Controls;

namespace Welririx.Billing
{
  public class MoveInSetupContactConfiguration : Page
  {
    /// <summary>
    /// These group areas, check boxes, edit boxes, labels and drop-down boxes are protected, so
    /// derived classes can reach them; this class itself leaves every one of them unassigned.
    /// </summary>
    protected GroupArea gaExistingCustomerPrompt;
    protected GroupArea gaSearchOptions;
    protected GroupArea gaExistingCustomerOptions;
    protected GroupArea gaNewCustomerOptions;
    protected GroupArea gaHelpLinks;
  
    protected CheckBox cbDisplayPrompt;
    protected EditBox ebExistingCustomerPromptQuestion;
    protected Label lblExistingCustomerPromptQuestion;
    protected DropDownBox cboDefaultResponse;
  
    protected Label lblSearchParameters;
    protected CheckBox cbFirstName;
    protected CheckBox cbLastName;
    protected CheckBox cbLast4DigitsOfID;
  
    protected EditBox ebFirstNameTitle;
    protected EditBox ebLastNameTitle;
    protected EditBox ebLast4DigitsTitle;
    protected DropDownBox cboFirstNameOrder;
    protected DropDownBox cboLastNameOrder;
    protected DropDownBox cboLast4DigitsOrder;
  
    protected Label lblSearchPrompt;
    protected EditBox ebSearchOptionPrompt;
  
    protected Label lblSearchesToPerform;
    protected Grid gdSearchesToPerform;
  
    protected CheckBox cbDisplayByServiceAddress;
    protected CheckBox cbDisplayCustomerAlerts;
    protected CheckBox cbDisplayCustomerFields;
  
    protected DropDownBox cboCustomerComments;
    protected DropDownBox cboSeasonalAddress;
    protected DropDownBox cboContactComments;
  
    protected DropDownBox cboNewCustomerComments;
    protected DropDownBox cboNewSeasonalAddress;
    protected DropDownBox cboNewContactComments;
  
    protected Label lblhelpLinks;
    protected Grid gdContactInformation;
    protected Grid gdSeasonalAddress;
    /// <summary>
    /// There are eleven numbered DropDownItem fields, and none of them is referenced by any code in
    /// this class.
    /// </summary>
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem1;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem2;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem3;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem4;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem5;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem6;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem7;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem8;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem9;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem10;
    protected Welririx.UI.Web.Controls.DropDownItem dropDownItem11;
    protected Grid gdCustomerIdentification;
    /// <summary>
    /// The grid columns come in four matching suffixes (SPQ, CID, CI, SA), and each suffix has one
    /// help ID column, one description code column and one display order column.
    /// </summary>
    protected GridColumn gcCustSearchPrimaryKey;
    protected GridColumn gcMoveInHelpIDSPQ;
    protected GridColumn gcMoveInHelpIDCID;
    protected GridColumn gcMoveInHelpIDCI;
    protected GridColumn gcMoveInHelpIDSA;
    protected GridColumn gcDescriptionCodeSPQ;
    protected GridColumn gcDescriptionCodeCID;
    protected GridColumn gcDescriptionCodeCI;
    protected GridColumn gcDescriptionCodeSA;
    protected GridColumn gcDisplayOrderSPQ;
    protected GridColumn gcDisplayOrderCID;
    protected GridColumn gcDisplayOrderCI;
    protected GridColumn gcDisplayOrderSA;
    protected GroupArea Grouparea1;
    protected GroupArea Grouparea2;
    protected GroupArea gaSearchPrompt;
    protected GroupArea gaCustomerIdentification;
    protected GroupArea gaContactInformation;
    protected GroupArea gaSeasonalAddress;
    protected Grid gdSearchPrompt;
    protected GridColumn gcMoveInCustomerSearchKey;
    protected GroupArea gaDummyGroupArea;
    protected NavigationBar NavigationBar1;

    /// <summary>
    /// The body is empty, so handling Load does no work here; code placed in this handler runs on
    /// each Load raised after InitializeComponent has subscribed it.
    /// </summary>
    private void Page_Load(object sender, EventArgs e)
    {
    }

    /// <summary>
    /// The Load subscription is added before control passes to the base OnInit.
    /// </summary>
    protected override void OnInit(EventArgs e)
    {
      InitializeComponent();
      base.OnInit(e);
    }

    /// <summary>
    /// Each call adds another Page_Load subscription, so calling this more than once would make
    /// Load invoke the handler once per subscription.
    /// </summary>
    private void InitializeComponent() {    
      this.Load += new EventHandler(this.Page_Load);
    }
  }
}
