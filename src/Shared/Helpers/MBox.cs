using System.Media;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Valralio.Shared.Helpers
{
    /// <summary>
    /// Message boxes that may sound a beep as they open.
    /// </summary>
    public static class MBox
    {
        public static DialogResult ShowMessage(string _text, string _caption, bool _beep, MessageBoxButtons _buttons, MessageBoxIcon _icon, MessageBeepSound _sound)
        {
            if (_beep)
            {
                SystemSounds.Beep.Play();
            }
            return XtraMessageBox.Show(_text, _caption, _buttons, _icon);
        }

        /// <summary>
        /// The beep sounds when _beep is not 0.
        /// </summary>
        public static DialogResult ShowMessage(string _text, string _caption, int _beep, MessageBoxButtons _buttons, MessageBoxIcon _icon, MessageBeepSound _sound)
        {
            return ShowMessage(_text, _caption, _beep != 0, _buttons, _icon, _sound);
        }
    }
}
