// Stand-in for the Welririx web host: it plays the browser's and the web server's part in a console.
// It reads a view's markup, creates its code-behind class and controls, opens applets and their popups,
// posts and shows bound values, raises handlers from typed commands and prints the screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using Welririx.Core;
using Welririx.UI.Web.Controls;
using Welririx.UI.Web.Events;

namespace Welririx.UI.Web
{
    /// <summary>
    /// A view read from markup: its code-behind object and its controls.
    /// </summary>
    public class View
    {
        public object CodeBehind;
        public readonly List<WxControl> Roots = new List<WxControl>();

        public IEnumerable<WxControl> All()
        {
            foreach (WxControl root in Roots)
            {
                yield return root;
                foreach (WxControl control in root.Descendants())
                {
                    yield return control;
                }
            }
        }

        public WxControl Find(string p_sID)
        {
            return All().FirstOrDefault(c => c.ID == p_sID);
        }

        public WxControl FindContaining(string p_sPartialID)
        {
            return All().FirstOrDefault(c => c.ID != null && !(c is GridColumn) && c.ID.Contains(p_sPartialID));
        }
    }

    public class Host
    {
        private const string HELP =
            "commands: show | set <control> <value> | set <grid>.<column> <value> | select <grid> <row> | edit <grid> [<row>]\n" +
            "          delete <grid> <row> | move <grid> <from> <to> | click <Handler> [<arg>...] | lookup <grid>.<column> <Handler> | close | quit";

        private readonly List<VisualApplet> m_stack = new List<VisualApplet>();
        private readonly StringBuilder m_said = new StringBuilder();
        public readonly UserContext User = new UserContext();

        #region Opening and closing

        /// <summary>
        /// Opens the applet of that moniker as the top-level page and returns the screen.
        /// </summary>
        public string Start(string p_sMoniker)
        {
            Report(OpenApplet(p_sMoniker, null, null, null));
            return Flush();
        }

        internal Result OpenApplet(string p_sMoniker, VisualApplet p_parent, EventDelegate p_onClose, object[] p_args)
        {
            Type type = ServerApplication.FindType(p_sMoniker);
            if (type == null || !typeof(VisualApplet).IsAssignableFrom(type))
            {
                return new Result(this, 0, ResultSeverity.Error, "Applet " + p_sMoniker + " is not available.");
            }
            VisualApplet applet = (VisualApplet)Activator.CreateInstance(type);
            applet.HostApp = this;
            applet.ParentApplet = p_parent;
            applet.OnClose = p_onClose;
            Result result = applet.RunSetDefaultValues();
            if (result.IsSuccess)
            {
                result += InitView(applet, p_args);
            }
            if (result.IsSuccess && applet.ViewPage != null)
            {
                result += applet.RunInitialLoad();
                Show(applet);
                TabPage firstTab = applet.ViewPage.All().OfType<TabControl>().SelectMany(t => t.Children.OfType<TabPage>()).FirstOrDefault();
                if (firstTab != null)
                {
                    Report(result);
                    result = Result.Success;
                    Raise(applet, firstTab, firstTab.Attribute("OnClick"), new object[0]);
                }
            }
            else
            {
                m_stack.Remove(applet);
            }
            return result;
        }

        private static Result InitView(VisualApplet p_applet, object[] p_args)
        {
            if (p_args == null || p_args.Length == 0 || p_args[0] == null)
            {
                return p_applet.InitView();
            }
            MethodInfo initView = p_applet.GetType().GetMethods().FirstOrDefault(m => m.Name == "InitView" && m.GetParameters().Length == 1
                && m.GetParameters()[0].ParameterType.IsInstanceOfType(p_args[0]));
            if (initView == null)
            {
                return new Result(p_applet, 0, ResultSeverity.Error, p_applet.GetType().Name + " cannot be opened with " + p_args[0] + ".");
            }
            return (Result)initView.Invoke(p_applet, new[] { p_args[0] });
        }

        internal Result ShowView(VisualApplet p_applet, string p_sUrl, string p_sTitle)
        {
            View view;
            Result result = LoadView(p_sUrl, out view);
            if (result.IsSuccess)
            {
                p_applet.ViewPage = view;
                p_applet.Title = p_sTitle;
                if (!m_stack.Contains(p_applet))
                {
                    m_stack.Add(p_applet);
                }
            }
            return result;
        }

