// Stand-in for ComponentOne's C1.Win.C1Command docking controls, which no package registry
// serves. Only the members that FrmMain's designer code sets are here, built on the matching
// Windows Forms controls: a dock is a panel, a docking tab is a tab control, a page is a tab page.
using System.ComponentModel;
using System.Windows.Forms;

namespace C1.Win.C1Command
{
    public enum TabSizeModeEnum
    {
        Default,
        Fit
    }

    public enum VisualStyle
    {
        Custom,
        Office2003Silver
    }

    public class C1CommandDock : Panel, ISupportInitialize
    {
        public bool AutoDockLeft { get; set; } = true;
        public bool AutoDockRight { get; set; } = true;
        public bool AutoDockTop { get; set; } = true;
        public bool AutoDockBottom { get; set; } = true;
        public int Id { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class C1DockingTab : TabControl, ISupportInitialize
    {
        public class UIStringsHolder
        {
            public string[] Content { get; set; }
        }

        public BorderStyle BorderStyle { get; set; }
        public bool CanAutoHide { get; set; }
        public bool CanCloseTabs { get; set; }
        public bool CanMoveTabs { get; set; }
        public bool ShowCaption { get; set; }
        public bool ShowTabs { get; set; } = true;
        public TabSizeModeEnum TabSizeMode { get; set; }
        public UIStringsHolder UIStrings { get; } = new UIStringsHolder();
        public VisualStyle VisualStyleBase { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    public class C1DockingTabPage : TabPage
    {
    }
}
