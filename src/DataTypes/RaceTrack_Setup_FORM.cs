using System;
using System.Globalization;
using System.Threading;
using System.Windows.Forms;
using Valralio.SDM;

namespace Valralio.DataTypes
{
    /// <summary>
    /// Edits the configuration's track: name, country, start and finish coordinates, length and
    /// whether it is an open circuit, or takes them from a known track. Numbers are entered with a
    /// '.' decimal point. OK writes them to the track; a value that is not a number is refused.
    /// </summary>
    public class RaceTrack_Setup_FORM : Form
    {
        private readonly RaceTrack track;
        private readonly ComboBox known = new ComboBox();
        private readonly TextBox[] boxes = new TextBox[7];
        private readonly CheckBox open_box = new CheckBox();
        private static readonly string[] names = { "Name", "Country", "Start latitude", "Start longitude", "Finish latitude", "Finish longitude", "Length [m]" };
        public bool result = false;

        public RaceTrack_Setup_FORM(ref RaceTrack _track)
        {
            track = _track;
            Text = "Track Setup";
            Width = 420;
            Height = 400;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;

            // Initialise_Tracks sets this thread's decimal separator from a hidden string; the
            // culture is put back so no later number on this thread is formatted with it.
            CultureInfo culture = Thread.CurrentThread.CurrentCulture;
            try
            {
                RaceTracks.Initialise_Tracks();
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = culture;
            }

            Label known_label = new Label();
            known_label.Text = "Known track";
            known_label.SetBounds(10, 14, 120, 20);
            known.DropDownStyle = ComboBoxStyle.DropDownList;
            known.SetBounds(140, 10, 250, 24);
            foreach (RaceTrack item in RaceTracks.tracklist)
                known.Items.Add(item.COUNTRY + " - " + item.NAME);
            known.SelectedIndexChanged += (s, e) => Show_Track((RaceTrack)RaceTracks.tracklist[known.SelectedIndex]);
            Controls.Add(known_label);
            Controls.Add(known);

            for (int i = 0; i < boxes.Length; i++)
            {
                Label label = new Label();
                label.Text = names[i];
                label.SetBounds(10, 48 + i * 30, 120, 20);
                boxes[i] = new TextBox();
                boxes[i].SetBounds(140, 44 + i * 30, 250, 24);
                Controls.Add(label);
                Controls.Add(boxes[i]);
            }
            open_box.Text = "Open circuit";
            open_box.SetBounds(140, 44 + 7 * 30, 200, 24);
            Controls.Add(open_box);

            Button ok = new Button();
            ok.Text = "OK";
            ok.SetBounds(220, 320, 80, 28);
            ok.Click += (s, e) => { if (Apply()) { result = true; Close(); } };
            Button cancel = new Button();
            cancel.Text = "Cancel";
            cancel.SetBounds(310, 320, 80, 28);
            cancel.Click += (s, e) => Close();
            Controls.Add(ok);
            Controls.Add(cancel);

            Show_Track(track);
        }

        private void Show_Track(RaceTrack source)
        {
            boxes[0].Text = source.trackname;
            boxes[1].Text = source.country;
            boxes[2].Text = source.start_latitude.ToString(CultureInfo.InvariantCulture);
            boxes[3].Text = source.start_longtitude.ToString(CultureInfo.InvariantCulture);
            boxes[4].Text = source.finish_latitude.ToString(CultureInfo.InvariantCulture);
            boxes[5].Text = source.finish_longtitude.ToString(CultureInfo.InvariantCulture);
            boxes[6].Text = source.length.ToString(CultureInfo.InvariantCulture);
            open_box.Checked = source.open;
        }

        /// <summary>
        /// Writes the boxes to the track; false, with a message, when a number does not parse.
        /// </summary>
        public bool Apply()
        {
            double[] numbers = new double[5];
            for (int i = 0; i < 5; i++)
            {
                if (!double.TryParse(boxes[i + 2].Text, NumberStyles.Float, CultureInfo.InvariantCulture, out numbers[i]))
                {
                    MessageBox.Show("'" + boxes[i + 2].Text + "' is not a number for " + names[i + 2] + ".", Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            track.trackname = boxes[0].Text;
            track.country = boxes[1].Text;
            track.start_latitude = numbers[0];
            track.start_longtitude = numbers[1];
            track.finish_latitude = numbers[2];
            track.finish_longtitude = numbers[3];
            track.length = numbers[4];
            track.open = open_box.Checked;
            return true;
        }
    }
}
