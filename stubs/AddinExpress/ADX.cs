// Stand-in for Add-in Express (AddinExpress.MSO), a framework that needs Office as its host and can't
// run here. Only the members that ExportAttachments calls, plus plain entry points through which a host
// (examples/OutlookHost, the tests) does Office's part: connect, start-up complete, disconnect, click a
// control, change a combo box, press the shortcut and ask a control's callbacks. Not Add-in Express's code.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Win32;

namespace AddinExpress.MSO
{
    public delegate void ADXEvents_EventHandler(object sender, EventArgs e);
    public delegate void ADXRibbonOnAction_EventHandler(object sender, IRibbonControl control, bool pressed);
    public delegate void ADXRibbonOnActionChange_EventHandler(object sender, IRibbonControl Control, string text);
    public delegate void ADXRibbonPropertyChanging_EventHandler(object sender, ADXRibbonPropertyChangingEventArgs e);
    public delegate void ADXAction_EventHandler(object sender);

    [Flags]
    public enum ADXRibbons { msrOutlookMailRead = 1, msrOutlookMailCompose = 2, msrOutlookExplorer = 4 }
    public enum ADXRibbonXControlSize { Regular, Large }
    public enum ADXOfficeHostApp { ohaOutlook }
    public enum ADXRibbonControlPropertyType { Visible, Enabled }

    public interface IRibbonControl
    {
        string Id { get; }
        object Context { get; }
    }

    public class ADXRibbonPropertyChangingEventArgs : EventArgs
    {
        public ADXRibbonControlPropertyType PropertyType { get; set; }
        public object Value { get; set; }
        public object Context { get; set; }
    }

    internal static class ADXHost
    {
        // Add-in Express reports an exception that a handler throws instead of letting it reach Office.
        public static void Run(string what, Action action)
        {
            try { action(); }
            catch (Exception ex) { Console.Error.WriteLine("Add-in Express: " + what + ": " + ex); }
        }
    }

    public class ADXAddinModule : Component
    {
        private static ADXAddinModule currentInstance;

        public ADXAddinModule()
        {
            currentInstance = this;
        }

        public static ADXAddinModule CurrentInstance { get { return currentInstance; } }
        public object HostApplication { get; private set; }
        public bool HandleShortcuts { get; set; }
        public bool RegisterForAllUsers { get; set; }
        public ADXOfficeHostApp SupportedApps { get; set; }
        public string AddinName { get; set; }
        public string Description { get; set; }

        public event ADXEvents_EventHandler AddinInitialize;
        public event ADXEvents_EventHandler AddinStartupComplete;
        public event ADXEvents_EventHandler AddinFinalize;

        public virtual IContainer GetContainer() { return null; }
        /// <summary>
        /// Does nothing in this stub. In Add-in Express it removes the command-bar controls the
        /// add-in created.
        /// </summary>
        public virtual void UninstallControls() { }

        // Host entry points.
        public void Connect(object hostApplication)
        {
            HostApplication = hostApplication;
            ADXHost.Run("AddinInitialize", () => { if (AddinInitialize != null) AddinInitialize(this, EventArgs.Empty); });
        }

        public void StartupComplete()
        {
            ADXHost.Run("AddinStartupComplete", () => { if (AddinStartupComplete != null) AddinStartupComplete(this, EventArgs.Empty); });
        }

        public void Disconnect()
        {
            ADXHost.Run("AddinFinalize", () => { if (AddinFinalize != null) AddinFinalize(this, EventArgs.Empty); });
            HostApplication = null;
        }

        public static void ADXRegister(Type t)
        {
            ADXAddinModule module = (ADXAddinModule)Activator.CreateInstance(t);
            RegistryKey hive = module.RegisterForAllUsers ? Registry.LocalMachine : Registry.CurrentUser;
            using (RegistryKey key = hive.CreateSubKey(AddinKey(t)))
            {
                key.SetValue("LoadBehavior", 3, RegistryValueKind.DWord);
                key.SetValue("FriendlyName", module.AddinName ?? t.FullName);
                key.SetValue("Description", module.Description ?? "");
            }
        }

        public static void ADXUnregister(Type t)
        {
            foreach (RegistryKey hive in new[] { Registry.CurrentUser, Registry.LocalMachine })
                hive.DeleteSubKeyTree(AddinKey(t), false);
        }

        private static string AddinKey(Type t)
        {
            ProgIdAttribute progId = (ProgIdAttribute)Attribute.GetCustomAttribute(t, typeof(ProgIdAttribute));
            return @"Software\Microsoft\Office\Outlook\Addins\" + (progId != null ? progId.Value : t.FullName);
        }
    }

