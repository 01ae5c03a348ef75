/*
 * Declares what a script engine must offer its host: setup, typed variable access, registering
 * extra methods, replacing or formatting code, running it, and invoking script methods by name.
 */
using System.Collections.Generic;

namespace ScriptBase
{

public interface IScript
{
    public void Init(params object[] args);
    public T GetVariable<T>(string name);
    public void SetVariable<T>(string name, T value);
    public Dictionary<string, string> GetVariables();
    public void SetAdditionalMethods(params SMethod[] methods);
    public void Run();
    public void ChangeCode(string code);
    public string Format(string code);
    public T Invoke<T>(string methodName, params object[] args);
    public void SetScriptEnvVariable(string name, string value);
}

}
