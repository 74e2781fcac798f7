using System.Windows.Forms;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Base of the parameter list dialogs: result is true only when the dialog closed through
    /// Save_and_Exit.
    /// </summary>
    public class PARAMETER_List_Setup_FORM : Form
    {
        public bool result = false;

        protected void Save_and_Exit()
        {
            result = true;
            Close();
        }
    }
}
