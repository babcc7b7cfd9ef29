/*
 * Declares an empty class with no fields, methods or state.
 */
using System.Runtime.CompilerServices;

namespace OffalScriptAPI
{
    unsafe public class NameComponent
    {
    }
}
