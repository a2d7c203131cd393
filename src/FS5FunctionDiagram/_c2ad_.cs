namespace FS5FunctionDiagram
{
    /// <summary>
    /// Message texts of the dialogs, looked up in the assembly's resources.
    /// </summary>
    internal class _c2ad_
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("FS5FunctionDiagram._c2ad_", typeof(_c2ad_).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Format with the allowed minimum and maximum as {0} and {1}.
        /// </summary>
        internal static string _f480f_
        {
            get { return ResourceManager.GetString("_f480f_"); }
        }

        /// <summary>
        /// Format with the allowed whole-number minimum and maximum as {0} and {1}.
        /// </summary>
        internal static string _f4810_
        {
            get { return ResourceManager.GetString("_f4810_"); }
        }
    }
}
