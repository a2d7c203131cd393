namespace FS5FunctionDiagram
{
    /// <summary>
    /// Message texts of the dialogs, looked up in the assembly's resources.
    /// </summary>
    internal class DialogMessages
    {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                if (object.ReferenceEquals(resourceMan, null))
                    resourceMan = new global::System.Resources.ResourceManager("FS5FunctionDiagram.DialogMessages", typeof(DialogMessages).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Format with the allowed minimum and maximum as {0} and {1}.
        /// </summary>
        internal static string ValueOutOfRange
        {
            get { return ResourceManager.GetString("ValueOutOfRange"); }
        }

        /// <summary>
        /// Format with the allowed whole-number minimum and maximum as {0} and {1}.
        /// </summary>
        internal static string WholeNumberOutOfRange
        {
            get { return ResourceManager.GetString("WholeNumberOutOfRange"); }
        }
    }
}
