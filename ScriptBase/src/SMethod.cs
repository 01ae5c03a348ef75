/*
 * Pairs a name with a delegate, the unit IScript.SetAdditionalMethods accepts for exposing host
 * methods.
 */
using System;

namespace ScriptBase
{
    public class SMethod
    {
        public SMethod(string name, Delegate method)
        {
            Name = name;
            Method = method;
        }
        public string Name { get; set; }
        public Delegate Method { get; set; }
    }
}
