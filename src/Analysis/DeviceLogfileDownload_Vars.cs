/*
 * Holds the state shared by the button handlers, the BackgroundWorker events and the save step.
 */
using Valralio.Analysis;

namespace Valralio.Analysis
{
    public partial class DeviceLogfileDownload
    {
        //---------------------------------------
        // Primary Variables
        //---------------------------------------
        #region "Variables"
        // File IO
        private System.ComponentModel.BackgroundWorker DWorker = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// Shared buffer that each download refills and the save step reads.
        /// </summary>
        private SDM.LogFile logfile = new SDM.LogFile();
        private int num_files_total = 0;
        private int num_files_downloaded = 0;
        private int current_file_index = 0;

        private string device_configuration_notes = "";

        /// <summary>
        /// Key passed to CryptoHelp.EncryptFileInMemory for every saved log.
        /// </summary>
        internal const string encryptionkey = "ENCRYPTION_KEY_PLACEHOLDER";
        #endregion
    }
}