    public class ADXRibbonControlCollection : List<Component> { }

    public abstract class ADXRibbonComponent : Component, IRibbonControl
    {
        private readonly ADXRibbonControlCollection controls = new ADXRibbonControlCollection();

        protected ADXRibbonComponent(IContainer container)
        {
            if (container != null) container.Add(this);
            Visible = true;
            Enabled = true;
        }

        public string Id { get; set; }
        public string IdMso { get; set; }
        public string Caption { get; set; }
        public ADXRibbons Ribbons { get; set; }
        public bool Visible { get; set; }
        public bool Enabled { get; set; }
        public Color ImageTransparentColor { get; set; }
        public ADXRibbonControlCollection Controls { get { return controls; } }
        public object Context { get; private set; }

        public event ADXRibbonPropertyChanging_EventHandler PropertyChanging;

        // Host entry point: Office asks a control's Visible or Enabled through this callback.
        public bool AskProperty(ADXRibbonControlPropertyType type, object context)
        {
            ADXRibbonPropertyChangingEventArgs e = new ADXRibbonPropertyChangingEventArgs();
            e.PropertyType = type;
            e.Value = type == ADXRibbonControlPropertyType.Visible ? Visible : Enabled;
            e.Context = context;
            Context = context;
            ADXHost.Run(Id + " PropertyChanging", () => { if (PropertyChanging != null) PropertyChanging(this, e); });
            return e.Value is bool && (bool)e.Value;
        }
    }

    public class ADXRibbonTab : ADXRibbonComponent
    {
        public ADXRibbonTab(IContainer container) : base(container) { }
        public new string Context { get; set; }
    }

    public class ADXRibbonGroup : ADXRibbonComponent
    {
        public ADXRibbonGroup(IContainer container) : base(container) { }
    }

    public class ADXRibbonSeparator : ADXRibbonComponent
    {
        public ADXRibbonSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonMenuSeparator : ADXRibbonComponent
    {
        public ADXRibbonMenuSeparator(IContainer container) : base(container) { }
    }

    public class ADXRibbonMenu : ADXRibbonComponent
    {
        public ADXRibbonMenu(IContainer container) : base(container) { }
    }

    public class ADXRibbonContextMenu : ADXRibbonComponent
    {
        private readonly StringCollection contextMenuNames = new StringCollection();
        public ADXRibbonContextMenu(IContainer container) : base(container) { }
        public StringCollection ContextMenuNames { get { return contextMenuNames; } }
    }

    public class ADXRibbonButton : ADXRibbonComponent
    {
        public ADXRibbonButton(IContainer container) : base(container) { }
        public int Image { get; set; }
        public ImageList ImageList { get; set; }
        public ADXRibbonXControlSize Size { get; set; }
        public bool Pressed { get; set; }

        public event ADXRibbonOnAction_EventHandler OnClick;

        // Host entry point: the user clicks the control.
        public virtual void Click()
        {
            ADXHost.Run(Id + " OnClick", () => { if (OnClick != null) OnClick(this, this, Pressed); });
        }
    }

    public class ADXRibbonSplitButton : ADXRibbonButton
    {
        public ADXRibbonSplitButton(IContainer container) : base(container) { }
    }

    public class ADXRibbonCheckBox : ADXRibbonButton
    {
        public ADXRibbonCheckBox(IContainer container) : base(container) { }

        public override void Click()
        {
            Pressed = !Pressed;
            base.Click();
        }
    }

    public class ADXRibbonItem
    {
        public string Caption { get; set; }
        public string Id { get; set; }
        public Color ImageTransparentColor { get; set; }
    }

    public class ADXRibbonComboBox : ADXRibbonComponent
    {
        private readonly List<ADXRibbonItem> items = new List<ADXRibbonItem>();
        public ADXRibbonComboBox(IContainer container) : base(container) { }
        public string Text { get; set; }
        public List<ADXRibbonItem> Items { get { return items; } }

        public event ADXRibbonOnActionChange_EventHandler OnChange;

        // Host entry point: the user picks or types a text in the combo box.
        public void ChangeText(string text)
        {
            Text = text;
            ADXHost.Run(Id + " OnChange", () => { if (OnChange != null) OnChange(this, this, text); });
        }
    }

    public class ADXKeyboardShortcut : Component
    {
        public ADXKeyboardShortcut(IContainer container)
        {
            if (container != null) container.Add(this);
        }

        public string ShortcutText { get; set; }

        public event ADXAction_EventHandler Action;

        // Host entry point: the user presses the shortcut.
        public void Press()
        {
            ADXHost.Run("ShortcutText " + ShortcutText, () => { if (Action != null) Action(this); });
        }
    }
}
