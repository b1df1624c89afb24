namespace QuanoRix
{
    /// <summary>
    /// The add-in as PowerPoint loads it: the host hands in its Application and raises Startup.
    /// </summary>
    public partial class ThisAddIn : Microsoft.Office.Tools.AddInBase
    {
        public Microsoft.Office.Interop.PowerPoint.Application Application;
    }

    internal sealed partial class Globals
    {
        internal static ThisAddIn ThisAddIn;
        internal static Microsoft.Office.Tools.Factory Factory;

        internal static ThisRibbonCollection Ribbons
        {
            get { return new ThisRibbonCollection(Factory.GetRibbonFactory()); }
        }
    }
}
