/*
 * Holds one assembly and one of its types as a pair.
 */
using System;
using System.Reflection;

namespace OffalScriptAPI.aw
{
    internal class Pair
    {
        public Assembly assembly;
        public Type type;
    }
}
