/*
 * Drives a modal address-configuration window for one move-in setup record, held as an
 * IMoveInSetup component in CompList under the name "MoveInSetup". SetDefaultValues creates and
 * registers that component. InitView stores the record key on it and opens the page in a 460 by
 * 130 modal window, and InitialLoad loads the record by that key. The save handler writes the
 * record back only if it changed, then closes the window. Each step after creation fetches the
 * component by name and adds a Critical NULLComponent result when it is missing.
 */
using Welririx.UI.Web;
using Welririx.Core.Business;
using Welririx.Core;

namespace Welririx.Billing
{
    /// <summary>
    /// Allows user to update a Address Configuration
    /// </summary>
    /// 
    public class MoveInSetupAddressConfigurationApplet : Welririx.UI.Web.ChildVisualApplet
    {
        #region ResultCodesApplet structure
        /// <summary>
        /// Codes attached to the Results this applet creates; NULLComponent is the only one
        /// defined.
        /// </summary>
        public struct ResultCodesApplet
        {
            public const long NULLComponent = 0;
        }
        #endregion


        #region Private Member Variables

        private const string m_MOVEINSETUP = "MoveInSetup";
        private const string m_MOVEINSETUPMoniker = "Welririx.Billing.MoveInSetup";
        private const string m_PAGEUrl = "MoveInSetupAddressConfiguration.aspx";   
        private const string m_PAGETitle = "Address Section Configuration";
        private const int m_PAGEWidth = 460;
        private const int m_PAGEHeight = 130;

        #endregion Private Member Variables

        #region Protected Property Overrides

        protected override string PageUrl
        {
            get
            {
                // Resolves the page relative to PagePath, so a PagePath of Billing gives
                // Billing/MoveInSetupAddressConfiguration.aspx.
                return this.PagePath + "/" + m_PAGEUrl;
            }
        }
        #endregion Protected Property Overrides

        #region Public Functions

        public MoveInSetupAddressConfigurationApplet() : base()
        { }

        protected override Result SetDefaultValues()
        {
            Result result = Result.Success;

            // Base defaults run first, and the component is created only if they succeeded.
            result += base.SetDefaultValues();
            if (result.IsSuccess)
            {
                IMoveInSetup moveInSetup = Welririx.Core.ServerApplication.NewComponent(m_MOVEINSETUPMoniker, CurrentUser) as IMoveInSetup;
                // If the component cannot be created as an IMoveInSetup, nothing is registered and
                // this method still returns success; the later lookups then report the Critical
                // failure.
                if (moveInSetup != null)
                {
                    CompList.Add(moveInSetup, m_MOVEINSETUP);
                }
            }
            return result;
        }

        protected override void CleanUpStateSettings()
        {
            base.CleanUpStateSettings();

        }

        public Welririx.Core.Result InitView(int p_iMoveInSetupKey)
        {
            Welririx.Core.Result result = Welririx.Core.Result.Success;

            IMoveInSetup moveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (moveInSetup != null)
            {
                // Only the key is set here; LoadByKey in InitialLoad reads the record using it.
                moveInSetup.MoveInSetupKey = p_iMoveInSetupKey;
            }
            else
            {
                result += new Welririx.Core.Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, Welririx.Core.ServerApplication.Strings.LoadLocalString("MoveInSetupAddressConfigurationApplet_InitViewNullObj"));
            }
            // The window opens only when the component was found and its key set.
            if (result.IsSuccess)
            {
                result += OpenModalWindow(PageUrl, m_PAGEWidth, m_PAGEHeight, m_PAGETitle);
            }
            return result;
        }

        protected override Result InitialLoad()
        {
            Result result = Result.Success;

            result += base.InitialLoad();
            if (result.IsSuccess)
            {
                IMoveInSetup moveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
                if (moveInSetup != null)
                {
                    result += moveInSetup.LoadByKey();
                }
                else
                {
                    result += new Welririx.Core.Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, ServerApplication.Strings.LoadLocalString("InitialLoadNullObj", this));
                }
            }


            return result;
        }
        #endregion Public Functions

        #region Event Handlers

        /// <summary>
        /// Saves the Move In Setup address configuration.
        /// </summary>
        /// <returns></returns>
        public Result OnSaveMoveInSetupAddress()
        {
            Result result = Result.Success;

            IMoveInSetup moveInSetup = CompList.GetByID(m_MOVEINSETUP) as IMoveInSetup;
            if (moveInSetup != null)
            {
                // Unchanged data skips Update and closes the window plainly. The window closes
                // with true and "Updated" only after a successful Update.
                if (moveInSetup.IsDirty())
                {
                    result += moveInSetup.Update();
                    if (result.IsSuccess)
                    {
                        result += CloseModalView(true, "Updated");
                    }
                }
                else
                {
                    result += CloseModalView();
                }
            }
            else
            {
                result += new Welririx.Core.Result(this, ResultCodesApplet.NULLComponent, ResultSeverity.Critical, Welririx.Core.ServerApplication.Strings.LoadLocalString("OnSaveMoveInSetupAddressNullComponent", this));
            }

            return result;
        }
        #endregion Event Handlers


    }
}
