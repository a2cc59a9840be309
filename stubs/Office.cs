// Stand-in for Office's and the VSTO runtime's assemblies (Microsoft.Office.Core, Microsoft.Office.Tools,
// .Tools.Outlook, .Tools.Ribbon, Microsoft.VisualStudio.Tools.Applications.Runtime). They are the host
// and can't run here: this holds what the add-in's generated code uses, and AddInHost does the
// runtime's part of loading the add-in, asking for its ribbon and showing its form regions.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Core;
using Microsoft.Office.Interop.Outlook;
using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Core
{
    /// <summary>
    /// AddInHost drives the add-in through the runtime's calls in order. Load registers the Outlook
    /// application as a service, creates the single class marked with StartupObjectAttribute, and
    /// runs its three initialization steps. ShowFormRegions records each region with its window in
    /// ShownFormRegions, which GetFormRegions reads and CloseFormRegion empties. Unload raises
    /// Shutdown through OnShutdown.
    /// </summary>
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonUI
    {
    }

    public interface IRibbonControl
    {
    }
}

namespace Microsoft.Office.Tools
{
    /// <summary>
    /// The cached data of a document; an add-in has none, so its DataHost is null.
    /// </summary>
    public interface ICachedDataHost
    {
        bool IsCacheInitialized { get; }

        void FillCachedData(object hostItem);

        void StartCaching(object hostItem, string memberName);

        void StopCaching(object hostItem, string memberName);

        bool IsCached(object hostItem, string memberName);

        bool NeedsFill(object hostItem, string memberName);
    }

    /// <summary>
    /// The add-in has no task panes; the collection only takes part in start-up and shutdown.
    /// </summary>
    public sealed class CustomTaskPaneCollection : IDisposable
    {
        internal CustomTaskPaneCollection()
        {
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        public void Dispose()
        {
        }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public sealed class RibbonFactory
    {
        internal RibbonFactory()
        {
        }
    }

    /// <summary>
    /// The add-in defines its ribbon in XML, so it has no designer ribbons: every window's
    /// collection is this one.
    /// </summary>
    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }

        protected T GetRibbonContextCollection<T>(object window) where T : RibbonCollectionBase
        {
            return (T)this;
        }
    }
}

