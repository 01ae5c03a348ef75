/*
 * These xUnit tests drive JSScriptEngine through IScript. They cover host variables and methods
 * reaching the script, changed code taking effect only on Run, calling script functions,
 * formatting, calls made before Init, and environment variables.
 */
using System;
using JSScript;
using ScriptBase;
using Xunit;

namespace JSScript.Tests
{
    public class JSScriptEngineTests
    {
        [Fact]
        public void ScriptReadsHostVariableAndCallsHostMethod()
        {
            // Starting at 0 means the second assertion passes only if report actually received 2 *
            // 3 = 6.
            double received = 0;
            IScript script = new JSScriptEngine("var y = x * 3; report(y);");
            script.Init();
            script.SetVariable("x", 2.0);
            script.SetAdditionalMethods(new SMethod("report", new Action<double>(v => received = v)));
            script.Run();
            Assert.Equal(6.0, script.GetVariable<double>("y"));
            Assert.Equal(6.0, received);
        }

        [Fact]
        public void ChangedCodeRunsOnlyOnRunAndSeesEarlierVariables()
        {
            IScript script = new JSScriptEngine("var a = 1;");
            script.Init();
            script.Run();
            script.ChangeCode("a = a + 1;");
            // ChangeCode does not execute anything, so a is still 1 here; the next Run adds 1 to
            // the value kept from the first run, giving 2.
            Assert.Equal(1.0, script.GetVariable<double>("a"));
            script.Run();
            Assert.Equal(2.0, script.GetVariable<double>("a"));
        }

        [Fact]
        public void InvokeCallsScriptFunction()
        {
            IScript script = new JSScriptEngine("function add(a, b) { return a + b; }");
            script.Init();
            script.Run();
            Assert.Equal(5.0, script.Invoke<double>("add", 2, 3));
        }

        [Fact]
        public void FormatIndentsOverSeveralLines()
        {
            IScript script = new JSScriptEngine("");
            var lines = script.Format("function f(a){if(a){return a+1;}}").Split('\n');
            // More than three lines shows the one-line input was split up. The Contains check
            // needs an indented line holding the return, with spaces added around the plus sign.
            Assert.True(lines.Length > 3);
            Assert.Contains(lines, l => l.StartsWith(" ") && l.Contains("return a + 1;"));
        }

        [Fact]
        public void BeforeInitCallsDoNothing()
        {
            // This script throws if it ever runs, so Run returning normally shows nothing executed
            // before Init.
            IScript script = new JSScriptEngine("throw new Error('ran');");
            script.Run();
            script.SetVariable("x", 1);
            Assert.Null(script.GetVariable<object>("x"));
            Assert.Null(script.Invoke<object>("f"));
        }

        [Fact]
        public void SetScriptEnvVariableSetsProcessEnvironment()
        {
            IScript script = new JSScriptEngine("");
            // This sets the variable for the whole process, so it stays set after the test ends.
            script.SetScriptEnvVariable("JSSCRIPT_TEST_VAR", "set");
            Assert.Equal("set", Environment.GetEnvironmentVariable("JSSCRIPT_TEST_VAR"));
        }
    }
}
