using DevExpress.XtraEditors;
using System.Windows.Forms;

namespace Valralio.DataBase
{
    /// <summary>
    /// Editor for a new engine: name, type, build, distance, hours and comments.
    /// </summary>
    public class Engine_Edit : UserControl
    {
        public TextEdit tx_name;
        /// <summary>
        /// Offers only the four engine types added in InitializeComponent.
        /// </summary>
        public ComboBoxEdit cb_type;
        public TextEdit tx_build;
        /// <summary>
        /// Both spin editors are capped at 10,000,000 in InitializeComponent.
        /// </summary>
        public SpinEdit nm_km;
        public SpinEdit nm_hours;
        public TextEdit tx_comments;
        private LabelControl label_name;
        private LabelControl label_type;
        private LabelControl label_build;
        private LabelControl label_km;
        private LabelControl label_hours;
        private LabelControl label_comments;

        public Engine_Edit()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            label_name = new LabelControl();
            tx_name = new TextEdit();
            label_type = new LabelControl();
            cb_type = new ComboBoxEdit();
            label_build = new LabelControl();
            tx_build = new TextEdit();
            label_km = new LabelControl();
            nm_km = new SpinEdit();
            label_hours = new LabelControl();
            nm_hours = new SpinEdit();
            label_comments = new LabelControl();
            tx_comments = new TextEdit();
            SuspendLayout();
            label_name.Location = new System.Drawing.Point(5, 8);
            label_name.Text = "Name";
            tx_name.Location = new System.Drawing.Point(5, 27);
            tx_name.Size = new System.Drawing.Size(200, 20);
            tx_name.Name = "tx_name";
            label_type.Location = new System.Drawing.Point(215, 8);
            label_type.Text = "Type";
            cb_type.Location = new System.Drawing.Point(215, 27);
            cb_type.Size = new System.Drawing.Size(110, 20);
            cb_type.Name = "cb_type";
            cb_type.Properties.Items.AddRange(new object[] { "2-Stroke", "4-Stroke", "Rotary", "Electric" });
            label_build.Location = new System.Drawing.Point(5, 56);
            label_build.Text = "Build";
            tx_build.Location = new System.Drawing.Point(5, 75);
            tx_build.Size = new System.Drawing.Size(110, 20);
            tx_build.Name = "tx_build";
            label_km.Location = new System.Drawing.Point(125, 56);
            label_km.Text = "KM";
            nm_km.Location = new System.Drawing.Point(125, 75);
            nm_km.Size = new System.Drawing.Size(95, 20);
            nm_km.Name = "nm_km";
            nm_km.Properties.MaxValue = 10000000;
            label_hours.Location = new System.Drawing.Point(230, 56);
            label_hours.Text = "Hours";
            nm_hours.Location = new System.Drawing.Point(230, 75);
            nm_hours.Size = new System.Drawing.Size(95, 20);
            nm_hours.Name = "nm_hours";
            nm_hours.Properties.MaxValue = 10000000;
            label_comments.Location = new System.Drawing.Point(5, 104);
            label_comments.Text = "Comments";
            tx_comments.Location = new System.Drawing.Point(5, 123);
            tx_comments.Size = new System.Drawing.Size(320, 20);
            tx_comments.Name = "tx_comments";
            Controls.AddRange(new Control[] { label_name, tx_name, label_type, cb_type, label_build, tx_build, label_km, nm_km, label_hours, nm_hours, label_comments, tx_comments });
            Name = "Engine_Edit";
            Size = new System.Drawing.Size(335, 153);
            ResumeLayout(false);
        }
    }
}
