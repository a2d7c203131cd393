/*
 * Three connection operators numbered 0 to 2, with Or as the default value.
 */
namespace FS5FunctionDiagram
{
    internal enum ConnectionOperator
    {
        Or = 0x0, 

        And = 0x1,

        And2 = 0x2
    }
}
