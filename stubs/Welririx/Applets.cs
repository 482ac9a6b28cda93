// Stand-in for the Welririx applet framework (Welririx.UI.Web, Welririx.UI.Web.Events): visual
// applets and child (popup) applets, their component list, view context, state and commands.
// The console host (Host.cs) plays the browser's and the web server's part.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Welririx.Core;
using Welririx.Core.Business;
using Welririx.UI.Web.Controls;

namespace Welririx.UI.Web.Events
{
    public delegate Result EventDelegate(params object[] args);
}

namespace Welririx.UI.Web
{
    using Welririx.UI.Web.Events;

    public enum PageValidationMode
    {
        Page,
        ActiveTab
    }

    public abstract class Command
    {
        internal abstract Result Execute(View p_view);
    }

    public class CmdShowMessageBox : Command
    {
        public enum MessageBoxType
        {
            EMessageBoxTypeOkOnly,
            Warning
        }

        internal override Result Execute(View p_view)
        {
            return Result.Success;
        }
    }

    public class CmdSetValidationMsg : Command
    {
        private readonly string m_sControlID;
        private readonly string m_sMessage;

        public CmdSetValidationMsg(string p_sControlID, string p_sMessage)
        {
            m_sControlID = p_sControlID;
            m_sMessage = p_sMessage;
        }

