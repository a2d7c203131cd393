/*
 * Callback signature that takes a help identifier string and returns nothing.
 */
namespace FS5FunctionDiagram
{
   public delegate void OpenHelp(string helpId);
}
