namespace EvviVan
{
    /// <summary>
    /// The dialog the main window's About_Click opens with the options and applies and saves on OK:
    /// the tool strip style dialog FormCustomize.
    /// </summary>
    public class _c2b_ : FormCustomize
    {
        public _c2b_(ApplicationWindow.ApplicationOptions opts) : base(opts)
        {
        }
    }
}
