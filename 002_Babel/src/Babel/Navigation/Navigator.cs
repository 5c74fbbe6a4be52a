using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Xml;
using Vallalor.Babel.Action;
using Vallalor.Babel.Configuration;
using Vallalor.Babel.Controls;
using Vallalor.Babel.Exceptions;
using Vallalor.Babel.Navigation.History;
using Vallalor.Utils.Logger;

namespace Vallalor.Babel.Navigation
{
    /// <summary>
    /// Leads the user from view to view: a view name of the navigation file resolves to its view
    /// and its action (one instance of each per name); the view is shown in the BabelForm, the
    /// action performs on it, and the history allows to step back
    /// </summary>
    public static class Navigator
    {
        #region Delegates

        public delegate void EnterActionHandler();
        public delegate void EscapeActionHandler();
        private delegate void CallHandler(string viewName);

        #endregion

        #region Handlers

        /// <summary>
        /// Called by the BabelForm on Enter; set by the action of the current view
        /// </summary>
        public static EnterActionHandler EnterHandler;

        /// <summary>
        /// Called by the BabelForm on Escape; set by the action of the current view
        /// </summary>
        public static EscapeActionHandler EscapeHandler;

        #endregion

        #region Private members

        private static readonly ILogger log = LogManager.GetLogger();
        private static BabelForm form;
        private static IBabelInfoForm infoForm;
        private static bool sessionBroken;
        private static string startView;
        private static BabelView current;
        private static Dictionary<string, ViewDefinition> definitions = new Dictionary<string, ViewDefinition>();
        private static Dictionary<string, List<Backnode>> backnodes = new Dictionary<string, List<Backnode>>();
        private static Dictionary<string, BabelView> views = new Dictionary<string, BabelView>();
        private static Dictionary<string, IAction> actions = new Dictionary<string, IAction>();
        private static List<HistoryEntry> history = new List<HistoryEntry>();

        #endregion

        #region Properties

        /// <summary>
        /// The main frame the views are shown in
        /// </summary>
        public static BabelForm Form
        {
            get { return form; }
        }

        /// <summary>
        /// The form the BabelForm shows as info
        /// </summary>
        public static IBabelInfoForm InfoForm
        {
            get { return infoForm; }
            set
            {
                infoForm = value;
                if (infoForm != null)
                {
                    infoForm.Init(form);
                }
            }
        }

        /// <summary>
        /// Text of the action bar of the BabelForm
        /// </summary>
        public static string ActionText
        {
            set { form.ActionText = value; }
        }

        /// <summary>
        /// Title of the BabelForm
        /// </summary>
        public static string FormTitle
        {
            set { form.Title = value; }
        }

        /// <summary>
        /// Culture of the active language
        /// </summary>
        public static CultureInfo CultureInfo
        {
            get { return Languages.Instance.ActualCultureInfo; }
        }

        /// <summary>
        /// If set, the next call goes to the start view instead
        /// </summary>
        public static bool SessionBroken
        {
            get { return sessionBroken; }
            set { sessionBroken = value; }
        }

