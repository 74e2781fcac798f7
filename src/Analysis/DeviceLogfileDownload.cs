/*
 * Lists the log files on a connected device, downloads the checked ones, saves each as an
 * encrypted file, and can erase the device's log memory. The Shown handler reveals the controls
 * and fills the list. Either save button starts a BackgroundWorker that downloads one checked file
 * per run; its completion handler saves that file, unchecks it and restarts the worker until the
 * count of checked files is reached. The counters num_files_total, num_files_downloaded and
 * current_file_index, together with the shared logfile buffer, carry state between these runs.
 * Prepare_FT232BM_Display locks the controls before device work, and Prepare_UI_Display unlocks
 * them afterwards.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using Valralio.Analysis;

namespace Valralio.Analysis
{
    public partial class DeviceLogfileDownload : DevExpress.XtraEditors.XtraForm
    {
        //---------------------------------------
        // User Interface
        //---------------------------------------
        #region "UserInterface"
        string baseformtitle = "SpectraView Device: ";
        /// <summary>
        /// Chooses the colour scheme for status text: 0 gives Lime for success and OrangeRed for
        /// errors, and any other value gives Green and DarkRed.
        /// </summary>
        int _cur_theme = 0;

        // used to open a file after downloading from a device
        public bool open_files_after_download = false;
        /// <summary>
        /// Save_and_Process_Downloaded_File adds each saved path here when
        /// open_files_after_download is set. It is public, so it can still be read after the form
        /// closes itself at the end of such a run.
        /// </summary>
        public List<string> files_to_open_after_download = new List<string>();

        public DeviceLogfileDownload()
        {
            InitializeComponent();
        }

        public DeviceLogfileDownload(int _cur_theme)
        {
            // The theme is stored before the controls are built, but it is only read later, when
            // status text is coloured.
            this._cur_theme = _cur_theme;
            InitializeComponent();
        }

        private void btnRefreshList_Click(object sender, EventArgs e)
        {
            fill_in_log_file_list();
        }

        private void btnSaveAll_Click(object sender, EventArgs e)
        {
            // Save-only run: saved paths are not collected, and the form stays open when all files
            // are done.
            open_files_after_download = false;
            files_to_open_after_download.Clear();
            download_start();
        }

        private void btnShowLog_Click(object sender, EventArgs e)
        {
            // Show run: saved paths are collected from an empty list, and the form closes once
            // every checked file has been handled.
            open_files_after_download = true;
            files_to_open_after_download.Clear();
            download_start();
        }

        private void btnEraseAllFiles_Click(object sender, EventArgs e)
        {
            EraseValralioLogFiles();
        }

        /// <summary>
        /// Reads the device identity and its file list, then refills lstLogFiles and shows memory
        /// use on the progress bar. The status label and window title report success or failure.
        /// </summary>
        private void fill_in_log_file_list()
        {
            Prepare_FT232BM_Display();

            OutputLabel.Text = "Process List";
            if (_cur_theme == 0)
                OutputLabel.ForeColor = Color.Lime;
            else
                OutputLabel.ForeColor = Color.Green;
            OutputLabel.Refresh();
            pbMemoryUsed.Properties.Minimum = 0;
            pbMemoryUsed.Properties.Maximum = 100;
            pbMemoryUsed.Properties.Step = 1;
            pbMemoryUsed.EditValue = 0;

            lstLogFiles.Items.Clear();
            lstLogFiles.Refresh();

            // file_datetime_list is passed by ref only because Get_Log_File_List_From_Device takes
            // it; nothing in this method reads it afterwards.
            List<string> File_List = new List<string>();
            CheckedListBox file_datetime_list = new CheckedListBox();
            // The port name is set again before every device operation, including in
            // download_start.
            SDM.USB_Comms.communications_port = "maxdiq";

            // Identification is a separate step. If it fails, the list request below still runs,
            // and any exception while reading the serial number or notes is swallowed so the list
            // is still tried.
            if (SDM.USB_Comms.Identify_Device() == 1)
            {
                try
                {
                    SDM.USB_Comms.Get_Device_Serial_Number();
                    device_configuration_notes = SDM.USB_Comms.Get_Device_Config_Notes();
                    // NUL padding is stripped before whitespace, so notes of "ABC  \0\0" become
                    // "ABC  " and then "ABC".
                    device_configuration_notes = device_configuration_notes.Trim('\0');
                    device_configuration_notes = device_configuration_notes.Trim();
                }
                catch (Exception)
                {

                }
                SDM.USB_Comms.Close_Serial_Port();
            }

            if (SDM.USB_Comms.Get_Log_File_List_From_Device(ref File_List, ref file_datetime_list) == 1)
            {
                // The serial number is shown as four hex digits, so 255 appears as "00FF"; the
                // trimmed config notes follow the port name.
                this.Text = baseformtitle + SDM.USB_Comms.device_type + " #" + SDM.USB_Comms.device_serial_number.ToString("X4") + " on " + SDM.USB_Comms.communications_port + "    " + device_configuration_notes;
                OutputLabel.Enabled = true;
                OutputLabel.Text = SDM.USB_Comms.Get_Log_Memory_Used(true, true, true);
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.Lime;
                else
                    OutputLabel.ForeColor = Color.Green;
                OutputLabel.Refresh();

                // A memory figure outside the bar's 0–100 range is drawn as a full bar.
                if (SDM.USB_Comms.device_memory_used >= pbMemoryUsed.Properties.Minimum && SDM.USB_Comms.device_memory_used <= pbMemoryUsed.Properties.Maximum)
                    pbMemoryUsed.EditValue = SDM.USB_Comms.device_memory_used;
                else
                    pbMemoryUsed.EditValue = 100;
            }
            else
            {
                this.Text = baseformtitle;
                OutputLabel.Enabled = true;
                OutputLabel.Text = "Failed to process log file list.";
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.OrangeRed;
                else
                    OutputLabel.ForeColor = Color.DarkRed;
                OutputLabel.Refresh();
                pbMemoryUsed.EditValue = 0;
            }

            // The list is rebuilt only when the device returned names; otherwise it stays empty
            // from the clear above.
            if (File_List.Count > 0)
            {
                lstLogFiles.Items.Clear();
                for (int i = 0; i < File_List.Count; i++)
                    lstLogFiles.Items.Add(File_List[i]);

                // No row is left highlighted, so the next click in lstLogFiles_Click reads a fresh
                // selection.
                lstLogFiles.SelectedIndex = -1;
            }

            Prepare_UI_Display();
        }

        /// <summary>
        /// Counts the checked rows, locks the UI and starts the worker for the first file. The
        /// count in num_files_total is what the completion handler compares against to decide
        /// whether to run again.
        /// </summary>
        private void download_start()
        {
            SDM.USB_Comms.communications_port = "maxdiq";
            num_files_total = 0;
            num_files_downloaded = 0;

            // find number of checked files
            int i;
            for (i = 0; i < lstLogFiles.Items.Count; i++)
            {
                if (lstLogFiles.GetItemCheckState(i) == CheckState.Checked)
                    num_files_total += 1;
            }

            // With nothing checked, the worker is never started and the controls stay enabled.
            if (num_files_total == 0)
            {
                OutputLabel.Text = "No Files Selected";
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.OrangeRed;
                else
                    OutputLabel.ForeColor = Color.DarkRed;
                OutputLabel.Refresh();
                return;
            }

            Prepare_FT232BM_Display();

            OutputLabel.Text = "Process List";
            if (_cur_theme == 0)
                OutputLabel.ForeColor = Color.Lime;
            else
                OutputLabel.ForeColor = Color.Green;
            OutputLabel.Refresh();
            pbMemoryUsed.Properties.Minimum = 0;
            pbMemoryUsed.Properties.Maximum = 100;
            pbMemoryUsed.Properties.Step = 1;
            pbMemoryUsed.EditValue = 0;

            DWorker.WorkerReportsProgress = true;
            DWorker.WorkerSupportsCancellation = true;

            // Each handler is removed before it is added, because DWorker lives for the whole form
            // while this method runs on every button press. Removing an absent handler does
            // nothing, so exactly one copy of each stays attached.
            DWorker.DoWork -= new System.ComponentModel.DoWorkEventHandler(DWorker_DoWork);
            DWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(DWorker_DoWork);

            DWorker.ProgressChanged -= new System.ComponentModel.ProgressChangedEventHandler(DWorker_ProgressChanged);
            DWorker.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(DWorker_ProgressChanged);

            DWorker.RunWorkerCompleted -= new System.ComponentModel.RunWorkerCompletedEventHandler(DWorker_RunWorkerCompleted);
            DWorker.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(DWorker_RunWorkerCompleted);

            //This kicks off the processes in backgroundworker.
            DWorker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs on the worker thread and downloads just one file: the first row that is still
        /// checked. The completion handler unchecks that row, so the next run picks up the
        /// following one.
        /// </summary>
        private void DWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // logfile is shared across runs, so it is emptied before every download.
            logfile.Clear_File();

            if (SDM.USB_Comms.Identify_Device() == 1)
            {
                int i;
                for (i = 0; i < lstLogFiles.Items.Count; i++)
                {
                    if (lstLogFiles.GetItemCheckState(i) == CheckState.Checked)
                    {
                        // The row index is recorded before downloading so the completion handler
                        // can uncheck this row and look up its entry in file_datetimes.
                        current_file_index = i;
                        SDM.USB_Comms.Download_Selected_File(i, ref logfile, ref DWorker);
                        break;
                    }
                }
            }
            else
                SDM.USB_Comms.file_download_status_msgs.Add("Error in downloading log file.");
        }

        /// <summary>
        /// The percentage is clamped to the bar's range. With several files it is prefixed by
        /// position: 1 already downloaded of 3 at 40% reads "Downloading File 2/3 - 40%".
        /// </summary>
        private void DWorker_ProgressChanged(object sender, System.ComponentModel.ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage >= pbMemoryUsed.Properties.Minimum && e.ProgressPercentage <= pbMemoryUsed.Properties.Maximum)
                pbMemoryUsed.EditValue = e.ProgressPercentage;
            else
                pbMemoryUsed.EditValue = pbMemoryUsed.Properties.Maximum;
            if(num_files_total < 2)
                OutputLabel.Text = "Downloading File " + e.ProgressPercentage.ToString() + "%";
            else
                OutputLabel.Text = "Downloading File " + (num_files_downloaded + 1).ToString() + "/" + (num_files_total).ToString() + " - " + e.ProgressPercentage.ToString() + "%";
            OutputLabel.Refresh();
            pbMemoryUsed.Refresh();
        }

        /// <summary>
        /// Finishes one download: reports the outcome, saves the file, then either restarts the
        /// worker for the next checked row or unlocks the UI.
        /// </summary>
        private void DWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // After CancelAsync from FormClosing, or once the form is disposed, nothing on it is
            // touched and no further file is started.
            if (e.Cancelled || DWorker.CancellationPending || this.IsDisposed)
                return;
            pbMemoryUsed.EditValue = 100;
            // A failure is shown either when DoWork threw or when it logged the identification
            // error message.
            if (e.Error != null || SDM.USB_Comms.file_download_status_msgs.Contains("Error in downloading log file."))
            {
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.OrangeRed;
                else
                    OutputLabel.ForeColor = Color.DarkRed;
                OutputLabel.Text = "Error in downloading log file.";
            }
            else
            {
                if (num_files_total < 2)
                {
                    OutputLabel.Text = "Successfully Downloaded File.";
                }
                else
                {
                    OutputLabel.Text = "Successfully Downloaded File " + (num_files_downloaded + 1).ToString() + "/" + (num_files_total).ToString() + ".";
                }
            }

            OutputLabel.Refresh();

            // Saving depends only on e.Error, not on the status message checked above.
            if (e.Error == null)
                Save_and_Process_Downloaded_File(chkUseDateForNames.Checked, txtLogFileIdentity.Checked);

            // The file counts as handled whether or not it was saved. Unchecking its row is what
            // moves DoWork on to the next file; without it the same row would be downloaded again.
            num_files_downloaded += 1;

            // update to indicate already downloaded
            lstLogFiles.SetItemCheckState(current_file_index, CheckState.Unchecked);

            // download next file if necessary
            if (num_files_downloaded < num_files_total)
                DWorker.RunWorkerAsync();
            else
            {
                // turn everything back on
                Prepare_UI_Display();
            }

            // close the form now that we're done
            if (open_files_after_download == true && num_files_downloaded == num_files_total)
                this.Close();

        }

        /// <summary>
        /// Parses the raw download, builds a file name from the chosen parts, asks for a save
        /// location and writes the raw bytes there encrypted.
        /// </summary>
        private void Save_and_Process_Downloaded_File(bool add_datetime_to_name_flag, bool add_memory_identity_to_name_flag)
        {
            // Process the downloaded datastream.
            int result = logfile.Process_Raw_Data();
            // Process_Raw_Data returning 0 means the final record lacks its terminator, and
            // answering Yes promotes it to 1. Only a result of 1 goes on to saving, so any other
            // value drops the file silently.
            if (result == 0)
            {
                // error - the last piece of data is missing the termination character
                // ask the user if they want to process the datastream anyways
                DialogResult dr = Shared.Helpers.MBox.ShowMessage("The last log is missing the termination character. This might not be a complete log data set. Would you like to process the downloaded group of log records anyway?", "Error In Logfile Termination", 1, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, DevExpress.XtraEditors.MessageBeepSound.Warning);
                if (dr == System.Windows.Forms.DialogResult.Yes)
                {
                    result = 1;
                }
            }

            if (result == 1)
            {
                // save the raw datastream to an encrypted log file
                string mylogfilename = "";
                // The date/time for this row is looked up by current_file_index, and slashes and
                // colons become hyphens because Windows file names cannot contain them.
                if (add_datetime_to_name_flag == true)
                {
                    mylogfilename += SDM.USB_Comms.file_datetimes[current_file_index];
                    mylogfilename = mylogfilename.Replace('/', '-');
                    mylogfilename = mylogfilename.Replace(':', '-');
                }
                if (add_memory_identity_to_name_flag == true)
                    mylogfilename += " - " + device_configuration_notes;

                mylogfilename = mylogfilename.Trim();

                // The parts are joined with " - " and trimmed: date "A", notes "N" and box text
                // "T" give "A - N - T". With both options off and an empty box, the name becomes
                // just "-".
                mylogfilename += " - " + txtNameIfTimeNotAdded.Text.Trim();
                mylogfilename = mylogfilename.Trim();

                string save_path;
                save_path = logfile.Select_Save_File_Location_and_Name(mylogfilename);
                // A null path from the save dialog helper skips saving, and the path is not queued
                // for opening.
                if (save_path != null)
                {
                    // A failure anywhere in building, encrypting or writing the stream shows the
                    // error box below, and the path is then not added to
                    // files_to_open_after_download.
                    try
                    {
                        if (save_path != null)
                        {
                            // The raw chunks are concatenated in order and encrypted to save_path,
                            // so the saved file holds the raw datastream rather than the processed
                            // records.
                            System.IO.MemoryStream ms = new System.IO.MemoryStream();
                            for (int i = 0; i < logfile.RawData.Count; i++)
                            {
                                ms.Write(logfile.RawData[i].raw, 0, logfile.RawData[i].raw.Length);
                            }

                            Shared.Helpers.CryptoHelp.EncryptFileInMemory(ms, save_path, encryptionkey);
                            ms.SetLength(0);
                            if (open_files_after_download == true)
                            {
                                files_to_open_after_download.Add(save_path);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // error in saving the processed output stream to a file...
                        Shared.Helpers.MBox.ShowMessage("Error in reading data and saving processed log to file.", "Error In Logfile Save", 0, MessageBoxButtons.OK, MessageBoxIcon.Error, DevExpress.XtraEditors.MessageBeepSound.Critical);
                    }
                }
            }
        }

        /// <summary>
        /// Asks the device to erase every log file and reports the result. The file list is not
        /// refreshed here, so it keeps showing the old names until Refresh List is pressed.
        /// </summary>
        private void EraseValralioLogFiles()
        {
            Prepare_FT232BM_Display();

            OutputLabel.Text = "Process List";
            if (_cur_theme == 0)
                OutputLabel.ForeColor = Color.Lime;
            else
                OutputLabel.ForeColor = Color.Green;
            OutputLabel.Refresh();
            pbMemoryUsed.Properties.Minimum = 0;
            pbMemoryUsed.Properties.Maximum = 100;
            pbMemoryUsed.Properties.Step = 1;
            pbMemoryUsed.EditValue = 0;


            if (SDM.USB_Comms.Erase_All_Log_Files() == 1)
            {
                // On success the title shows only the device type, without serial number or notes.
                this.Text = baseformtitle + SDM.USB_Comms.device_type;
                OutputLabel.Enabled = true;
                OutputLabel.Text = "All Log Files Successfully Erased.";
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.Lime;
                else
                    OutputLabel.ForeColor = Color.Green;
                OutputLabel.Refresh();
                pbMemoryUsed.EditValue = 100;
            }
            else
            {
                this.Text = baseformtitle;
                OutputLabel.Enabled = true;
                // A failed erase reports the same text as a failed list read.
                OutputLabel.Text = "Failed to process log file list.";
                if (_cur_theme == 0)
                    OutputLabel.ForeColor = Color.OrangeRed;
                else
                    OutputLabel.ForeColor = Color.DarkRed;
                OutputLabel.Refresh();
                pbMemoryUsed.EditValue = 0;
            }

            Prepare_UI_Display();

        }

        //---------------------------------------
        // Support Functions
        //---------------------------------------
        #region "Support Functions"
        private void Prepare_FT232BM_Display()
        {
            // Locks every control that starts device work or changes naming while an operation
            // runs. OutputLabel is enabled here and disabled by Prepare_UI_Display, the reverse of
            // the buttons.
            OutputLabel.Enabled = true;
            btnRefreshList.Enabled = false;
            btnEraseAllFiles.Enabled = false;
            btnSaveAll.Enabled = false;
            btnShowLog.Enabled = false;
            btnSelectAllOrNone.Enabled = false;
            chkUseDateForNames.Enabled = false;
            txtLogFileIdentity.Enabled = false;
            groupControl1.Enabled = false;
        }

        private void Prepare_UI_Display()
        {
            // Undoes Prepare_FT232BM_Display at the end of each list, erase or download sequence.
            // During a multi-file download it runs only after the last file.
            btnRefreshList.Enabled = true;
            btnEraseAllFiles.Enabled = true;
            btnSaveAll.Enabled = true;
            btnShowLog.Enabled = true;
            OutputLabel.Enabled = false;
            btnSelectAllOrNone.Enabled = true;
            chkUseDateForNames.Enabled = true;
            txtLogFileIdentity.Enabled = true;
            groupControl1.Enabled = true;
        }

        private void DeviceForm_KeyDown(object sender, KeyEventArgs e)
        {
            // This fires even when a child control has focus, because the designer sets
            // KeyPreview.
            if (e.KeyCode == Keys.Escape)
                this.Close();
        }

        private void lstLogFiles_Click(object sender, EventArgs e)
        {
            // The selection is read and cleared at once, so a click anywhere on a row flips its
            // check and no row stays highlighted.
            int last_clicked_item = lstLogFiles.SelectedIndex;
            lstLogFiles.SelectedIndex = -1;
            if (last_clicked_item >= 0 && last_clicked_item < lstLogFiles.Items.Count)
            {
                lstLogFiles.BeginUpdate();
                if (lstLogFiles.Items[last_clicked_item].CheckState == CheckState.Checked)
                    lstLogFiles.SetItemChecked(last_clicked_item, false);
                else
                    lstLogFiles.SetItemChecked(last_clicked_item, true);
                lstLogFiles.EndUpdate();
            }
        }

        private void btnSelectAllOrNone_Click(object sender, EventArgs e)
        {
            // When every row is checked, all are cleared; otherwise all are checked, so 3 of 5
            // checked becomes 5 of 5.
            if (lstLogFiles.Items.Count > 0)
            {
                int checked_count = 0;
                int i;
                for (i = 0; i < lstLogFiles.Items.Count; i++)
                {
                    if (lstLogFiles.Items[i].CheckState == CheckState.Checked)
                        checked_count += 1;
                }

                if (checked_count == lstLogFiles.Items.Count)
                {
                    for (i = 0; i < lstLogFiles.Items.Count; i++)
                    {
                        lstLogFiles.Items[i].CheckState = CheckState.Unchecked;
                    }
                }
                else
                {
                    for (i = 0; i < lstLogFiles.Items.Count; i++)
                    {
                        lstLogFiles.Items[i].CheckState = CheckState.Checked;
                    }
                }
                lstLogFiles.SelectedIndex = -1;
            }
        }

        private void DeviceForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancelling here makes DWorker_RunWorkerCompleted return early instead of updating
            // the closing form or starting the next file.
            if (DWorker.IsBusy == true)
            {
                DWorker.CancelAsync();
            }
        }

        private void DeviceLogfileDownload_Shown(object sender, EventArgs e)
        {
            // The designer creates these controls hidden. They appear only once the form is on
            // screen, and the device list is then read straight away.
            btnShowLog.Visible = true;
            btnSaveAll.Visible = true;
            btnEraseAllFiles.Visible = true;
            btnRefreshList.Visible = true;
            btnSelectAllOrNone.Visible = true;
            pbMemoryUsed.Visible = true;
            OutputLabel.Visible = true;
            chkUseDateForNames.Visible = true;
            txtLogFileIdentity.Visible = true;
            lstLogFiles.Visible = true;
            fill_in_log_file_list();

        }
        #endregion
        #endregion
    }
}
