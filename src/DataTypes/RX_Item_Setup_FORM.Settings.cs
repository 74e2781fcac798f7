/*
 * Switches the form's settings controls between three states and keeps a one-row byte grid in step
 * with the current item. setallsettingsdisabled locks and hides most inputs, while
 * setupdefaultSettingsdigital and setupdefaultSettingsbyte re-enable them with fixed or editable
 * byte and bit positions. Each of these three methods raises f_settingscontrol_change before
 * touching controls and lowers it on its last line. Grid edits are parsed as hex in
 * canmsggrid_cellvalidate, which then calls canmsggrid_editformat to highlight the item's bytes
 * and label their ends by byte order; current_item must be a CAN_Data_Item by then.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Valralio.DataTypes
{
    public partial class RX_Item_Setup_FORM : Form
    {
        /// <summary>
        /// Disables and hides the message, source and byte inputs, resets the cast selection and
        /// decides whether maxbitupdown or the bit combo is shown.
        /// </summary>
        private void setallsettingsdisabled()
        {
            f_settingscontrol_change = true;
            this.msgid_textbox.Enabled = false;
            this.return_type_combobox.Enabled = false;
            this.source_type_combobox.Enabled = false;
            this.thecheckbutton.Enabled = false;
            this.thecheckbutton2.Enabled = false;
            this.thecheckbutton2.Visible = false;

            this.bytenum_updown.Enabled = false;
            this.bytenum_updown.Visible = false;

            this.inputbitnumupdown.Enabled = false;
            this.inputbitnumupdown.Visible = false;

            this.inputbytenumupdown.Enabled = false;
            this.inputbytenumupdown.Visible = false;

            cast_combobox.Enabled = false;
            cast_combobox.SelectedIndex = Data_Item.UNITS_FLAG;

            inputsignedcheck.Enabled = false;
            inputsignedcheck.Visible = false;

            maxbytelabel.Visible = false;

            // The bit-number spinner's current value picks which bit control stays visible: at
            // exactly 100 the combo and its label are hidden and maxbitupdown is shown and
            // enabled; any other value does the reverse.
            if (this.inputbitnumupdown.Value == 100)
            {
                inputbitcombo.Visible = false;
                inputbitnumlabel.Visible = false;
                maxbitupdown.Visible = true;
                maxbitupdown.Enabled = true;
            }
            else
            {
                inputbitcombo.Visible = true;
                inputbitnumlabel.Visible = true;
                maxbitupdown.Visible = false;
                maxbitupdown.Enabled = false;
            }

            rxmsgselectcombo.Enabled = false;
            rxmsgselectcombo.Visible = false;
            checksourceitem.Enabled = false;
            checksourceitem.Visible = false;
            sourceitemcomboandcheck.Enabled = false;
            sourceitemcomboandcheck.Visible = false;
            can_msg_grid.Visible = false;
            messageidlabel.Visible = false;
            sourcelabel.Visible = false;
            sourceitemnamelabel.Visible = false;
            digorbytelabel.Visible = false;
            thelabel2.Visible = false;
            thetext.Visible = false;
            returntypelabel.Visible = false;

            this.bytenum_updown.Visible = false;
            this.bytenum_updown.Enabled = false;

            inputbytenumlabel.Visible = false;
            filelabel.Visible = false;
            thelabel2a.Visible = false;

            // Places inputbitdetect in column 4 and maxbitupdown in column 5 of byte_layout_panel.
            byte_layout_panel.SetColumn(inputbitdetect, 4);
            byte_layout_panel.SetColumn(maxbitupdown, 5);
            f_settingscontrol_change = false;
        }


        /// <summary>
        /// Fixes the byte number at 1, the bit number at 1 and the input byte at 0, and locks those
        /// spinners so they cannot be edited.
        /// </summary>
        private void setupdefaultSettingsdigital()
        {
            f_settingscontrol_change = true;
            thecheckbutton2.Enabled = false;
            bytenum_updown.Enabled = false;
            // Setting a NumericUpDown Value outside its Minimum and Maximum throws, so these
            // spinners' ranges must include 1, 1 and 0.
            bytenum_updown.Value = 1;
            this.inputbitnumupdown.Enabled = false;
            this.inputbitnumupdown.Value = 1;

            this.inputbytenumupdown.Enabled = false;
            this.inputbytenumupdown.Value = 0;

            cast_combobox.Enabled = true;
            source_file_combobox.Enabled = true;
            sourceitemcomboandcheck.Enabled = true;

            maxbitupdown.Visible = false;
            maxbitupdown.Enabled = false;

            inputbitdetect.Visible = false;
            inputbitdetect.Enabled = false;

            f_settingscontrol_change = false;
        }
        /// <summary>
        /// Unlike the digital layout, this leaves the spinner values as they are and only unlocks
        /// them.
        /// </summary>
        private void setupdefaultSettingsbyte()
        {
            f_settingscontrol_change = true;
            thecheckbutton2.Enabled = true;
            bytenum_updown.Enabled = true;
            this.inputbitnumupdown.Enabled = true;
            this.inputbytenumupdown.Enabled = true;
            cast_combobox.Enabled = true;
            source_file_combobox.Enabled = true;
            sourceitemcomboandcheck.Enabled = true;

            maxbitupdown.Visible = false;
            maxbitupdown.Enabled = false;

            inputbitdetect.Visible = false;
            inputbitdetect.Enabled = false;

            f_settingscontrol_change = false;
        }



        /// <summary>
        /// Accepts a cell's text as a hexadecimal byte, so "1F" is stored as 31; anything that does
        /// not parse into 0 to 255, such as "G1" or "100", stores 0 and cancels validation so the
        /// cell stays in edit mode.
        /// </summary>
        private void canmsggrid_cellvalidate(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // Column 0 holds the message id, not a data byte.
            if (e.ColumnIndex < 1) return;
            try
            {

                // Only row 0 is written, whichever row raised the event.
                Byte cell = Convert.ToByte(e.FormattedValue.ToString(), 16);

                this.can_msg_grid.Rows[0].Cells[e.ColumnIndex].Value = cell;

            }
            catch (Exception err)
            {
                this.can_msg_grid.Rows[0].Cells[e.ColumnIndex].Value = 0;
                e.Cancel = true;
            }

            // Highlighting and headers are redrawn after every data-column validation, whether or
            // not the value parsed.
            canmsggrid_editformat();
        }

        /// <summary>
        /// Handling the grid's DataError event replaces its default error dialog; cancelling keeps
        /// the failed value from being committed.
        /// </summary>
        private void canmsggrid_datahandler(object sender, DataGridViewDataErrorEventArgs e)
        {
            e.Cancel = true;

        }


        /// <summary>
        /// Colours the columns holding the item's bytes and, for lengths 2, 3 and 4, relabels their
        /// headers by byte order; other lengths change only the colours.
        /// </summary>
        private void canmsggrid_editformat()
        {

            // The direct cast throws if current_item is not a CAN_Data_Item.
            CAN_Data_Item cb = (CAN_Data_Item)current_item;

            setcheckbuttondefaults();

            for (int i = 0; i < cb.length; i++)
            {
                // Data byte n lives in column n + 1 because column 0 holds the message id; with
                // start_byte 6 and length 4, j runs 7, 8, 9, 10 and only 7 and 8 are coloured.
                int j = cb.start_byte + 1 + i;

                if (j < 9)
                {
                    this.can_msg_grid.Rows[0].Cells[j].Style.BackColor = Color.GreenYellow;
                }


            }


            // Little endian puts eia(11096) on the first column and eia(11101) on the last, big
            // endian swaps them, and middle columns get eia(24391).
            switch (cb.length)
            {
                case 2:
                    if (cb.little_endian)
                    {
                        int j = cb.start_byte + 1;
                        // j < 8 keeps j + 1 at or below column 8; if the item would run past it,
                        // no header is changed.
                        if (j < 8)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11096);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(11101);
                        }
                    }
                    else
                    {
                        int j = cb.start_byte + 1;
                        if (j < 8)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11101);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(11096);
                        }
                    }
                    break;


                case 3:
                    if (cb.little_endian)
                    {
                        int j = cb.start_byte + 1;
                        // j < 7 keeps j + 2 within column 8; start_byte 2 labels columns 3, 4 and
                        // 5.
                        if (j < 7)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11096);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 2].HeaderText = bv.eia(11101);
                        }
                    }
                    else
                    {
                        int j = cb.start_byte + 1;
                        if (j < 7)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11101);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 2].HeaderText = bv.eia(11096);

                        }
                    }
                    break;

                case 4:
                    if (cb.little_endian)
                    {
                        int j = cb.start_byte + 1;
                        // j < 6 keeps j + 3 within column 8, so only start_byte 0 to 4 gets
                        // headers.
                        if (j < 6)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11096);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 2].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 3].HeaderText = bv.eia(11101);

                        }
                    }
                    else
                    {
                        int j = cb.start_byte + 1;
                        if (j < 6)
                        {
                            this.can_msg_grid.Columns[j].HeaderText = bv.eia(11101);
                            this.can_msg_grid.Columns[j + 1].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 2].HeaderText = bv.eia(24391);
                            this.can_msg_grid.Columns[j + 3].HeaderText = bv.eia(11096);

                        }
                    }
                    break;


            }
        }








    }
}