        internal Result FillContainer(VisualApplet p_applet, WxControl p_container, string p_sUrl)
        {
            if (p_container == null)
            {
                return new Result(p_applet, 0, ResultSeverity.Error, "No place for " + p_sUrl + ".");
            }
            View view;
            Result result = LoadView(p_sUrl, out view);
            if (result.IsSuccess)
            {
                p_container.Children.Clear();
                p_container.Children.AddRange(view.Roots);
            }
            return result;
        }

        internal Result Close(VisualApplet p_applet, bool p_bRaise, object[] p_args)
        {
            int index = m_stack.IndexOf(p_applet);
            if (index < 0)
            {
                return Result.Success;
            }
            m_stack.RemoveRange(index, m_stack.Count - index);
            p_applet.RunCleanUp();
            if (p_bRaise && p_applet.OnClose != null)
            {
                Report(p_applet.OnClose(p_args));
            }
            return Result.Success;
        }

        #endregion

        #region Views

        private static string ReadView(string p_sName)
        {
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies().Where(a => !a.IsDynamic))
            {
                if (assembly.GetManifestResourceNames().Contains(p_sName))
                {
                    using (StreamReader reader = new StreamReader(assembly.GetManifestResourceStream(p_sName)))
                    {
                        return reader.ReadToEnd();
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Reads the markup named by the url's file name, creates the class it inherits and its
        /// controls, and sets the class's fields whose names match control ids.
        /// </summary>
        private Result LoadView(string p_sUrl, out View p_view)
        {
            p_view = null;
            string name = p_sUrl.Substring(p_sUrl.LastIndexOf('/') + 1);
            string markup = ReadView(name);
            if (markup == null)
            {
                return new Result(this, 0, ResultSeverity.Error, "View " + name + " not found.");
            }
            Match directive = Regex.Match(markup, "<%@[^%]*Inherits=\"([^\"]+)\"[^%]*%>");
            XmlDocument document = new XmlDocument();
            document.LoadXml("<root xmlns:wx=\"urn:welririx\">" + markup.Substring(directive.Index + directive.Length) + "</root>");
            View view = new View();
            foreach (XmlElement element in document.DocumentElement.ChildNodes.OfType<XmlElement>())
            {
                view.Roots.Add(CreateControl(element));
            }
            Type codeBehindType = directive.Success ? ServerApplication.FindType(directive.Groups[1].Value) : null;
            if (codeBehindType != null && !codeBehindType.IsAbstract)
            {
                view.CodeBehind = Activator.CreateInstance(codeBehindType);
                Page page = view.CodeBehind as Page;
                if (page != null)
                {
                    page.HostView = view;
                }
                foreach (WxControl control in view.All().Where(c => c.ID != null))
                {
                    for (Type type = codeBehindType; type != null; type = type.BaseType)
                    {
                        FieldInfo field = type.GetField(control.ID, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
                        if (field != null && field.FieldType.IsInstanceOfType(control))
                        {
                            field.SetValue(view.CodeBehind, control);
                        }
                    }
                }
            }
            p_view = view;
            return Result.Success;
        }

        private static WxControl CreateControl(XmlElement p_element)
        {
            Type type = typeof(WxControl).Assembly.GetType("Welririx.UI.Web.Controls." + p_element.LocalName);
            if (type == null || !typeof(WxControl).IsAssignableFrom(type))
            {
                throw new InvalidOperationException("Unknown control wx:" + p_element.LocalName);
            }
            WxControl control = (WxControl)Activator.CreateInstance(type);
            foreach (XmlAttribute attribute in p_element.Attributes)
            {
                control.Markup[attribute.LocalName] = attribute.Value;
            }
            control.ID = control.Attribute("id");
            if (control is CheckBox)
            {
                control.Value = control.Attribute("Checked");
            }
            foreach (XmlElement child in p_element.ChildNodes.OfType<XmlElement>())
            {
                if (child.LocalName == "DropDownItem")
                {
                    ((DropDownBox)control).Items.Add(new DropDownItem(child.GetAttribute("Text"), child.GetAttribute("Value"), NullDefault.StringDefault));
                }
                else
                {
                    control.Children.Add(CreateControl(child));
                }
            }
            return control;
        }

        #endregion

        #region Bound values

        private static PropertyInfo BoundProperty(VisualApplet p_applet, string p_sBind, out object p_owner)
        {
            string[] path = p_sBind.Split('.');
            p_owner = p_applet.Components.GetByID(path[0]);
            PropertyInfo property = null;
            for (int i = 1; i < path.Length && p_owner != null; i++)
            {
                if (property != null)
                {
                    p_owner = property.GetValue(p_owner, null);
                }
                property = p_owner == null ? null : p_owner.GetType().GetProperty(path[i]);
            }
            return p_owner == null ? null : property;
        }

        private static string Text(WxControl p_control)
        {
            return Converter.CastToString(p_control.Value);
        }

        private static bool TryConvert(object p_value, Type p_type, out object p_converted)
        {
            string text = Converter.CastToString(p_value).Trim();
            p_converted = null;
            if (p_type == typeof(string))
            {
                p_converted = Converter.CastToString(p_value);
            }
            else if (p_type == typeof(bool))
            {
                if (p_value is bool)
                {
                    p_converted = p_value;
                }
                else if (Regex.IsMatch(text, "^(?i:y|yes|n|no|true|false)$"))
                {
                    p_converted = Converter.StringToBoolean(text);
                }
            }
            else if (p_type == typeof(int))
            {
                int number;
                if (text.Length == 0 || int.TryParse(text, out number))
                {
                    p_converted = Converter.CastToInt(text);
                }
            }
            else if (p_type.IsEnum && Enum.GetNames(p_type).Contains(text, StringComparer.OrdinalIgnoreCase))
            {
                p_converted = Enum.Parse(p_type, text, true);
            }
            return p_converted != null;
        }

        /// <summary>
        /// Copies the bound values the user changed into their properties and builds the view context.
        /// </summary>
        private static void Post(VisualApplet p_applet)
        {
            p_applet.Invalid = false;
            Hashtable values = new PostedValues();
            foreach (WxControl control in p_applet.ViewPage.All())
            {
                control.ValidationMessage = null;
                if (control.ID != null && !(control is GridColumn))
                {
                    values[control.ID] = control.Value;
                }
                if (control.Bind == null || Text(control) == control.ShownText)
                {
                    continue;
                }
                object owner;
                PropertyInfo property = BoundProperty(p_applet, control.Bind, out owner);
                object converted;
                if (property != null && TryConvert(control.Value, property.PropertyType, out converted))
                {
                    property.SetValue(owner, converted, null);
                }
                else if (property != null)
                {
                    control.ValidationMessage = "'" + Text(control) + "' is not a valid " + property.PropertyType.Name.ToLowerInvariant() + ".";
                    p_applet.Invalid = true;
                }
            }
            p_applet.Context = new ViewContext { ControlValues = values };
        }

        /// <summary>
        /// Shows the bound properties' values in their controls.
        /// </summary>
        private static void Show(VisualApplet p_applet)
        {
            if (p_applet.ViewPage == null)
            {
                return;
            }
            foreach (WxControl control in p_applet.ViewPage.All().Where(c => c.Bind != null && c.ValidationMessage == null))
            {
                object owner;
                PropertyInfo property = BoundProperty(p_applet, control.Bind, out owner);
                if (property == null)
                {
                    continue;
                }
                object value = property.GetValue(owner, null);
                DropDownBox dropDown = control as DropDownBox;
                DropDownItem item = dropDown == null ? null : dropDown.Items.FirstOrDefault(i =>
                {
                    object converted;
                    return TryConvert(i.ItemValue, property.PropertyType, out converted) && Equals(converted, value);
                });
                control.Value = item != null ? item.ItemValue : value;
                control.ShownText = dropDown == null || item != null ? Text(control) : Converter.CastToString(value);
            }
        }

        #endregion

        #region Events

        private void Raise(VisualApplet p_applet, WxControl p_source, string p_sHandler, object[] p_args)
        {
            Raise(p_applet, p_source == null ? "" : p_source.ID, p_sHandler, p_args);
        }

        /// <summary>
        /// Posts the applet's controls, calls the handler and shows the bound values again.
        /// </summary>
        private void Raise(VisualApplet p_applet, string p_sSourceID, string p_sHandler, object[] p_args)
        {
            Post(p_applet);
            p_applet.Context.SourceID = p_sSourceID;
            MethodInfo method = p_applet.GetType().GetMethods().FirstOrDefault(m => m.Name == p_sHandler && m.ReturnType == typeof(Result));
            try
            {
                if (method == null)
                {
                    throw new MissingMethodException(p_applet.GetType().Name, p_sHandler);
                }
                ParameterInfo[] parameters = method.GetParameters();
                object[] arguments = parameters.Length == 0 ? new object[0] : new object[] { p_args };
                Report((Result)method.Invoke(p_applet, arguments));
            }
            catch (Exception ex)
            {
                Exception inner = ex is TargetInvocationException && ex.InnerException != null ? ex.InnerException : ex;
                Say("Error: " + inner.GetType().Name + ": " + inner.Message);
            }
            foreach (Grid grid in p_applet.ViewPage.All().OfType<Grid>())
            {
                grid.DeletedKeys.Clear();
            }
            foreach (VisualApplet applet in m_stack)
            {
                Show(applet);
            }
        }

        internal void Say(string p_sLine)
        {
            m_said.AppendLine(p_sLine);
        }

        private void Report(Result p_result)
        {
            if (p_result != null && !p_result.IsSuccess)
            {
                Say(p_result.ToString());
            }
        }

        private string Flush()
        {
            string said = m_said.ToString();
            m_said.Clear();
            return Screen() + said;
        }

        #endregion

        #region Commands

        /// <summary>
        /// Reads typed commands until quit or the end of the input, printing the screen after each.
        /// </summary>
        public void Run(TextReader p_input, TextWriter p_output, string p_sMoniker)
        {
            p_output.Write(Start(p_sMoniker));
            p_output.WriteLine(HELP);
            string line;
            while ((line = p_input.ReadLine()) != null && line.Trim() != "quit")
            {
                if (line.Trim().Length > 0)
                {
                    p_output.WriteLine("> " + line.Trim());
                    p_output.Write(Execute(line));
                }
            }
        }

        /// <summary>
        /// Carries out one typed command and returns the screen and what was said.
        /// </summary>
        public string Execute(string p_sLine)
        {
            string[] words = p_sLine.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (m_stack.Count == 0)
                {
                    throw new InvalidOperationException("No screen is open.");
                }
                VisualApplet top = m_stack[m_stack.Count - 1];
                string verb = words.Length > 0 ? words[0] : "";
                string target = words.Length > 1 ? words[1] : "";
                string rest = words.Length > 2 ? words[2] : "";
                switch (verb)
                {
                    case "show":
                        break;
                    case "set":
                        SetValue(top, target, rest);
                        break;
                    case "select":
                        Grid selected = FindGrid(top, target);
                        selected.SelectedIndex = RowIndex(selected, rest);
                        break;
                    case "edit":
                        Grid edited = FindGrid(top, target);
                        edited.StartEdit(rest.Length == 0 ? -1 : RowIndex(edited, rest));
                        break;
                    case "delete":
                        Grid deleted = FindGrid(top, target);
                        deleted.DeletedKeys.Clear();
                        deleted.DeletedKeys.Add(deleted.KeyAt(RowIndex(deleted, rest)));
                        Raise(top, deleted, Handler(deleted, "OnDelete"), new object[0]);
                        break;
                    case "move":
                        Grid moved = FindGrid(top, target);
                        string[] positions = rest.Split(' ');
                        moved.Move(RowIndex(moved, positions[0]), RowIndex(moved, positions.Length > 1 ? positions[1] : ""));
                        Raise(top, moved, "GridRearrangeClosed", new[] { moved.Value });
                        break;
                    case "click":
                        Click(top, target, rest);
                        break;
                    case "lookup":
                        Grid looked = FindGrid(top, target.Split('.')[0]);
                        GridColumn column = looked.Columns.FirstOrDefault(c => target.EndsWith("." + c.ID) && c.Attribute("OnLookup") == rest);
                        if (column == null || looked.Editor == null)
                        {
                            throw new InvalidOperationException(column == null ? "No lookup " + rest + " on " + target + "." : "Start editing a row of " + looked.ID + " first (edit).");
                        }
                        Raise(top, looked.ID + "!" + column.ID, rest, new object[0]);
                        break;
                    case "close":
                        if (m_stack.Count < 2)
                        {
                            throw new InvalidOperationException("No popup is open.");
                        }
                        Close(top, false, null);
                        break;
                    default:
                        Say(HELP);
                        break;
                }
            }
            catch (Exception ex)
            {
                Say("Error: " + ex.Message);
            }
            return Flush();
        }

        private static Grid FindGrid(VisualApplet p_applet, string p_sID)
        {
            Grid grid = p_applet.ViewPage.Find(p_sID) as Grid;
            if (grid == null)
            {
                throw new InvalidOperationException("No grid " + p_sID + " on this screen.");
            }
            return grid;
        }

        private static int RowIndex(Grid p_grid, string p_sRow)
        {
            int row;
            if (!int.TryParse(p_sRow.Trim(), out row) || p_grid.Rows == null || row < 1 || row > p_grid.Rows.Rows.Count)
            {
                throw new InvalidOperationException("No row " + p_sRow + " in " + p_grid.ID + ".");
            }
            return row - 1;
        }

        private static string Handler(WxControl p_control, string p_sEvent)
        {
            string handler = p_control.Attribute(p_sEvent);
            if (handler == null)
            {
                throw new InvalidOperationException(p_control.ID + " has no " + p_sEvent + " handler.");
            }
            return handler;
        }

        private static void SetValue(VisualApplet p_applet, string p_sTarget, string p_sValue)
        {
            WxControl control = p_applet.ViewPage.Find(p_sTarget);
            if (control == null && p_sTarget.Contains("."))
            {
                Grid grid = FindGrid(p_applet, p_sTarget.Substring(0, p_sTarget.IndexOf('.')));
                if (grid.Editor == null)
                {
                    throw new InvalidOperationException("Start editing a row of " + grid.ID + " first (edit).");
                }
                grid.Editor.Cells[p_sTarget.Substring(p_sTarget.IndexOf('.') + 1)].Value = p_sValue;
                return;
            }
            if (control == null || control.Value == null || control is Grid)
            {
                throw new InvalidOperationException("No input " + p_sTarget + " on this screen.");
            }
            if (!control.Enabled)
            {
                throw new InvalidOperationException(p_sTarget + " is disabled.");
            }
            DropDownBox dropDown = control as DropDownBox;
            if (dropDown != null)
            {
                DropDownItem item = dropDown.Items.FirstOrDefault(i => i.ItemValue == p_sValue || i.Text == p_sValue);
                if (item == null)
                {
                    throw new InvalidOperationException(p_sTarget + " offers " + string.Join(", ", dropDown.Items.Select(i => i.ItemValue)) + ".");
                }
                p_sValue = item.ItemValue;
            }
            RadioButton radio = control as RadioButton;
            if (radio != null && Converter.StringToBoolean(p_sValue))
            {
                foreach (RadioButton other in p_applet.ViewPage.All().OfType<RadioButton>().Where(r => r.GroupName == radio.GroupName))
                {
                    other.Checked = false;
                }
            }
            control.Value = p_sValue;
        }

        /// <summary>
        /// Presses the button, tab or link that names the handler. A link's argument is its row number:
        /// the row is selected and its key handed to the handler.
        /// </summary>
        private void Click(VisualApplet p_applet, string p_sHandler, string p_sArgs)
        {
            WxControl source = p_applet.ViewPage.All().FirstOrDefault(c => (c is Button || c is TabPage || c is GridColumn)
                && c.Attribute("OnClick") == p_sHandler || c is Grid && (c.Attribute("OnAdd") == p_sHandler || c.Attribute("OnUpdate") == p_sHandler));
            if (source == null)
            {
                throw new InvalidOperationException("Nothing on this screen raises " + p_sHandler + ".");
            }
            object[] args = p_sArgs.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            TabPage tab = source as TabPage;
            if (tab != null)
            {
                p_applet.ViewPage.All().OfType<TabControl>().First(t => t.Children.Contains(tab)).ActivePage = tab;
            }
            if (source is GridColumn)
            {
                Grid grid = p_applet.ViewPage.All().OfType<Grid>().First(g => g.Children.Contains(source));
                if (args.Length > 0)
                {
                    grid.SelectedIndex = RowIndex(grid, (string)args[0]);
                }
                args = grid.SelectedIndex < 0 ? new object[0] : new[] { grid.KeyAt(grid.SelectedIndex) };
                source = grid;
            }
            Raise(p_applet, source, p_sHandler, args);
        }

        #endregion

        #region Screen

        /// <summary>
        /// The top window as text: its title, each control and its value, grids with numbered rows.
        /// </summary>
        public string Screen()
        {
            StringBuilder text = new StringBuilder();
            if (m_stack.Count > 0)
            {
                VisualApplet top = m_stack[m_stack.Count - 1];
                text.AppendLine("==== " + top.Title + (m_stack.Count > 1 ? " (popup)" : "") + " ====");
                foreach (WxControl control in top.ViewPage.Roots)
                {
                    Print(text, control, "");
                }
            }
            return text.ToString();
        }

        private static string Caption(WxControl p_control)
        {
            return p_control.Caption == null ? "" : " (" + p_control.Caption + ")";
        }

        private static void Print(StringBuilder p_text, WxControl p_control, string p_sIndent)
        {
            string line = null;
            if (p_control is Grid)
            {
                PrintGrid(p_text, (Grid)p_control, p_sIndent);
                return;
            }
            if (p_control is TabControl)
            {
                TabControl tabs = (TabControl)p_control;
                p_text.AppendLine(p_sIndent + "tabs: " + string.Join(" | ", tabs.Children.OfType<TabPage>().Select(t =>
                    (t == tabs.ActivePage ? "*" : "") + t.Caption + " [click " + t.Attribute("OnClick") + "]")));
                if (tabs.ActivePage != null)
                {
                    foreach (WxControl child in tabs.ActivePage.Children)
                    {
                        Print(p_text, child, p_sIndent + "  ");
                    }
                }
                return;
            }
            if (p_control is Button)
            {
                line = "[" + p_control.Caption + "] click " + p_control.Attribute("OnClick");
            }
            else if (p_control is CheckBox)
            {
                bool radio = p_control is RadioButton;
                line = (radio ? "(" : "[") + (((CheckBox)p_control).Checked ? (radio ? "*" : "x") : " ") + (radio ? ")" : "]") + " " + p_control.ID + Caption(p_control);
            }
            else if (p_control is DropDownBox)
            {
                DropDownBox dropDown = (DropDownBox)p_control;
                line = p_control.ID + Caption(p_control) + ": " + dropDown.SelectedValue + "   {" + string.Join(", ", dropDown.Items.Select(i => i.ItemValue == i.Text ? i.Text : i.ItemValue + "=" + i.Text)) + "}";
            }
            else if (p_control is EditBox)
            {
                line = p_control.ID + Caption(p_control) + ": \"" + ((EditBox)p_control).Text + "\"";
            }
            else if (p_control.Caption != null && !(p_control is NavigationBar))
            {
                line = "-- " + p_control.Caption + " --";
            }
            if (line != null)
            {
                p_text.AppendLine(p_sIndent + line + (p_control.Enabled ? "" : " (disabled)")
                    + (p_control.ValidationMessage == null ? "" : "   <-- " + p_control.ValidationMessage));
            }
            foreach (WxControl child in p_control.Children)
            {
                Print(p_text, child, p_sIndent + (line != null && line.StartsWith("--") ? "  " : ""));
            }
        }

        private static void PrintGrid(StringBuilder p_text, Grid p_grid, string p_sIndent)
        {
            List<string> columns = p_grid.Columns.Where(c => c.Shown).Select(c => c.ID).ToList();
            if (columns.Count == 0 && p_grid.Rows != null)
            {
                columns = p_grid.Rows.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToList();
            }
            List<string> actions = new[] { "OnAdd", "OnUpdate", "OnDelete" }.Where(a => p_grid.Attribute(a) != null)
                .Select(a => a.Substring(2).ToLowerInvariant() + ": " + p_grid.Attribute(a)).ToList();
            actions.AddRange(p_grid.Columns.Where(c => c.Attribute("OnClick") != null).Select(c => "link " + c.ID + ": " + c.Attribute("OnClick")));
            actions.AddRange(p_grid.Columns.Where(c => c.Attribute("OnLookup") != null).Select(c => "lookup " + c.ID + ": " + c.Attribute("OnLookup")));
            if (p_grid.Attribute("OrderColumn") != null)
            {
                actions.Add("move");
            }
            p_text.AppendLine(p_sIndent + "grid " + p_grid.ID + Caption(p_grid) + (actions.Count > 0 ? "  {" + string.Join("; ", actions) + "}" : ""));
            p_text.AppendLine(p_sIndent + "     # | " + string.Join(" | ", columns));
            int count = p_grid.Rows == null ? 0 : p_grid.Rows.Rows.Count;
            for (int i = 0; i < count; i++)
            {
                DataRow row = p_grid.Rows.Rows[i];
                p_text.AppendLine(p_sIndent + (i == p_grid.SelectedIndex ? "  > " : "    ") + (i + 1).ToString().PadLeft(2) + " | "
                    + string.Join(" | ", columns.Select(c => row.Table.Columns.Contains(c) ? Converter.CastToString(row[c]) : "")));
            }
            if (p_grid.Editor != null)
            {
                p_text.AppendLine(p_sIndent + "    editing " + (p_grid.EditorIsNew ? "a new row" : "a row") + ": "
                    + string.Join(", ", columns.Select(c => c + "=" + Converter.CastToString(p_grid.Editor.Cells[c].Value))));
            }
        }

        #endregion
    }
}
