// Part of the TwainDotNet stand-in (see Twain.cs): the hook that ties the scanner to a form's
// window. The folder scanner sends no window messages, so it only keeps the window.
using System.Windows.Forms;

namespace TwainDotNet.WinFroms
{
    public class WinFormsWindowMessageHook : IWindowsMessageHook
    {
        public WinFormsWindowMessageHook(Form window)
        {
            Window = window;
        }

        public Form Window { get; private set; }
    }
}