        internal override Result Execute(View p_view)
        {
            WxControl control = p_view == null ? null : p_view.Find(m_sControlID);
            if (control == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "Control " + m_sControlID + " not found.");
            }
            control.ValidationMessage = m_sMessage;
            return Result.Success;
        }
    }

    public class ComponentList
    {
        private readonly Dictionary<string, IComponent> m_components = new Dictionary<string, IComponent>();

        public void Add(IComponent p_component, string p_sID)
        {
            m_components[p_sID] = p_component;
        }

        public IComponent GetByID(string p_sID)
        {
            IComponent component;
            return m_components.TryGetValue(p_sID, out component) ? component : null;
        }
    }

    public class ViewContext
    {
        public string SourceID { get; internal set; }
        public Hashtable ControlValues { get; internal set; }

        public ViewContext()
        {
            SourceID = "";
            ControlValues = new PostedValues();
        }
    }

    /// <summary>
    /// The posted control values: a control that posted nothing reads as an empty string.
    /// </summary>
    internal class PostedValues : Hashtable
    {
        public override object this[object p_key]
        {
            get { return base[p_key] ?? NullDefault.StringDefault; }
            set { base[p_key] = value; }
        }
    }

    /// <summary>
    /// An applet with a view. The host opens it (SetDefaultValues, InitView, InitialLoad), raises its
    /// handlers, and closes it back into the parent that called it.
    /// </summary>
    public abstract class VisualApplet
    {
        internal Host HostApp;
        internal View ViewPage;
        internal string Title = "";
        internal VisualApplet ParentApplet;
        internal EventDelegate OnClose;
        internal bool Invalid;
        private readonly ComponentList m_compList = new ComponentList();
        private readonly Dictionary<string, object> m_state = new Dictionary<string, object>();
        private ViewContext m_context = new ViewContext();

        protected virtual string PageUrl
        {
            get { return ""; }
        }

        /// <summary>
        /// Where the host finds the views: by their file name, in the loaded assemblies.
        /// </summary>
        protected string PagePath
        {
            get { return "~/Views"; }
        }

        protected UserContext CurrentUser
        {
            get { return HostApp.User; }
        }

        protected ComponentList CompList
        {
            get { return m_compList; }
        }

        internal ComponentList Components
        {
            get { return m_compList; }
        }

        protected ViewContext VContext
        {
            get { return m_context; }
        }

        internal ViewContext Context
        {
            get { return m_context; }
            set { m_context = value; }
        }

        protected Page Page
        {
            get { return ViewPage == null ? null : ViewPage.CodeBehind as Page; }
        }

        protected bool IsClean { get; set; }

        protected PageValidationMode PageValidationMode { get; set; }

        protected virtual Result SetDefaultValues()
        {
            return Result.Success;
        }

        protected virtual void CleanUpStateSettings()
        {
        }

        public virtual Result InitView()
        {
            return Result.Success;
        }

        protected virtual Result InitialLoad()
        {
            return Result.Success;
        }

        public virtual Result GridRearrangeClosed(params object[] args)
        {
            return Result.Success;
        }

        internal Result RunSetDefaultValues()
        {
            return SetDefaultValues();
        }

        internal Result RunInitialLoad()
        {
            return InitialLoad();
        }

        internal void RunCleanUp()
        {
            CleanUpStateSettings();
        }

        protected object NewComponent(string p_sMoniker)
        {
            return ServerApplication.NewComponent(p_sMoniker, CurrentUser);
        }

        protected object NewComponent(string p_sMoniker, UserContext p_user)
        {
            return ServerApplication.NewComponent(p_sMoniker, p_user);
        }

        #region Controls

        protected object FindControl(string p_sID)
        {
            return ViewPage == null ? null : ViewPage.Find(p_sID);
        }

        protected object GetControlValue(string p_sID)
        {
            WxControl control = ViewPage == null ? null : ViewPage.Find(p_sID);
            return control == null ? null : control.Value;
        }

        protected object GetControlValueContaining(string p_sPartialID)
        {
            WxControl control = ViewPage == null ? null : ViewPage.FindContaining(p_sPartialID);
            return control == null ? null : control.Value;
        }

        protected Result SetControlValue(string p_sID, string p_sValue)
        {
            WxControl control = ViewPage == null ? null : ViewPage.Find(p_sID);
            if (control == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "Control " + p_sID + " not found.");
            }
            control.Value = p_sValue;
            return Result.Success;
        }

        /// <summary>
        /// Sets a control's value; "grid!column" sets that cell of the grid's row being edited.
        /// </summary>
        protected Result SetControlValueContaining(string p_sPartialID, object p_value)
        {
            string[] parts = (p_sPartialID ?? "").Split('!');
            WxControl control = ViewPage == null ? null : ViewPage.FindContaining(parts[0]);
            if (control == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "Control " + p_sPartialID + " not found.");
            }
            if (parts.Length > 1 && control is Grid)
            {
                GridState state = (GridState)control.Value;
                return state.SetCellValue("_EDITOR_RECORD_", state.Columns[parts[1]], p_value);
            }
            control.Value = p_value;
            return Result.Success;
        }

        protected string GetDecoratedName(string p_sID)
        {
            return p_sID;
        }

        protected bool ValidatePageControls()
        {
            return !Invalid;
        }

        protected Result SetValidationMessage(string p_sDecoratedControlName, string p_sMessage)
        {
            return new CmdSetValidationMsg(p_sDecoratedControlName, p_sMessage).Execute(ViewPage);
        }

        #endregion

        #region State

        protected void SaveStateValue(string p_sKey, object p_value)
        {
            m_state[p_sKey] = p_value;
        }

        protected object GetStateValue(string p_sKey)
        {
            object value;
            return m_state.TryGetValue(p_sKey, out value) ? value : null;
        }

        protected void ClearStateValue(string p_sKey)
        {
            m_state.Remove(p_sKey);
        }

        #endregion

        #region Views and windows

        protected Result SetViewPage(string p_sUrl)
        {
            return HostApp.ShowView(this, p_sUrl, Title);
        }

        protected Result SetViewTabTitle(string p_sTitle)
        {
            Title = p_sTitle;
            return Result.Success;
        }

        protected Result OpenModalWindow(string p_sUrl, int p_iWidth, int p_iHeight, string p_sTitle)
        {
            return HostApp.ShowView(this, p_sUrl, p_sTitle);
        }

        protected Result FillTab(string p_sTabControlID, string p_sTabPageID, string p_sUrl)
        {
            Result result = SetCurrentTab(p_sTabControlID, p_sTabPageID);
            if (result.IsSuccess)
            {
                result += HostApp.FillContainer(this, ViewPage.Find(p_sTabPageID), p_sUrl);
            }
            return result;
        }

        protected Result SwapView(string p_sContainerID, string p_sUrl)
        {
            return HostApp.FillContainer(this, ViewPage == null ? null : ViewPage.Find(p_sContainerID), p_sUrl);
        }

        protected Result SetCurrentTab(string p_sTabControlID, string p_sTabPageID)
        {
            TabControl tab = ViewPage == null ? null : ViewPage.Find(p_sTabControlID) as TabControl;
            TabPage page = tab == null ? null : tab.Children.OfType<TabPage>().FirstOrDefault(p => p.ID == p_sTabPageID);
            if (page == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "Tab " + p_sTabControlID + "/" + p_sTabPageID + " not found.");
            }
            tab.ActivePage = page;
            return Result.Success;
        }

        protected Result OpenMessageBox(string p_sMessage)
        {
            HostApp.Say("Message: " + p_sMessage);
            return Result.Success;
        }

        protected Result OpenMessageBox(string p_sMessage, CmdShowMessageBox.MessageBoxType p_type)
        {
            return OpenMessageBox(p_sMessage);
        }

        protected Result CallChildApplet(string p_sMoniker, EventDelegate p_onClose, params object[] p_args)
        {
            return HostApp.OpenApplet(p_sMoniker, this, p_onClose, p_args);
        }

        protected Result CloseModalView()
        {
            return HostApp.Close(this, true, new object[0]);
        }

        /// <summary>
        /// Closes the popup; when p_bRaise is set, the parent's delegate gets p_args.
        /// </summary>
        protected Result CloseModalView(bool p_bRaise, params object[] p_args)
        {
            return HostApp.Close(this, p_bRaise, p_args ?? new object[] { null });
        }

        protected Result CloseWindow()
        {
            return CloseModalView();
        }

        #endregion
    }

    public abstract class ChildVisualApplet : VisualApplet
    {
        protected ChildVisualApplet()
            : base()
        {
        }
    }
}
