// Stand-in for the Jsbeautifier package, which no registry here serves: Beautify parses the
// script with Esprima and writes it back formatted, one statement a line, blocks indented.
using Esprima;
using Esprima.Utils;

namespace Jsbeautifier
{
    public class Beautifier
    {
        public string Beautify(string code)
        {
            return new JavaScriptParser().ParseScript(code).ToJavaScriptString(format: true);
        }
    }
}