        /// <summary>
        /// The view shown before the current one, null if there is none
        /// </summary>
        public static BabelView Previous
        {
            get { return history.Count < 2 ? null : views[history[history.Count - 2].Target]; }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Load the navigation file and show the views in the given form from now on
        /// </summary>
        /// <param name="babelForm">the main frame</param>
        /// <param name="navigationFile">path of the navigation file</param>
        /// <exception cref="MalformedNavigationFile">the file is not a valid navigation file</exception>
        public static void Init(BabelForm babelForm, string navigationFile)
        {
            definitions.Clear();
            backnodes.Clear();
            views.Clear();
            actions.Clear();
            history.Clear();
            current = null;
            sessionBroken = false;
            Load(navigationFile);
            form = babelForm;
        }

        /// <summary>
        /// Show the view with the given name and perform its action
        /// </summary>
        /// <param name="viewName">name of the view in the navigation file</param>
        public static void Call(string viewName)
        {
            if (form.InvokeRequired)
            {
                form.Invoke(new CallHandler(Call), new object[] { viewName });
                return;
            }

            if (sessionBroken)
            {
                log.InfoFormat("Navigator: session broken, {0} instead of {1}", startView, viewName);
                sessionBroken = false;
                viewName = startView;
            }

            if (viewName.Equals(startView))
            {
                history.Clear();
            }
            else if (history.Count > 0)
            {
                ViewDefinition from = GetDefinition(history[history.Count - 1].Target);
                if (from.Mappings.Count > 0 && !from.IsValidTarget(viewName))
                {
                    log.WarnFormat("Navigator: {0} is no target of {1}", viewName, from.Name);
                }
            }

            Show(viewName, true);
        }

        /// <summary>
        /// Go back to the previous view, or to the last of the backnodes of the current view
        /// </summary>
        public static void HistoryStepBack()
        {
            if (history.Count < 2)
            {
                return;
            }

            HistoryEntry left = history[history.Count - 1];
            history.RemoveAt(history.Count - 1);
            if (left.Backnodes.Count > 0)
            {
                while (history.Count > 1 && !IsBacknode(left, history[history.Count - 1].Target))
                {
                    history.RemoveAt(history.Count - 1);
                }
            }

            Show(history[history.Count - 1].Target, false);
        }

        /// <summary>
        /// Mark the current view as the one to return to
        /// </summary>
        public static void SetMark()
        {
            history[history.Count - 1].IsReturnMark = true;
        }

        /// <summary>
        /// Is a view of the history marked to return to?
        /// </summary>
        public static bool HasReturnMark()
        {
            foreach (HistoryEntry entry in history)
            {
                if (entry.IsReturnMark)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Go back to the last marked view and clear its mark
        /// </summary>
        public static void BackToLastMark()
        {
            while (history.Count > 1 && !history[history.Count - 1].IsReturnMark)
            {
                history.RemoveAt(history.Count - 1);
            }

            history[history.Count - 1].IsReturnMark = false;
            Show(history[history.Count - 1].Target, false);
        }

        public static void CollectGarbage()
        {
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Show the view of the given name (created once and added to the form) and perform its action
        /// </summary>
        /// <param name="viewName">name of the view</param>
        /// <param name="newEntry">add the view to the history</param>
        private static void Show(string viewName, bool newEntry)
        {
            ViewDefinition definition = GetDefinition(viewName);
            BabelView view;
            if (!views.TryGetValue(viewName, out view))
            {
                view = (BabelView)Activator.CreateInstance(FindClass(definition.ClassName));
                form.AddView(view);
                views.Add(viewName, view);
            }

            IAction action;
            if (!actions.TryGetValue(viewName, out action))
            {
                action = (IAction)Activator.CreateInstance(FindClass(definition.Action));
                actions.Add(viewName, action);
            }

            if (newEntry)
            {
                history.Add(new HistoryEntry(viewName, backnodes[viewName]));
            }

            if (current != null && current != view)
            {
                current.Hide();
            }

            current = view;
            EnterHandler = null;
            EscapeHandler = null;
            log.DebugFormat("Navigator: {0}", viewName);
            action.Perform(view);
        }

        private static bool IsBacknode(HistoryEntry entry, string viewName)
        {
            foreach (Backnode backnode in entry.Backnodes)
            {
                if (backnode.Name.Equals(viewName))
                {
                    return true;
                }
            }

            return false;
        }

        private static ViewDefinition GetDefinition(string viewName)
        {
            ViewDefinition definition;
            if (!definitions.TryGetValue(viewName, out definition))
            {
                log.ErrorFormat("Navigator: no view {0} in the navigation file", viewName);
                throw new MalformedNavigationFile();
            }

            return definition;
        }

        /// <summary>
        /// Find a class of the navigation file: in the program's assembly, else in any loaded one
        /// </summary>
        private static Type FindClass(string className)
        {
            Assembly program = Assembly.GetEntryAssembly();
            Type type = program == null ? null : program.GetType(className);
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                if (type != null)
                {
                    break;
                }

                type = assembly.GetType(className);
            }

            if (type == null)
            {
                log.ErrorFormat("Navigator: class {0} of the navigation file not found", className);
                throw new MalformedNavigationFile();
            }

            return type;
        }

        #endregion

        #region Navigation file

        /// <summary>
        /// Read the navigation file: babel/navigation with the start view and one view per name
        /// (name, class, action), each with optional backnodes and mappings
        /// </summary>
        private static void Load(string navigationFile)
        {
            XmlDocument document = new XmlDocument();
            try
            {
                document.Load(navigationFile);
            }
            catch (XmlException e)
            {
                log.Error("Navigator: navigation file " + navigationFile, e);
                throw new MalformedNavigationFile();
            }

            XmlNode navigation = document.SelectSingleNode("/babel/navigation");
            if (navigation == null)
            {
                log.ErrorFormat("Navigator: no babel/navigation in {0}", navigationFile);
                throw new MalformedNavigationFile();
            }

            startView = GetAttribute(navigation, "start", true);
            foreach (XmlNode node in navigation.SelectNodes("view"))
            {
                ViewDefinition definition = new ViewDefinition(GetAttribute(node, "name", true),
                    GetAttribute(node, "class", true), GetAttribute(node, "action", true));
                List<Backnode> list = new List<Backnode>();
                foreach (XmlNode backnode in node.SelectNodes("backnode"))
                {
                    list.Add(new Backnode(GetAttribute(backnode, "name", true)));
                }

                foreach (XmlNode mapping in node.SelectNodes("mapping"))
                {
                    definition.Mappings.Add(ReadMapping(mapping));
                }

                if (definitions.ContainsKey(definition.Name))
                {
                    log.ErrorFormat("Navigator: view {0} twice in the navigation file", definition.Name);
                    throw new MalformedNavigationFile();
                }

                definitions.Add(definition.Name, definition);
                backnodes.Add(definition.Name, list);
            }

            // the start view and the backnodes must be views of the file
            GetDefinition(startView);
            foreach (List<Backnode> list in backnodes.Values)
            {
                foreach (Backnode backnode in list)
                {
                    GetDefinition(backnode.Name);
                }
            }
        }

        private static Mapping ReadMapping(XmlNode node)
        {
            Mapping mapping = new Mapping();
            foreach (XmlNode reader in node.SelectNodes("reader"))
            {
                mapping.Readers.Add(new Element(GetAttribute(reader, "name", true), GetAttribute(reader, "class", true)));
            }

            foreach (XmlNode targetNode in node.SelectNodes("target"))
            {
                Target target = new Target(GetAttribute(targetNode, "name", true),
                    GetAttribute(targetNode, "class", false), GetAttribute(targetNode, "key", false));
                foreach (XmlNode write in targetNode.SelectNodes("write"))
                {
                    target.AddWrite(new Element(GetAttribute(write, "name", true), GetAttribute(write, "class", true)));
                }

                mapping.Targets.Add(target);
            }

            return mapping;
        }

        private static string GetAttribute(XmlNode node, string name, bool required)
        {
            XmlAttribute attribute = node.Attributes[name];
            if (required && (attribute == null || attribute.Value.Length == 0))
            {
                log.ErrorFormat("Navigator: <{0}> without {1} in the navigation file", node.Name, name);
                throw new MalformedNavigationFile();
            }

            return attribute == null ? null : attribute.Value;
        }

        #endregion
    }
}
