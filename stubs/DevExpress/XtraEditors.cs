// Stands in for DevExpress XtraEditors: forms, message boxes, dialogs and editors, each the
// nearest Windows Forms control with the members the project calls.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum MessageBeepSound { Warning, Critical, Exclamation }

    public enum PopupCloseMode { Normal, Immediate }

    public enum FormBorderEffect { Default }

    /// <summary>A plain Form.</summary>
    public class XtraForm : Form
    {
        public FormBorderEffect FormBorderEffect { get; set; }
    }

    /// <summary>Forwards to MessageBox.Show.</summary>
    public static class XtraMessageBox
    {
        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return MessageBox.Show(text, caption, buttons, icon);
        }
    }

    /// <summary>The form XtraDialog.Show puts around a control; the control's Parent.</summary>
    public class XtraDialogForm : XtraForm
    {
    }

    /// <summary>Shows a control in a modal dialog with OK and Cancel buttons (the only buttons the project asks for).</summary>
    public static class XtraDialog
    {
        public static DialogResult Show(Control content, string caption)
        {
            return Show(content, caption, MessageBoxButtons.OKCancel);
        }

        public static DialogResult Show(Control content, string caption, MessageBoxButtons buttons)
        {
            using (XtraDialogForm form = new XtraDialogForm())
            {
                FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 36, FlowDirection = FlowDirection.RightToLeft };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel };
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK };
                bar.Controls.Add(cancel);
                bar.Controls.Add(ok);
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Text = caption;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ClientSize = new Size(content.Width, content.Height + bar.Height);
                content.Dock = DockStyle.Fill;
                form.Controls.Add(content);
                form.Controls.Add(bar);
                content.BringToFront();
                DialogResult result = form.ShowDialog();
                form.Controls.Remove(content);
                return result;
            }
        }
    }

    /// <summary>A Label.</summary>
    public class LabelControl : Label
    {
        BorderStyles borderStyle;

        public LabelControl()
        {
            Appearance = new AppearanceObject(this);
            AutoSize = true;
        }

        public AppearanceObject Appearance { get; }

        public new BorderStyles BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
    }

    /// <summary>A Button.</summary>
    public class SimpleButton : Button
    {
        public SimpleButton()
        {
            Appearance = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public DefaultBoolean ShowFocusRectangle { get; set; }
    }

    /// <summary>A push-button CheckBox; buttons sharing a GroupIndex (not -1) in one parent act as radio buttons.</summary>
    public class CheckButton : CheckBox
    {
        public CheckButton()
        {
            base.Appearance = System.Windows.Forms.Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;
            Appearance = new AppearanceObject(this);
        }

        public new AppearanceObject Appearance { get; }
        public UserLookAndFeel LookAndFeel { get; } = new UserLookAndFeel();
        public int GroupIndex { get; set; } = -1;

        protected override void OnClick(EventArgs e)
        {
            if (GroupIndex != -1 && Checked)
            {
                return;
            }
            base.OnClick(e);
        }

        protected override void OnCheckedChanged(EventArgs e)
        {
            if (Checked && GroupIndex != -1 && Parent != null)
            {
                foreach (Control c in Parent.Controls)
                {
                    CheckButton other = c as CheckButton;
                    if (other != null && other != this && other.GroupIndex == GroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnCheckedChanged(e);
        }
    }

    /// <summary>A GroupBox with a caption appearance.</summary>
    public class GroupControl : GroupBox, ISupportInitialize
    {
        public GroupControl()
        {
            Appearance = new AppearanceObject(this);
            AppearanceCaption = new AppearanceObject(this);
        }

        public AppearanceObject Appearance { get; }
        public AppearanceObject AppearanceCaption { get; }

        public void BeginInit() { }
        public void EndInit() { }
    }

    /// <summary>A TextBox whose EditValue is its Text.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; }

        public object EditValue
        {
            get { return Text; }
            set { Text = value == null ? "" : value.ToString(); }
        }
    }

    /// <summary>A multi-line TextEdit.</summary>
    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            Multiline = true;
            ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            Properties = new RepositoryItemMemoEdit(this);
        }

        public new RepositoryItemMemoEdit Properties { get; }
    }

    /// <summary>A NumericUpDown; Properties.MinValue/MaxValue are its range (0 and 0 mean none).</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            Minimum = -1000000000m;
            Maximum = 1000000000m;
            DecimalPlaces = 6;
            Properties = new RepositoryItemSpinEdit(this);
        }

        public RepositoryItemSpinEdit Properties { get; }

        /// <summary>The value, clamped to the range.</summary>
        public new decimal Value
        {
            get { return base.Value; }
            set { base.Value = Math.Max(Minimum, Math.Min(Maximum, value)); }
        }

        public object EditValue
        {
            get { return Value; }
            set { Value = Convert.ToDecimal(value); }
        }
    }

    /// <summary>A ComboBox whose items are Properties.Items.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; }

        /// <summary>The picked item, or the typed text when it is none of the items (null when empty).</summary>
        public new object SelectedItem
        {
            get { return base.SelectedItem ?? (Text.Length > 0 ? Text : null); }
            set { base.SelectedItem = value; }
        }

        PopupCloseMode closeMode;

        public void ShowPopup()
        {
            DroppedDown = true;
        }

        /// <summary>An item clicked in the list: the popup's close is a pick.</summary>
        protected override void OnSelectionChangeCommitted(EventArgs e)
        {
            closeMode = PopupCloseMode.Normal;
            base.OnSelectionChangeCommitted(e);
        }

        /// <summary>Return takes the highlighted item: the popup's close is a pick.</summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                closeMode = PopupCloseMode.Normal;
            base.OnKeyDown(e);
        }

        /// <summary>With Properties.AutoComplete off a typed character is left to the form's KeyPreview: the list does not jump to the next item it begins.</summary>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            if (Properties.AutoComplete)
                base.OnKeyPress(e);
        }

        protected override void OnDropDown(EventArgs e)
        {
            closeMode = PopupCloseMode.Immediate;
            base.OnDropDown(e);
            Properties.Raise_Popup(e);
        }

        protected override void OnDropDownClosed(EventArgs e)
        {
            base.OnDropDownClosed(e);
            // Normal only for a pick; any other close (Escape, focus lost) is Immediate.
            Properties.Raise_CloseUp(new CloseUpEventArgs(closeMode));
        }
    }

    /// <summary>A DateTimePicker whose EditValue and DateTime are its Value.</summary>
    public class DateEdit : DateTimePicker
    {
        public DateEdit()
        {
            Properties = new RepositoryItemDateEdit(this);
        }

        public RepositoryItemDateEdit Properties { get; }

        /// <summary>The value, clamped to the dates the picker can show.</summary>
        public DateTime DateTime
        {
            get { return Value; }
            set { Value = value < MinDate ? MinDate : value > MaxDate ? MaxDate : value; }
        }

        public object EditValue
        {
            get { return Value; }
            set { if (value is DateTime) DateTime = (DateTime)value; }
        }
    }

    /// <summary>A CheckBox whose caption is Properties.Caption.</summary>
    public class CheckEdit : CheckBox
    {
        public CheckEdit()
        {
            Properties = new RepositoryItemCheckEdit(this);
        }

        public RepositoryItemCheckEdit Properties { get; }

        public object EditValue
        {
            get { return Checked; }
            set { Checked = value is bool && (bool)value; }
        }
    }

    /// <summary>A ProgressBar driven by Properties.Minimum/Maximum/Step and EditValue.</summary>
    public class ProgressBarControl : ProgressBar
    {
        public ProgressBarControl()
        {
            Properties = new RepositoryItemProgressBar(this);
        }

        public RepositoryItemProgressBar Properties { get; }

        /// <summary>The bar's Value, as any number, clamped to its range.</summary>
        public object EditValue
        {
            get { return Value; }
            set { Value = Math.Max(Minimum, Math.Min(Maximum, Convert.ToInt32(value))); }
        }
    }

    /// <summary>A CheckedListBox whose Items give each item's CheckState.</summary>
    public class CheckedListBoxControl : CheckedListBox, ISupportInitialize
    {
        public CheckedListBoxControl()
        {
            Appearance = new AppearanceObject(this);
            Items = new CheckedListBoxItemCollection(this);
        }

        public AppearanceObject Appearance { get; }
        public new CheckedListBoxItemCollection Items { get; }

        internal ObjectCollection Base_Items { get { return base.Items; } }

        public void BeginInit() { }
        public void EndInit() { }
    }

    public class CheckedListBoxItem
    {
        readonly CheckedListBoxControl box;
        readonly int index;

        internal CheckedListBoxItem(CheckedListBoxControl box, int index)
        {
            this.box = box;
            this.index = index;
        }

        public CheckState CheckState
        {
            get { return box.GetItemCheckState(index); }
            set { box.SetItemCheckState(index, value); }
        }
    }

    public class CheckedListBoxItemCollection
    {
        readonly CheckedListBoxControl box;

        internal CheckedListBoxItemCollection(CheckedListBoxControl box) { this.box = box; }

        public int Count { get { return box.Base_Items.Count; } }
        public CheckedListBoxItem this[int index] { get { return new CheckedListBoxItem(box, index); } }
        public int Add(object item) { return box.Base_Items.Add(item); }
        public void Clear() { box.Base_Items.Clear(); }
    }
}
