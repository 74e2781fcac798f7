using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    /// <summary>
    /// Editor for a new event: its name and start and end dates.
    /// </summary>
    public class Event_Edit : UserControl
    {
        /// <summary>
        /// The name field also takes comments, as its label says. There is no separate comment
        /// field.
        /// </summary>
        public TextEdit tx_name;
        public DateEdit dateEdit_start;
        public DateEdit dateEdit_end;
        private LabelControl label_name;
        private LabelControl label_start;
        private LabelControl label_end;

        public Event_Edit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label_name = new LabelControl();
            tx_name = new TextEdit();
            label_start = new LabelControl();
            dateEdit_start = new DateEdit();
            label_end = new LabelControl();
            dateEdit_end = new DateEdit();
            SuspendLayout();
            label_name.Location = new System.Drawing.Point(5, 8);
            label_name.Text = "Name / Comments";
            tx_name.Location = new System.Drawing.Point(5, 27);
            tx_name.Size = new System.Drawing.Size(440, 20);
            tx_name.Name = "tx_name";
            label_start.Location = new System.Drawing.Point(5, 56);
            label_start.Text = "Start Date";
            dateEdit_start.Location = new System.Drawing.Point(5, 75);
            dateEdit_start.Size = new System.Drawing.Size(215, 20);
            dateEdit_start.Name = "dateEdit_start";
            label_end.Location = new System.Drawing.Point(230, 56);
            label_end.Text = "End Date";
            dateEdit_end.Location = new System.Drawing.Point(230, 75);
            dateEdit_end.Size = new System.Drawing.Size(215, 20);
            dateEdit_end.Name = "dateEdit_end";
            Controls.AddRange(new Control[] { label_name, tx_name, label_start, dateEdit_start, label_end, dateEdit_end });
            Name = "Event_Edit";
            Size = new System.Drawing.Size(455, 105);
            ResumeLayout(false);
        }
    }
}
