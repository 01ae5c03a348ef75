/*
 * Reads the script file named by the first argument, prints its formatted text, then initializes
 * the engine, exposes print to the script and runs it. If a function name follows, it calls that
 * function with the remaining arguments parsed as numbers.
 */
using System;
using System.IO;
using System.Linq;
using JSScript;
using ScriptBase;

// Usage: JSScriptExample script.js [function [number ...]]
var code = File.ReadAllText(args[0]);
IScript script = new JSScriptEngine(code);
Console.WriteLine(script.Format(code));
script.Init();
script.SetAdditionalMethods(new SMethod("print", new Action<object>(Console.WriteLine)));
script.Run();
if (args.Length > 1)
{
    // Each argument is parsed as a double and boxed as object; a non-numeric argument makes
    // double.Parse throw.
    var numbers = args.Skip(2).Select(a => (object)double.Parse(a)).ToArray();
    Console.WriteLine(script.Invoke<double>(args[1], numbers));
}
