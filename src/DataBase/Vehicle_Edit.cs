using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    /// <summary>
    /// Editor for a new vehicle: name, licence plate, type and comments.
    /// </summary>
    public class Vehicle_Edit : UserControl
    {
        /// <summary>
        /// Public so the entered values can be read from outside the control.
        /// </summary>
        public TextEdit tx_name;
        public TextEdit tx_licence_plate;
        /// <summary>
        /// Type is free text here, unlike the fixed list in the engine editor.
        /// </summary>
        public TextEdit tx_type;
        public TextEdit tx_comments;
        private LabelControl label_name;
        private LabelControl label_licence_plate;
        private LabelControl label_type;
        private LabelControl label_comments;

        public Vehicle_Edit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label_name = new LabelControl();
            tx_name = new TextEdit();
            label_licence_plate = new LabelControl();
            tx_licence_plate = new TextEdit();
            label_type = new LabelControl();
            tx_type = new TextEdit();
            label_comments = new LabelControl();
            tx_comments = new TextEdit();
            SuspendLayout();
            label_name.Location = new System.Drawing.Point(5, 8);
            label_name.Text = "Name";
            tx_name.Location = new System.Drawing.Point(5, 27);
            tx_name.Size = new System.Drawing.Size(200, 20);
            tx_name.Name = "tx_name";
            label_licence_plate.Location = new System.Drawing.Point(215, 8);
            label_licence_plate.Text = "Licence Plate";
            tx_licence_plate.Location = new System.Drawing.Point(215, 27);
            tx_licence_plate.Size = new System.Drawing.Size(110, 20);
            tx_licence_plate.Name = "tx_licence_plate";
            label_type.Location = new System.Drawing.Point(5, 56);
            label_type.Text = "Type";
            tx_type.Location = new System.Drawing.Point(5, 75);
            tx_type.Size = new System.Drawing.Size(320, 20);
            tx_type.Name = "tx_type";
            label_comments.Location = new System.Drawing.Point(5, 104);
            label_comments.Text = "Comments";
            tx_comments.Location = new System.Drawing.Point(5, 123);
            tx_comments.Size = new System.Drawing.Size(320, 20);
            tx_comments.Name = "tx_comments";
            Controls.AddRange(new Control[] { label_name, tx_name, label_licence_plate, tx_licence_plate, label_type, tx_type, label_comments, tx_comments });
            Name = "Vehicle_Edit";
            Size = new System.Drawing.Size(335, 153);
            ResumeLayout(false);
        }
    }
}
