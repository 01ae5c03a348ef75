/*
 * A WPF user control wraps an AvalonEdit editor with search and JavaScript highlighting, and keeps
 * the editor text and the Code dependency property in step in both directions. Typing copies the
 * text into Code, and a Code written from outside is pushed into the editor; an equality check
 * stops the two from feeding each other forever. The Format menu item passes the current code
 * through a JSScriptEngine and puts the result into the editor, from where it flows back into
 * Code.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using ICSharpCode.AvalonEdit.Search;
using ICSharpCode.AvalonEdit.Folding;
using ICSharpCode.AvalonEdit.Highlighting;
using ICSharpCode.AvalonEdit.Editing;
using JSScript;
using TextEditLib;

namespace SharpJSScriptControl
{
    /// <summary>
    /// Interaction logic for SharpJSScriptControl.xaml
    /// </summary>
    public partial class SharpJSScriptControl : UserControl
    {
        #region Properties
        /// <summary>
        /// Built on the first Format click if nothing was assigned, and reused after that, so it
        /// keeps the code it was built with.
        /// </summary>
        private JSScriptEngine _jSScriptEngine = null;

        public JSScriptEngine JSScriptEngine
        {
            get { return _jSScriptEngine; }
            set { _jSScriptEngine = value; }
        }

        #endregion Properties

        public SharpJSScriptControl()
        {
            InitializeComponent();

            this.TextEditor.TextChanged += TextEditor_TextChanged;
            SearchPanel.Install(this.TextEditor);
            this.TextEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("JavaScript");
        }

        /// <summary>
        /// Every edit copies the editor text into Code, so a binding on Code follows typing.
        /// A Code written from outside reaches the editor through OnCodeChanged.
        /// </summary>
        private void TextEditor_TextChanged(object sender, EventArgs e)
        {
            this.Code = this.TextEditor.Text;
            // Clearing first makes the next assignment a real change of value rather than the same
            // definition set again.
            this.TextEditor.SyntaxHighlighting = null;
            this.TextEditor.SyntaxHighlighting = HighlightingManager.Instance.GetDefinition("JavaScript");
        }

        private void FormatMenu_Click(object sender, RoutedEventArgs e)
        {
            if (_jSScriptEngine == null)
            {
                _jSScriptEngine = new JSScriptEngine(this.Code);
            }
            // Setting Text raises TextChanged, which writes the formatted text back into Code.
            this.TextEditor.Text = _jSScriptEngine.Format(this.Code);
        }

        public static readonly DependencyProperty CodeProperty =
            DependencyProperty.Register("Code", typeof(string), typeof(SharpJSScriptControl),
                new PropertyMetadata(string.Empty, OnCodeChanged));

        public string Code
        {
            get { return (string)GetValue(CodeProperty); }
            set { SetValue(CodeProperty, value); }
        }

        private static void OnCodeChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var control = (SharpJSScriptControl)d;
            // Typing has already put this value into the editor; only an outside write differs.
            if (control.TextEditor.Text != (string)e.NewValue)
            {
                control.TextEditor.Text = (string)e.NewValue;
            }
        }
    }
}
