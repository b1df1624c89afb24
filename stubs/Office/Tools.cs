// Plain stand-in for the VSTO runtime and ribbon (Microsoft.Office.Tools and
// Microsoft.Office.Tools.Ribbon), written for this add-in and its host: only the members they
// use. It is not the real library. The host calls OnStartup, OnLoad and PerformClick.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using Microsoft.Office.Tools.Ribbon;

namespace Microsoft.Office.Tools
{
    public class AddInBase : Component
    {
        public event EventHandler Startup;

        public void OnStartup() { if (Startup != null) Startup(this, EventArgs.Empty); }
    }

    public class Factory
    {
        readonly RibbonFactory ribbonFactory = new RibbonFactory();
        public RibbonFactory GetRibbonFactory() { return ribbonFactory; }
    }
}

namespace Microsoft.Office.Tools.Ribbon
{
    public enum RibbonControlSize { RibbonControlSizeRegular, RibbonControlSizeLarge }

    public delegate void RibbonControlEventHandler(object sender, RibbonControlEventArgs e);
    /// <summary>
    /// The arguments carry nothing in this stub, unlike VSTO, whose RibbonControlEventArgs gives
    /// the handler the Control that raised the event.
    /// </summary>
    public class RibbonControlEventArgs : EventArgs { }

    public delegate void RibbonUIEventHandler(object sender, RibbonUIEventArgs e);
    /// <summary>
    /// Empty in this stub, unlike VSTO, whose RibbonUIEventArgs carries the RibbonUI of the ribbon
    /// being loaded.
    /// </summary>
    public class RibbonUIEventArgs : EventArgs { }

    public class RibbonFactory
    {
        public IList<RibbonBase> Ribbons { get; } = new List<RibbonBase>();
        public RibbonTab CreateRibbonTab() { return new RibbonTab(); }
        public RibbonGroup CreateRibbonGroup() { return new RibbonGroup(); }
        public RibbonButton CreateRibbonButton() { return new RibbonButton(); }
        public RibbonMenu CreateRibbonMenu() { return new RibbonMenu(); }
    }

    public class RibbonBase : Component
    {
        protected RibbonBase(RibbonFactory factory)
        {
            Factory = factory;
            factory.Ribbons.Add(this);
        }

        public RibbonFactory Factory { get; private set; }
        public IList<RibbonTab> Tabs { get; } = new List<RibbonTab>();
        public string Name { get; set; }
        public string RibbonType { get; set; }
        public event RibbonUIEventHandler Load;

        public void OnLoad() { if (Load != null) Load(this, new RibbonUIEventArgs()); }

        protected override void Dispose(bool disposing) { base.Dispose(disposing); }
    }

    public class RibbonCollectionBase
    {
        readonly RibbonFactory factory;
        protected RibbonCollectionBase(RibbonFactory factory) { this.factory = factory; }
        protected T GetRibbon<T>() where T : RibbonBase { return factory.Ribbons.OfType<T>().FirstOrDefault(); }
    }

    public abstract class RibbonComponent : Component
    {
        public string Name { get; set; }
        public string Label { get; set; }
        public bool Visible { get; set; } = true;
    }

    public class RibbonTab : RibbonComponent
    {
        public IList<RibbonGroup> Groups { get; } = new List<RibbonGroup>();
    }

    public class RibbonGroup : RibbonComponent
    {
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }

    public abstract class RibbonControl : RibbonComponent { }

    public class RibbonButton : RibbonControl
    {
        public Image Image { get; set; }
        public RibbonControlSize ControlSize { get; set; }
        public event RibbonControlEventHandler Click;

        public void PerformClick() { if (Click != null) Click(this, new RibbonControlEventArgs()); }
    }

    public class RibbonMenu : RibbonControl
    {
        public Image Image { get; set; }
        public bool ShowImage { get; set; }
        public RibbonControlSize ControlSize { get; set; }
        public IList<RibbonControl> Items { get; } = new List<RibbonControl>();
    }
}
