using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    /// <summary>
    /// Editor for a new driver: name, birth date and comments.
    /// </summary>
    public class Driver_Edit : UserControl
    {
        public TextEdit tx_name;
        public DateEdit dateEdit_birthdate;
        public TextEdit tx_comment;
        private LabelControl label_name;
        private LabelControl label_birthdate;
        private LabelControl label_comment;

        public Driver_Edit()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Layout is suspended while the controls are placed and resumed without forcing an
        /// immediate layout pass.
        /// </summary>
        private void InitializeComponent()
        {
            label_name = new LabelControl();
            tx_name = new TextEdit();
            label_birthdate = new LabelControl();
            dateEdit_birthdate = new DateEdit();
            label_comment = new LabelControl();
            tx_comment = new TextEdit();
            SuspendLayout();
            label_name.Location = new System.Drawing.Point(5, 8);
            label_name.Text = "Name";
            tx_name.Location = new System.Drawing.Point(5, 27);
            tx_name.Size = new System.Drawing.Size(200, 20);
            tx_name.Name = "tx_name";
            label_birthdate.Location = new System.Drawing.Point(215, 8);
            label_birthdate.Text = "Birth Date";
            dateEdit_birthdate.Location = new System.Drawing.Point(215, 27);
            dateEdit_birthdate.Size = new System.Drawing.Size(230, 20);
            dateEdit_birthdate.Name = "dateEdit_birthdate";
            label_comment.Location = new System.Drawing.Point(5, 56);
            label_comment.Text = "Comments";
            tx_comment.Location = new System.Drawing.Point(5, 75);
            tx_comment.Size = new System.Drawing.Size(440, 20);
            tx_comment.Name = "tx_comment";
            Controls.AddRange(new Control[] { label_name, tx_name, label_birthdate, dateEdit_birthdate, label_comment, tx_comment });
            Name = "Driver_Edit";
            Size = new System.Drawing.Size(455, 105);
            ResumeLayout(false);
        }
    }
}
