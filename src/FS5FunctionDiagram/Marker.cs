/*
 * Declares an empty class named Marker with no members or behavior.
 */
namespace FS5FunctionDiagram
{
    class Marker
    {
    }
}