namespace Microsoft.VisualStudio.Tools.Applications.Runtime
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class StartupObjectAttribute : Attribute
    {
        public StartupObjectAttribute(int index)
        {
        }
    }

    /// <summary>
    /// Does Outlook's and the VSTO runtime's part: loads an add-in, asks it for its ribbon, shows
    /// and closes its form regions, and unloads it.
    /// </summary>
    public static class AddInHost
    {
        public static OutlookAddInBase Load(Assembly addInAssembly, Microsoft.Office.Interop.Outlook.Application application)
        {
            var services = new ServiceContainer();
            services.AddService(typeof(Microsoft.Office.Interop.Outlook.Application), application);
            var type = addInAssembly.GetTypes().Single(t => t.IsDefined(typeof(StartupObjectAttribute), false));
            var addIn = (OutlookAddInBase)Activator.CreateInstance(type, new Factory(), services);
            addIn.Initialize();
            addIn.InitializeDataBindings();
            addIn.FinishInitialization();
            return addIn;
        }

        public static IRibbonExtensibility GetRibbon(OutlookAddInBase addIn)
        {
            return addIn.CreateRibbonExtensibilityObject();
        }

        /// <summary>
        /// Shows, for an item in an explorer or inspector, the form regions of the add-in whose
        /// message class fits the item and whose manifest and factory allow that window.
        /// </summary>
        public static IList<IFormRegion> ShowFormRegions(OutlookAddInBase addIn, object window, OutlookItem item)
        {
            // An explorer always gives preview mode. In an inspector, an unsent mail gives
            // compose, and a sent mail or any other item gives read.
            var mode = !(window is Inspector) ? OlFormRegionMode.olFormRegionPreview
                : (item as MailItem)?.Sent == false ? OlFormRegionMode.olFormRegionCompose : OlFormRegionMode.olFormRegionRead;
            var shown = new List<IFormRegion>();
            foreach (var type in addIn.GetType().Assembly.GetTypes().Where(t => typeof(IFormRegionFactory).IsAssignableFrom(t)))
            {
                var messageClasses = type.GetCustomAttributes<FormRegionMessageClassAttribute>().Select(a => a.MessageClass);
                // A message class fits itself or a class derived from it, so IPM.Note fits
                // IPM.Note.SMIME but not IPM.Notes.
                if (!messageClasses.Any(c => item.MessageClass == c || item.MessageClass.StartsWith(c + ".")))
                {
                    continue;
                }
                var factory = (IFormRegionFactory)Activator.CreateInstance(type);
                var manifest = factory.Manifest;
                var size = manifest.FormRegionType == FormRegionType.Adjoining ? OlFormRegionSize.olFormRegionTypeAdjoining : OlFormRegionSize.olFormRegionTypeSeparate;
                // This manifest has no reading-pane flag, so only IsDisplayedForItem can hold back
                // preview mode; Outlook's manifest also has ShowReadingPane.
                if ((mode == OlFormRegionMode.olFormRegionCompose && !manifest.ShowInspectorCompose)
                    || (mode == OlFormRegionMode.olFormRegionRead && !manifest.ShowInspectorRead)
                    || !factory.IsDisplayedForItem(item, mode, size))
                {
                    continue;
                }
                var region = factory.CreateFormRegion(new FormRegion());
                addIn.ShownFormRegions.Add(Tuple.Create(region, window));
                ((FormRegionBase)region).RaiseFormRegionShowing();
                shown.Add(region);
            }
            return shown;
        }

        public static void CloseFormRegion(OutlookAddInBase addIn, IFormRegion region)
        {
            addIn.ShownFormRegions.RemoveAll(r => r.Item1 == region);
            ((FormRegionBase)region).RaiseFormRegionClosed();
        }

        public static void Unload(OutlookAddInBase addIn)
        {
            addIn.OnShutdown();
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public sealed class Factory
    {
        internal Factory()
        {
        }

        public RibbonFactory GetRibbonFactory()
        {
            return new RibbonFactory();
        }

        public CustomTaskPaneCollection CreateCustomTaskPaneCollection(IServiceProvider serviceProvider, object hostItem, string primaryCookie, string identifier, object containerComponent)
        {
            return new CustomTaskPaneCollection();
        }

        public FormRegionManifest CreateFormRegionManifest()
        {
            return new FormRegionManifest();
        }

        public FormRegionInitializingEventArgs CreateFormRegionInitializingEventArgs(object outlookItem, OlFormRegionMode formRegionMode, OlFormRegionSize formRegionSize, bool cancel)
        {
            // The item, mode and size are dropped, so these arguments carry only the cancel flag;
            // the runtime's expose OutlookItem, FormRegionMode and FormRegionSize.
            return new FormRegionInitializingEventArgs(cancel);
        }
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider serviceProvider;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.serviceProvider = serviceProvider;
        }

        public event EventHandler Startup;

        public event EventHandler Shutdown;

        internal List<Tuple<IFormRegion, object>> ShownFormRegions { get; } = new List<Tuple<IFormRegion, object>>();

        protected Microsoft.Office.Tools.ICachedDataHost DataHost => null;

        protected T GetHostItem<T>(Type type, string primaryCookie)
        {
            // The primary cookie is ignored, and the type is looked up in the container that Load
            // filled, so the Outlook Application is the host item handed out.
            return (T)serviceProvider.GetService(type);
        }

        protected void BeginInit()
        {
        }

        protected void EndInit()
        {
        }

        protected internal virtual void Initialize()
        {
        }

        protected internal virtual void InitializeDataBindings()
        {
        }

        protected internal virtual void FinishInitialization()
        {
        }

        protected virtual void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        protected internal virtual IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        public IList<IFormRegion> GetFormRegions()
        {
            return ShownFormRegions.Select(r => r.Item1).ToList();
        }

        public FormRegionCollectionBase GetFormRegions(object window, Type collectionType)
        {
            IList<IFormRegion> regions = ShownFormRegions.Where(r => r.Item2 == window).Select(r => r.Item1).ToList();
            return (FormRegionCollectionBase)Activator.CreateInstance(collectionType, regions);
        }
    }

    public interface IFormRegion
    {
    }

    public interface IFormRegionFactory
    {
        FormRegionManifest Manifest { get; }

        FormRegionKindConstants Kind { get; }

        IFormRegion CreateFormRegion(Microsoft.Office.Interop.Outlook.FormRegion formRegion);

        byte[] GetFormRegionStorage(object outlookItem, OlFormRegionMode formRegionMode, OlFormRegionSize formRegionSize);

        bool IsDisplayedForItem(object outlookItem, OlFormRegionMode formRegionMode, OlFormRegionSize formRegionSize);
    }

    public class FormRegionBase : System.Windows.Forms.UserControl, IFormRegion
    {
        public FormRegionBase(Factory factory, Microsoft.Office.Interop.Outlook.FormRegion formRegion)
        {
        }

        public event EventHandler FormRegionShowing;

        public event EventHandler FormRegionClosed;

        public IFormRegionFactory Factory { get; set; }

        internal void RaiseFormRegionShowing()
        {
            FormRegionShowing?.Invoke(this, EventArgs.Empty);
        }

        internal void RaiseFormRegionClosed()
        {
            FormRegionClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list) : base(list)
        {
        }
    }

    public sealed class FormRegionManifest
    {
        internal FormRegionManifest()
        {
        }

        public string FormRegionName { get; set; }

        public FormRegionType FormRegionType { get; set; }

        public bool ShowInspectorCompose { get; set; } = true;

        public bool ShowInspectorRead { get; set; } = true;
    }

    public enum FormRegionType { Separate, Adjoining }

    public enum FormRegionKindConstants { Ofs, WindowsForms }

    public class FormRegionInitializingEventArgs : CancelEventArgs
    {
        internal FormRegionInitializingEventArgs(bool cancel) : base(cancel)
        {
        }
    }

    public delegate void FormRegionInitializingEventHandler(object sender, FormRegionInitializingEventArgs e);

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class FormRegionMessageClassAttribute : Attribute
    {
        public const string Note = "IPM.Note";

        public FormRegionMessageClassAttribute(string messageClass)
        {
            MessageClass = messageClass;
        }

        public string MessageClass { get; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class FormRegionNameAttribute : Attribute
    {
        public FormRegionNameAttribute(string name)
        {
        }
    }
}
