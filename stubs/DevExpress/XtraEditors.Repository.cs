// Stands in for DevExpress XtraEditors.Repository and XtraEditors.Controls: the Properties
// object of each editor (settings applied to the Windows Forms control), editor buttons, and
// the event arguments the project handles.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines { Combo }

    public enum BorderStyles { Default, NoBorder, HotFlat }

    public enum ResizeMode { Default, FrameResize }

    public enum TextEditStyles { Standard, HideTextEditor }

    /// <summary>A button of an editor; kept, the Windows Forms control draws its own.</summary>
    public class EditorButton
    {
        public EditorButton(ButtonPredefines kind) { Kind = kind; }

        public ButtonPredefines Kind { get; }
    }

    public class EditorButtonCollection : List<EditorButton>
    {
    }

    /// <summary>An edit about to change a value; set Cancel to keep the old one.</summary>
    public class ChangingEventArgs : CancelEventArgs
    {
    }

    public delegate void ChangingEventHandler(object sender, ChangingEventArgs e);

    /// <summary>The text a cell or editor shows; a handler may replace DisplayText.</summary>
    public class CustomDisplayTextEventArgs : EventArgs
    {
        public CustomDisplayTextEventArgs(string displayText)
        {
            DisplayText = displayText;
        }

        public string DisplayText { get; set; }
    }

    public delegate void CustomDisplayTextEventHandler(object sender, CustomDisplayTextEventArgs e);

    public class CloseUpEventArgs : EventArgs
    {
        public CloseUpEventArgs(PopupCloseMode closeMode)
        {
            CloseMode = closeMode;
        }

        public PopupCloseMode CloseMode { get; }
    }

    public delegate void CloseUpEventHandler(object sender, CloseUpEventArgs e);
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>Settings of an editor, applied to the control that owns them (none for grid columns).</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        bool readOnly;

        public RepositoryItem() : this(null) { }

        public RepositoryItem(Control owner)
        {
            OwnerControl = owner;
            Appearance = new AppearanceObject(owner);
        }

        public Control OwnerControl { get; }
        public AppearanceObject Appearance { get; }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();

        public bool ReadOnly
        {
            get { return readOnly; }
            set
            {
                readOnly = value;
                if (OwnerControl is TextBoxBase) ((TextBoxBase)OwnerControl).ReadOnly = value;
                else if (OwnerControl is UpDownBase) ((UpDownBase)OwnerControl).ReadOnly = value;
                else if (OwnerControl != null) OwnerControl.Enabled = !value;
            }
        }

        public event ChangingEventHandler EditValueChanging;
        public event EventHandler EditValueChanged;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public void BeginInit() { }
        public void EndInit() { }

        /// <summary>Asks the EditValueChanging handlers; false when one cancels.</summary>
        public bool Raise_EditValueChanging()
        {
            ChangingEventArgs e = new ChangingEventArgs();
            EditValueChanging?.Invoke(this, e);
            return !e.Cancel;
        }

        public void Raise_EditValueChanged()
        {
            EditValueChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>The text to show, after the CustomDisplayText handlers.</summary>
        public string Get_Display_Text(string text)
        {
            if (CustomDisplayText == null) return text;
            CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(text);
            CustomDisplayText(this, e);
            return e.DisplayText;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public RepositoryItemTextEdit() { }
        public RepositoryItemTextEdit(Control owner) : base(owner) { }
    }

    public class RepositoryItemMemoEdit : RepositoryItemTextEdit
    {
        public RepositoryItemMemoEdit(Control owner) : base(owner) { }

        public ScrollBars ScrollBars
        {
            get { return ((TextBox)OwnerControl).ScrollBars; }
            set { ((TextBox)OwnerControl).ScrollBars = value; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemTextEdit
    {
        decimal minValue, maxValue;

        public RepositoryItemSpinEdit(NumericUpDown owner) : base(owner) { }

        public decimal MinValue
        {
            get { return minValue; }
            set { minValue = value; Apply_Range(); }
        }

        public decimal MaxValue
        {
            get { return maxValue; }
            set { maxValue = value; Apply_Range(); }
        }

        /// <summary>Equal limits mean no limit.</summary>
        void Apply_Range()
        {
            NumericUpDown n = (NumericUpDown)OwnerControl;
            if (maxValue > minValue)
            {
                n.Minimum = minValue;
                n.Maximum = maxValue;
            }
            else
            {
                // Equal limits, or a maximum below the minimum, give a fixed range of plus or
                // minus 1,000,000,000 here; DevExpress SpinEdit sets no limit at all for equal
                // limits.
                n.Minimum = -1000000000m;
                n.Maximum = 1000000000m;
            }
        }
    }

    /// <summary>The items of a ComboBoxEdit, kept in the ComboBox's own list.</summary>
    public class ComboBoxItemCollection
    {
        readonly ComboBox box;

        public ComboBoxItemCollection(ComboBox box) { this.box = box; }

        public int Count { get { return box.Items.Count; } }
        public object this[int index] { get { return box.Items[index]; } }
        public int Add(object item) { return box.Items.Add(item); }
        public void Clear() { box.Items.Clear(); }

        public void AddRange(ICollection items)
        {
            foreach (object item in items) box.Items.Add(item);
        }
    }

    public class RepositoryItemComboBox : RepositoryItemTextEdit
    {
        TextEditStyles textEditStyle;

        public RepositoryItemComboBox(ComboBox owner) : base(owner)
        {
            Items = new ComboBoxItemCollection(owner);
            AppearanceDropDown = new AppearanceObject();
        }

        public ComboBoxItemCollection Items { get; }
        public AppearanceObject AppearanceDropDown { get; }
        /// <summary>Off, a typed character selects no item (ComboBoxEdit.OnKeyPress).</summary>
        public bool AutoComplete { get; set; } = true;
        public bool HideSelection { get; set; }
        public ResizeMode PopupResizeMode { get; set; }

        public int DropDownRows
        {
            get { return ((ComboBox)OwnerControl).MaxDropDownItems; }
            set { ((ComboBox)OwnerControl).MaxDropDownItems = Math.Max(1, Math.Min(100, value)); }
        }

        public TextEditStyles TextEditStyle
        {
            get { return textEditStyle; }
            set { textEditStyle = value; ((ComboBox)OwnerControl).DropDownStyle = value == TextEditStyles.Standard ? ComboBoxStyle.DropDown : ComboBoxStyle.DropDownList; }
        }

        public event EventHandler SelectedIndexChanged
        {
            add { ((ComboBox)OwnerControl).SelectedIndexChanged += value; }
            remove { ((ComboBox)OwnerControl).SelectedIndexChanged -= value; }
        }

        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;

        internal void Raise_Popup(EventArgs e) { Popup?.Invoke(OwnerControl, e); }
        internal void Raise_CloseUp(CloseUpEventArgs e) { CloseUp?.Invoke(OwnerControl, e); }
    }

    public class RepositoryItemDateEdit : RepositoryItemTextEdit
    {
        public RepositoryItemDateEdit(Control owner) : base(owner) { }

        /// <summary>
        /// This is the same object here, so time settings change the date editor itself; in
        /// DevExpress it is a separate properties object for the time part.
        /// </summary>
        public RepositoryItemDateEdit CalendarTimeProperties { get { return this; } }
    }

    /// <summary>A check box; in a grid column it makes the cells check boxes.</summary>
    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public RepositoryItemCheckEdit() { }
        public RepositoryItemCheckEdit(CheckBox owner) : base(owner) { }

        public string Caption
        {
            get { return OwnerControl?.Text; }
            set { if (OwnerControl != null) OwnerControl.Text = value; }
        }
    }

    /// <summary>In a grid column, shows each cell's Color as its background.</summary>
    public class RepositoryItemColorEdit : RepositoryItem
    {
        public HorzAlignment ColorAlignment { get; set; }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public RepositoryItemProgressBar(ProgressBar owner) : base(owner) { }

        ProgressBar Bar { get { return (ProgressBar)OwnerControl; } }

        public int Minimum { get { return Bar.Minimum; } set { Bar.Minimum = value; } }
        public int Maximum { get { return Bar.Maximum; } set { Bar.Maximum = value; } }
        public int Step { get { return Bar.Step; } set { Bar.Step = value; } }
    }

    public class RepositoryItemCollection : List<RepositoryItem>
    {
    }
}
