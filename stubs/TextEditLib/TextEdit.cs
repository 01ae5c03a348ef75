// Stand-in for the TextEditLib editor library, which no registry here serves: TextEdit is
// AvalonEdit's TextEditor as it is, the editor that SharpJSScriptControl uses.
namespace TextEditLib
{
    public class TextEdit : ICSharpCode.AvalonEdit.TextEditor
    {
    }
}
