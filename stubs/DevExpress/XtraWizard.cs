// Stands in for DevExpress XtraWizard: a control that shows its pages one at a time, with
// Back, Next, Finish and Cancel buttons raising the events the project handles.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.XtraWizard
{
    /// <summary>
    /// Only WizardAero exists in this stub; the DevExpress enum also has Wizard97.
    /// </summary>
    public enum Direction { Forward, Backward }

    public enum WizardStyle { WizardAero }

    /// <summary>A page of a WizardControl; Text is its title.</summary>
    public class BaseWizardPage : Panel
    {
    }

    public class WizardPage : BaseWizardPage
    {
    }

    public class WelcomeWizardPage : BaseWizardPage
    {
    }

    public class CompletionWizardPage : BaseWizardPage
    {
    }

    public class WizardPageCollection : List<BaseWizardPage>
    {
    }

    /// <summary>A page change about to happen; a handler may set Page to another page or Cancel it.</summary>
    public class WizardPageChangingEventArgs : CancelEventArgs
    {
        public WizardPageChangingEventArgs(BaseWizardPage prevPage, BaseWizardPage page, Direction direction)
        {
            PrevPage = prevPage;
            Page = page;
            Direction = direction;
        }

        public BaseWizardPage PrevPage { get; }
        public BaseWizardPage Page { get; set; }
        public Direction Direction { get; }
    }

    public delegate void WizardPageChangingEventHandler(object sender, WizardPageChangingEventArgs e);

    /// <summary>
    /// Shows Pages[0] first. Next and Back move along Pages through SelectedPageChanging; on the
    /// last page Next reads Finish. Finish and Cancel raise FinishClick/CancelClick and, unless
    /// cancelled, close the form with OK or Cancel.
    /// </summary>
    public class WizardControl : Control, ISupportInitialize
    {
        readonly Label title = new Label { Dock = DockStyle.Top, Height = 32, Font = new Font(Control.DefaultFont.FontFamily, 12f), Padding = new Padding(8, 6, 0, 0) };
        readonly FlowLayoutPanel bar = new FlowLayoutPanel { Dock = DockStyle.Bottom, Height = 40, FlowDirection = FlowDirection.RightToLeft, Padding = new Padding(4) };
        readonly Button back = new Button { Text = "< Back" };
        readonly Button next = new Button { Text = "Next >" };
        readonly Button cancel = new Button { Text = "Cancel" };
        BaseWizardPage selected;

        public WizardControl()
        {
            bar.Controls.Add(cancel);
            bar.Controls.Add(next);
            bar.Controls.Add(back);
            Controls.Add(title);
            Controls.Add(bar);
            back.Click += (s, e) => Turn_Page(Direction.Backward);
            next.Click += (s, e) => { if (Is_Last()) Finish_Or_Cancel(FinishClick, DialogResult.OK); else Turn_Page(Direction.Forward); };
            cancel.Click += (s, e) => Finish_Or_Cancel(CancelClick, DialogResult.Cancel);
        }

        public WizardPageCollection Pages { get; } = new WizardPageCollection();
        /// <summary>
        /// Only stored in this stub; pages switch at once. In DevExpress this value sets the
        /// interval of the animated page change.
        /// </summary>
        public int AnimationInterval { get; set; }
        public bool UseAcceptButton { get; set; }
        /// <summary>
        /// Only stored in this stub. In DevExpress it switches the control between its Wizard97 and
        /// Aero looks.
        /// </summary>
        public WizardStyle WizardStyle { get; set; }

        public string CancelText
        {
            get { return cancel.Text; }
            set { cancel.Text = value; }
        }

        BaseWizardPage SelectedPage
        {
            set
            {
                selected = value;
                foreach (BaseWizardPage p in Pages) p.Visible = p == value;
                title.Text = value == null ? Text : value.Text;
                back.Enabled = Pages.IndexOf(value) > 0;
                next.Text = Is_Last() ? "Finish" : "Next >";
            }
        }

        public event WizardPageChangingEventHandler SelectedPageChanging;
        public event CancelEventHandler CancelClick;
        public event CancelEventHandler FinishClick;

        public void BeginInit() { }
        public void EndInit() { }

        protected override void OnControlAdded(ControlEventArgs e)
        {
            base.OnControlAdded(e);
            if (e.Control is BaseWizardPage)
            {
                e.Control.Dock = DockStyle.Fill;
                e.Control.BringToFront();
                e.Control.Visible = e.Control == selected;
            }
        }

        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            if (selected == null && Pages.Count > 0) SelectedPage = Pages[0];
        }

        bool Is_Last()
        {
            return selected is CompletionWizardPage || Pages.IndexOf(selected) == Pages.Count - 1;
        }

        void Turn_Page(Direction direction)
        {
            int i = Pages.IndexOf(selected) + (direction == Direction.Forward ? 1 : -1);
            WizardPageChangingEventArgs e = new WizardPageChangingEventArgs(selected, i >= 0 && i < Pages.Count ? Pages[i] : null, direction);
            SelectedPageChanging?.Invoke(this, e);
            if (!e.Cancel && e.Page != null && e.Page != selected)
            {
                SelectedPage = e.Page;
            }
        }

        void Finish_Or_Cancel(CancelEventHandler handler, DialogResult result)
        {
            CancelEventArgs e = new CancelEventArgs();
            handler?.Invoke(this, e);
            Form form = FindForm();
            if (!e.Cancel && form != null)
            {
                form.DialogResult = result;
                form.Close();
            }
        }
    }
}
