/*
 * Shows a small popup form that asks the user for one value, either by picking from a DevExpress
 * dropdown or, when the dropdown is disabled, by typing into a masked text box. Callers fill the
 * list with the Add methods and set options before showing the form. Load snapshots the items into
 * all_items and chooses which editor is visible, and Shown selects the initial index and opens the
 * popup. With filtering on, printable keys and Backspace edit filter_string and rebuild the
 * visible list from the snapshot. A pick, Enter in the text box, or Escape writes the result
 * fields and closes the form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;



namespace Valralio.DataTypes
{
    public partial class Data_Input_Window_dropbox : XtraForm
    {
        /// <summary>
        /// Set from the text box on Enter, or from the picked item's text in all_items; Escape
        /// leaves it as it was.
        /// </summary>
        public string result_string = "";
        public int initial_selected_index = -1;
        /// <summary>
        /// Index the code itself last selected; the SelectedIndexChanged handler ignores a change
        /// to this index, so a selection made by the code does not count as a user pick.
        /// </summary>
        private int last_selected_index = -1;
        /// <summary>
        /// Index into all_items, the unfiltered list, not into the items currently shown, so it
        /// follows the order the caller added them in.
        /// </summary>
        public int result_index = 0;
        public bool dropbox_enabled = true;
        public bool position_center_screen = false;
        public bool position_custom = false;
        public string title = "";
        private string caption = "";
        private string title_string = "";
        private int width_custom = 210;
        private bool process_start = false;
        private bool display_done = false;

        public bool filtering_enabled = false;
        private string filter_string = "";
        /// <summary>
        /// Snapshot of the items taken in Load; filtering rebuilds the visible list from it, and
        /// SELECTION_MADE maps a pick back to its position in it.
        /// </summary>
        private List<string> all_items = new List<string>();

        public Data_Input_Window_dropbox()
        {
            // Both position flags still hold their false initializers while the constructor runs,
            // so the form starts at the cursor; the designer sets StartPosition to Manual, so this
            // Location is used. Centering is applied later, in Load.
            InitializeComponent();

            // Calculate out screen position
            if (!position_center_screen && !position_custom)
                Location = Cursor.Position;

        }

        private void Data_Input_Window_Load(object sender, EventArgs e)
        {
            if (position_center_screen)
            {
                this.StartPosition = FormStartPosition.CenterParent;
                this.CenterToParent();
            }

            // Items must be added before the form loads: only the items present now enter
            // all_items, so later additions are neither filtered nor found by SELECTION_MADE.
            for (int i = 0; i < combobox_input.Properties.Items.Count; i++)
            {
                all_items.Add(combobox_input.Properties.Items[i].ToString());
            }

            if (filtering_enabled)
            {
                caption = "Start typing to filter:";
                this.label10.Text = caption;
            }
            else
            {
                this.label10.Visible = false;
            }

            // Set_Title has to be called before the form loads, or the title bar stays hidden.
            if (title_string.Equals(""))
            {
                this.title_bar.Visible = false;
            }

            if (width_custom > base.Width)
            {
                this.combobox_input.Width = this.width_custom;

            }

            // Only one editor is active at a time; the hidden one is also disabled so it cannot
            // take focus or keys.
            if (dropbox_enabled)
            {
                this.combobox_input.Visible = true;
                this.combobox_input.Enabled = true;
                this.mtb_data.Visible = false;
                this.mtb_data.Enabled = false;
                // resize to 100%
                this.combobox_input.Dock = System.Windows.Forms.DockStyle.Fill;

                // set focus
                this.combobox_input.Focus();


            }
            else
            {
                // disable
                this.combobox_input.Enabled = false;
                this.combobox_input.Visible = false;

                this.mtb_data.Visible = true;
                this.mtb_data.Enabled = true;
                // resize to 100%
                this.mtb_data.Dock = System.Windows.Forms.DockStyle.Fill;
            }
        }

        private void Data_Input_Window_dropbox_Shown(object sender, EventArgs e)
        {
            // The handler is detached while the initial index is set, so that setting it cannot be
            // taken as a pick that closes the window; last_selected_index is matched to it as
            // well. An initial_selected_index of -1 passes the bound check and leaves nothing
            // selected.
            if (dropbox_enabled)
            {
                // remove last selected event sunc function for dropbox
                this.combobox_input.SelectedIndexChanged -= new System.EventHandler(this.combobox_input_SelectedIndexChanged);

                // set initial index
                if (initial_selected_index < this.combobox_input.Properties.Items.Count)
                {
                    last_selected_index = initial_selected_index;
                    this.combobox_input.SelectedIndex = initial_selected_index;
                    this.combobox_input.Focus();
                }

                Trigger_DropDown();

                // add last selected event sunc function for dropbox
                this.combobox_input.SelectedIndexChanged += new System.EventHandler(this.combobox_input_SelectedIndexChanged);
            }
            else
            {
                // In text box mode the current text is preselected, so typing replaces it.
                mtb_data.SelectionStart = 0;
                mtb_data.SelectAll();
            }
        }


        public void Disable_DropBox()
        {
            // set initial index
            this.dropbox_enabled = false;
            this.combobox_input.Enabled = false;
            this.combobox_input.Visible = false;
        }


        public void Set_Caption(string s)
        {
            caption = s;
            this.label10.Text = caption;
        }


        public void Set_Title(string s)
        {
            title_string = s;
            this.title_bar.Text = s;
        }


        public void Clear_Data()
        {
            this.combobox_input.Properties.Items.Clear();
        }

        public void Add(string myitem)
        {
            this.combobox_input.Properties.Items.Add(myitem);
        }

        public void Add(List<string> mylist)
        {
            foreach (string s in mylist)
            {
                this.combobox_input.Properties.Items.Add(s);
                this.mtb_data.Clear();
            }
        }
        public void Add(string[] myarray)
        {
            for (int i = 0; i < myarray.Length; i++)
            {
                this.combobox_input.Properties.Items.Add(myarray[i]);
            }
        }


        /// <summary>
        /// Behaves like Add(List&lt;string&gt;), including clearing the text box for each item
        /// added.
        /// </summary>
        public void Add_List(List<string> mylist)
        {
            foreach (string s in mylist)
            {
                this.combobox_input.Properties.Items.Add(s);
                this.mtb_data.Clear();
            }
        }
        public void Add_Item(string myitem)
        {
            this.combobox_input.Properties.Items.Add(myitem);
        }
        public void Add_String_Array(string[] myarray)
        {
            for (int i = 0; i < myarray.Length; i++)
            {
                this.combobox_input.Properties.Items.Add(myarray[i]);
            }
        }

        private void Trigger_DropDown()
        {
            if (dropbox_enabled)
                this.combobox_input.ShowPopup();
        }

        /// <summary>
        /// The width is only read in Load, so this takes effect only if called before the form is
        /// shown, and only when the value exceeds the form width.
        /// </summary>
        public void Set_Width(int width)
        {
            width_custom = width;
        }

        void Data_Input_Window_Closed(object sender, FormClosingEventArgs e)
        {
            if (lb_title != null)
                lb_title.Text = (string)combobox_input.Properties.Items[combobox_input.SelectedIndex];

        }

        private void mtb_data_KeyDown(object sender, KeyEventArgs e)
        {
            // Text box mode ends only through Enter or Escape; Enter returns the raw text and
            // leaves result_index unchanged.
            if (e.KeyCode == Keys.Return)
            {
                result_string = mtb_data.Text;
                this.Close();
            }
        }

        private void Data_Input_Window_dropbox_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so these keys reach the form before the focused
            // editor handles them.
            if (e.KeyCode == Keys.Escape)
            {
                // remove last selected event sunc function for dropbox
                this.combobox_input.SelectedIndexChanged -= new System.EventHandler(this.combobox_input_SelectedIndexChanged);
                do_escape();
            }
            else if (e.KeyCode == Keys.Back)
            {

                // Backspace with an empty filter does nothing; otherwise the last character is
                // dropped and the list is rebuilt.
                if (filter_string.Length > 0)
                {
                    filter_string = filter_string.Remove(filter_string.Length - 1, 1);
                    DO_FILTER();
                }

            }
        }

        private void Data_Input_Window_dropbox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only printable ASCII, from 32 (space) to 126, extends the filter. This runs even
            // when filtering is off, but DO_FILTER then does nothing.
            if (e.KeyChar >= (char)32 && e.KeyChar <= (char)126)
            {
                filter_string += e.KeyChar;

                DO_FILTER();
            }

        }

        /// <summary>
        /// Rebuilds the visible items from all_items by a case-insensitive substring match, so "ap"
        /// keeps "Apple" and "Grape". An empty filter matches every item, because IndexOf with an
        /// empty string returns 0.
        /// </summary>
        private void DO_FILTER()
        {
            if (filtering_enabled)
            {
                if (filter_string.Length == 0)
                {
                    this.label10.Text = caption;
                }
                else
                {
                    this.label10.Text = "\"" + filter_string + "\"";
                }


                List<string> list = new List<string>();

                for (int i = 0; i < all_items.Count; i++)
                {
                    if (all_items[i].IndexOf(filter_string, StringComparison.OrdinalIgnoreCase) >= 0)
                    {
                        list.Add(all_items[i]);

                    }
                }

                combobox_input.Properties.Items.Clear();


                // The popup height follows the match count up to 25 rows; with no matches,
                // DropDownRows becomes 0.
                if (list.Count < 25)
                { this.combobox_input.Properties.DropDownRows = list.Count; Console.WriteLine("List Count = " + list.Count.ToString()); }
                else
                    this.combobox_input.Properties.DropDownRows = 25;

                this.combobox_input.Properties.Items.AddRange(list);

                // last_selected_index is set first so the SelectedIndexChanged handler sees no
                // change, and selecting the top match does not close the window on its own.
                if (this.combobox_input.Properties.Items.Count > 0)
                {
                    last_selected_index = 0;
                    this.combobox_input.SelectedIndex = 0;
                }

                // force form to center
                if (this.position_center_screen)
                    this.CenterToParent();

                Trigger_DropDown();
            }
        }

        private void combobox_input_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only an index different from the one the code last set counts as a user pick.
            if (combobox_input.SelectedIndex != last_selected_index)
            {
                SELECTION_MADE();
            }
        }

        /// <summary>
        /// Maps the chosen text to the first equal entry in all_items, so with duplicate texts the
        /// earliest index wins. Example: with all_items Apple, Banana, Cherry and the filter "an",
        /// only Banana is shown, at index 0; picking it gives result_index 1. If there are no items
        /// or no selection, the result is index 0 and an empty string.
        /// </summary>
        private void SELECTION_MADE()
        {
            if (combobox_input.Properties.Items.Count > 0 && combobox_input.SelectedIndex != -1)
            {
                string sel = combobox_input.Properties.Items[combobox_input.SelectedIndex].ToString();
                result_index = 0;
                result_string = "";
                for (int i = 0; i < all_items.Count; i++)
                {
                    if (all_items[i].Equals(sel))
                    {
                        result_index = i;
                        result_string = all_items[i];
                        break;
                    }

                }
            }
            else
            {
                result_index = 0;
                result_string = "";
            }
            display_done = true;
            this.Close();
        }

        private void do_escape()
        {
            // Escape restores the index passed in and leaves result_string as it was, so callers
            // see the starting choice.
            result_index = initial_selected_index;
            this.Close();
        }

        private void Data_Input_Window_dropbox_Leave(object sender, EventArgs e)
        {

        }

        private void combobox_input_CloseUp(object sender, DevExpress.XtraEditors.Controls.CloseUpEventArgs e)
        {
            // Only a normal close of the popup counts as a pick; other close modes do not call
            // SELECTION_MADE and leave the window open.
            if (e.CloseMode == DevExpress.XtraEditors.PopupCloseMode.Normal)
                SELECTION_MADE();
        }

        private void combobox_input_Popup(object sender, EventArgs e)
        {
            // The handler detaches itself around ShowPopup, so that if the call raises Popup again
            // it does not re-enter here and recurse.
            process_start = true;
            if (position_center_screen)
                this.CenterToParent();
            this.combobox_input.Properties.Popup -= new System.EventHandler(this.combobox_input_Popup);
            combobox_input.ShowPopup();
            this.combobox_input.Properties.Popup += new System.EventHandler(this.combobox_input_Popup);
            process_start = false;
        }

        private void Data_Input_Window_dropbox_Deactivate(object sender, EventArgs e)
        {

        }
    }
}
