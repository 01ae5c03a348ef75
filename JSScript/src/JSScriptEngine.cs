/*
 * Wraps the Jint JavaScript interpreter behind IScript. Code holds the source text, and Init
 * creates the interpreter. Host methods and variables are then bound into it, Run executes Code,
 * and GetVariable and Invoke read values back. Before Init, the interpreter-backed calls do
 * nothing.
 */
using System;
using System.Collections.Generic;
using Jint;
using Jsbeautifier;

using ScriptBase;

namespace JSScript
{
    public class JSScriptEngine : IScript
    {
        public string Code { get; private set; } = "";
        /// <summary>
        /// Null until Init, and replaced on each Init, which drops earlier bindings.
        /// </summary>
        private Engine? _jsEngine;
        private Jsbeautifier.Beautifier _beautifier = new Jsbeautifier.Beautifier();

        public JSScriptEngine(string code)
        {
            Code = code;
        }

        public string Format(string code)
        {
            return _beautifier.Beautify(code);
        }

        public T? GetVariable<T>(string name)
        {
            return (T?)_jsEngine?.GetValue(name).ToObject();
        }

        public Dictionary<string, string> GetVariables()
        {
            throw new NotImplementedException("This language could not support this feature!");
        }

        /// <summary>
        /// Call after Init, or these bindings are skipped.
        /// </summary>
        public void SetAdditionalMethods(params SMethod[] methods)
        {
            foreach (var method in methods)
            {
                _jsEngine?.SetValue(method.Name, method.Method);
            }
        }

        public void Init(params object[] args)
        {
            _jsEngine = new Engine();
        }

        public T? Invoke<T>(string methodName, params object[] args)
        {
            return (T?)(_jsEngine?.Invoke(methodName, args).ToObject());
        }

        public void Run()
        {
            _jsEngine?.Execute(Code);
        }

        public void SetVariable<T>(string name, T value)
        {
            _jsEngine?.SetValue<T>(name, value);
        }

        /// <summary>
        /// Sets a variable for the whole process, not inside the JavaScript engine.
        /// </summary>
        public void SetScriptEnvVariable(string name, string value)
        {
            Environment.SetEnvironmentVariable(name, value);
        }

        /// <summary>
        /// Takes effect at the next Run, and state left by earlier runs stays in the engine.
        /// </summary>
        public void ChangeCode(string code)
        {
            Code = code;
        }
    }
}
