/*
 * Runs a DevExpress wizard dialog that edits one Project. The first page sets the project type,
 * the comments and which linked records to include. Later pages show the linked track, event,
 * driver, vehicle and engine. Each record page has a select button, which takes the result of the
 * matching db.Select_ call, and an add button, which opens an edit form, stores the new record
 * with db.AddTrack and the like, and links it. Both buttons write straight into myproject and then
 * refresh that page's read-only fields through the matching load_ method.
 * xtraWizard_SelectedPageChanging skips record pages whose include toggle is off, and Finish
 * copies the comments and type into myproject and sets save_project_changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Valralio;
using Valralio.FormHelpers;

namespace Valralio.DataBase
{
    /// <summary>
    /// Borderless form centered on its parent, whose only child is xtraWizard docked to fill it;
    /// the edited project and the save flag are public fields.
    /// </summary>
    public class ProjectWizard : Form
    {
        /// <summary>
        /// Holds seven pages in the order wzp_one, wzp_two, wzp_three, wzp_track, wzp_event,
        /// wzp_driver, wzp_completed, and that order is the index used by
        /// xtraWizard_SelectedPageChanging.
        /// </summary>
        private DevExpress.XtraWizard.WizardControl xtraWizard;
        /// <summary>
        /// Page index 0, with the type buttons, the include toggles and the comment memo.
        /// </summary>
        private DevExpress.XtraWizard.WelcomeWizardPage wzp_one;
        /// <summary>
        /// Page index 1, with the track group and its select and add buttons.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wzp_two;
        /// <summary>
        /// Page index 6, which shows memo_completed.
        /// </summary>
        private DevExpress.XtraWizard.CompletionWizardPage wzp_completed;
        /// <summary>
        /// Page index 2, with the event group.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wzp_three;
        private DevExpress.XtraEditors.GroupControl groupControl_type;
        /// <summary>
        /// The five type buttons share GroupIndex 1, so checking one unchecks the others, and
        /// checkbutton_other starts checked.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton checkButton_testdiagnose;
        private DevExpress.XtraEditors.CheckButton checkButton_testsetting;
        private DevExpress.XtraEditors.CheckButton checkButton_test;
        private DevExpress.XtraEditors.CheckButton checkButton_development;
        private DevExpress.XtraEditors.GroupControl groupControl_include;
        /// <summary>
        /// The include toggles have no GroupIndex, so each one toggles on its own. All start
        /// checked, and their states decide which record pages the wizard visits.
        /// </summary>
        private DevExpress.XtraEditors.CheckButton radio_engine;
        private DevExpress.XtraEditors.CheckButton radio_track;
        private DevExpress.XtraEditors.CheckButton radio_event;
        private DevExpress.XtraEditors.CheckButton radio_driver;
        private DevExpress.XtraEditors.CheckButton radio_vehicle;
        private DevExpress.XtraEditors.GroupControl groupControl_comments;
        /// <summary>
        /// Starts with the text from bv.eia(20620), and updateproject stores its text as Comments.
        /// </summary>
        private DevExpress.XtraEditors.MemoEdit memo_comments_all;
        /// <summary>
        /// Page index 3, with the driver group and its select and add buttons.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wzp_track;
        /// <summary>
        /// Page index 4, with the vehicle group.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wzp_event;
        /// <summary>
        /// Page index 5, with the engine group.
        /// </summary>
        private DevExpress.XtraWizard.WizardPage wzp_driver;
        private DevExpress.XtraEditors.SimpleButton simpleButton_selecttrack;
        private DevExpress.XtraEditors.GroupControl groupControl_track;
        private DevExpress.XtraEditors.LabelControl label_track_name;
        private DevExpress.XtraEditors.TextEdit textedit_track_name;
        private DevExpress.XtraEditors.SpinEdit spin_track_lat;
        private DevExpress.XtraEditors.LabelControl label_track_long;
        private DevExpress.XtraEditors.LabelControl label_track_lat;
        private DevExpress.XtraEditors.LabelControl label_track_country;
        private DevExpress.XtraEditors.SpinEdit spin_track_long;
        private DevExpress.XtraEditors.LabelControl label_track_comments;
        private DevExpress.XtraEditors.TextEdit textedit_track_comments;
        private DevExpress.XtraEditors.LabelControl label_track_type;
        private DevExpress.XtraEditors.LabelControl label_track_beacon;
        private DevExpress.XtraEditors.GroupControl groupControl_startfinish;
        private DevExpress.XtraEditors.SpinEdit spin_startline_long;
        private DevExpress.XtraEditors.SpinEdit spin_startline_lat;
        private DevExpress.XtraEditors.LabelControl label_startline_long;
        private DevExpress.XtraEditors.LabelControl label_startline_lat;
        private DevExpress.XtraEditors.SpinEdit spin_finishline_long;
        private DevExpress.XtraEditors.SpinEdit spin_finishline_lat;
        private DevExpress.XtraEditors.LabelControl label_finishline_long;
        private DevExpress.XtraEditors.LabelControl label_finishline_lat;
        private DevExpress.XtraEditors.GroupControl groupControl_event;
        private DevExpress.XtraEditors.LabelControl label_event_end;
        private DevExpress.XtraEditors.LabelControl label_event_start;
        private DevExpress.XtraEditors.LabelControl label_event_name;
        private DevExpress.XtraEditors.TextEdit textedit_event_name_comment;
        private DevExpress.XtraEditors.SimpleButton simpleButton_selectevent;
        private DevExpress.XtraEditors.GroupControl groupControl_driver;
        private DevExpress.XtraEditors.TextEdit memo_driverinformation;
        private DevExpress.XtraEditors.LabelControl label_driver_comments;
        private DevExpress.XtraEditors.LabelControl label_driver_birthdate;
        private DevExpress.XtraEditors.LabelControl label_driver_name;
        private DevExpress.XtraEditors.TextEdit textedit_drivername;
        private DevExpress.XtraEditors.SimpleButton simpleButton_selectdriver;
        private DevExpress.XtraEditors.GroupControl groupControl_vehicle;
        private DevExpress.XtraEditors.TextEdit memo_vehicleinformation;
        private DevExpress.XtraEditors.LabelControl label_vehicle_comments;
        private DevExpress.XtraEditors.LabelControl label_vehicle_licenceplate;
        private DevExpress.XtraEditors.LabelControl label_vehicle_name;
        private DevExpress.XtraEditors.TextEdit textedit_vehiclename;
        private DevExpress.XtraEditors.SimpleButton simpleButton_selectvehicle;
        private DevExpress.XtraEditors.TextEdit textedit_type;
        private DevExpress.XtraEditors.LabelControl label_vehicle_type;
        private DevExpress.XtraEditors.TextEdit textedit_licenceplate;
        private DevExpress.XtraEditors.GroupControl groupControl_engine;
        private DevExpress.XtraEditors.TextEdit textedit_enginebuild;
        private DevExpress.XtraEditors.LabelControl label_engine_type;
        private DevExpress.XtraEditors.TextEdit memo_engineinformation;
        private DevExpress.XtraEditors.LabelControl label_engine_comments;
        private DevExpress.XtraEditors.LabelControl label_engine_build;
        private DevExpress.XtraEditors.LabelControl label_engine_name;
        private DevExpress.XtraEditors.TextEdit textedit_enginename;
        private DevExpress.XtraEditors.SimpleButton simpleButton_selectengine;
        private DevExpress.XtraEditors.SpinEdit spin_enginekm;
        private DevExpress.XtraEditors.SpinEdit spin_enginehours;
        private DevExpress.XtraEditors.LabelControl label_engine_hours;
        private DevExpress.XtraEditors.LabelControl label_engine_km;
        private DevExpress.XtraEditors.MemoEdit memo_completed;
        private DevExpress.XtraEditors.CheckButton checkbutton_other;
        private DevExpress.XtraEditors.SimpleButton simpleButton_addtrack;
        private DevExpress.XtraEditors.SimpleButton simpleButton_addevent;
        private DevExpress.XtraEditors.SimpleButton simpleButton_adddriver;
        private DevExpress.XtraEditors.SimpleButton simpleButton_addvehicle;
        private DevExpress.XtraEditors.SimpleButton simpleButton_addengine;
        private DevExpress.XtraEditors.DateEdit dateedit_event_end;
        private DevExpress.XtraEditors.DateEdit dateedit_event_start;
        private DevExpress.XtraEditors.DateEdit dateedit_driverbirthdate;
        private DevExpress.XtraEditors.TextEdit textedit_track_country;
        private DevExpress.XtraEditors.TextEdit textedit_track_type;
        private DevExpress.XtraEditors.TextEdit textEdit_trackBeacon;
        private DevExpress.XtraEditors.TextEdit textedit_enginetype;

        /// <summary>
        /// Replaced by the constructor's editproject argument. The select and add handlers set its
        /// Track, Event, Driver, Vehicle and Engine as soon as the user picks or creates one, not
        /// at Finish.
        /// </summary>
        public Project myproject = new Project();
        /// <summary>
        /// Set true only by updateproject, which runs on Finish.
        /// </summary>
        public bool save_project_changes = false;

        /// <summary>
        /// Decides the wizard title, whether the controls are filled from the project, and whether
        /// Finish stamps CreationDate.
        /// </summary>
        bool isnewproject = true;
        public string projectComment = "";

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// InitializeComponent must run before the title is set and before the load calls, since
        /// both touch the controls it creates. For a new project the designer defaults stay, so all
        /// five record pages are included and the other type button is checked.
        /// </summary>
        public ProjectWizard(Project editproject, bool _isnewproject)
        {
            myproject = editproject;
            InitializeComponent();
            isnewproject = _isnewproject;

            if (isnewproject)
            {
                xtraWizard.Text = bv.eia(21295);
            }
            else
            {
                xtraWizard.Text = bv.eia(21264);
                // loadlatestmyproject sets the type buttons and include toggles from the project,
                // and the load_ calls after it fill each record page, skipping null records.
                loadlatestmyproject();
                load_track();
                load_event();
                load_driver();
                load_vehicle();
                load_engine();
            }
        }

        /// <summary>
        /// Replaces the page the wizard proposed with the nearest page in the chosen direction
        /// whose toggle is on, so unchecked record pages are skipped going forward and back.
        /// </summary>
        private void xtraWizard_SelectedPageChanging(object _sender, DevExpress.XtraWizard.WizardPageChangingEventArgs _k)
        {
            int pageamount = 7;
            int nextpage = 0;
            int currentpage = 0;
            // Indexes 0 and 6 are always on, and 1 to 5 follow the toggles for track, event,
            // driver, vehicle and engine, matching the page index order.
            bool[] pagetoggle = new bool[pageamount];
            pagetoggle[0] = true;
            pagetoggle[1] = radio_track.Checked;
            pagetoggle[2] = radio_event.Checked;
            pagetoggle[3] = radio_driver.Checked;
            pagetoggle[4] = radio_vehicle.Checked;
            pagetoggle[5] = radio_engine.Checked;
            pagetoggle[6] = true;

            // Maps the page being left to its index; a page that matches none leaves currentpage
            // at 0.
            if (_k.PrevPage == wzp_one)
            {
                currentpage = 0;
            }
            else if (_k.PrevPage == wzp_two)
            {
                currentpage = 1;
            }
            else if (_k.PrevPage == wzp_three)
            {
                currentpage = 2;
            }
            else if (_k.PrevPage == wzp_track)
            {
                currentpage = 3;
            }
            else if (_k.PrevPage == wzp_event)
            {
                currentpage = 4;
            }
            else if (_k.PrevPage == wzp_driver)
            {
                currentpage = 5;
            }
            else if (_k.PrevPage == wzp_completed)
            {
                currentpage = 6;
            }
            
            // A direction other than Forward or Backward keeps this index, so the switch sends the
            // wizard back to the page being left.
            nextpage = currentpage;

            // The forward scan stops at the first enabled index above the current one, and because
            // index 6 is always on it stops by 6. For example, with only vehicle toggled and
            // leaving page 0, indexes 1, 2 and 3 are off and 4 is on, so wzp_event is shown.
            if (_k.Direction == DevExpress.XtraWizard.Direction.Forward)
            {
                int m = 0;
                for (m = currentpage + 1; m < pageamount; m++)
                {
                    if (pagetoggle[m] == true)
                    {
                        break;
                    }
                }

                // Leaving page 6 forward gives 7, which no case handles, so _k.Page keeps the
                // wizard's own choice.
                nextpage = m;
            }

            else if (_k.Direction == DevExpress.XtraWizard.Direction.Backward)
            {
                int m = 0;
                // The backward scan mirrors the forward one and stops by index 0. For example,
                // with engine off and vehicle on, going back from the completion page checks 5
                // (off) and then 4 (on), which lands on wzp_event.
                for (m = currentpage - 1; m >= 0; m--)
                {
                    if (pagetoggle[m] == true)
                    {
                        break;
                    }
                }

                // Going back from page 0 gives -1, which no case handles, so _k.Page is left as
                // the wizard set it.
                nextpage = m;
            }
            
            switch (nextpage)
            {
                case 0:
                    _k.Page = wzp_one;
                    break;
                case 1:
                    _k.Page = wzp_two;
                    break;
                case 2:
                    _k.Page = wzp_three;
                    break;
                case 3:
                    _k.Page = wzp_track;
                    break;
                case 4:
                    _k.Page = wzp_event;
                    break;
                case 5:
                    _k.Page = wzp_driver;
                    break;
                case 6:
                    _k.Page = wzp_completed;
                    break;
            }
        }

        /// <summary>
        /// Does not set _e.Cancel, so Finish is never held back here.
        /// </summary>
        private void xtraWizard_FinishClick(object _sender, CancelEventArgs _e)
        {
            updateproject();
        }

        /// <summary>
        /// Writes only the comments, the type and, for a new project, CreationDate; the linked
        /// records were already set on myproject by the select and add handlers.
        /// </summary>
        private void updateproject()
        {
            myproject.Comments = memo_comments_all.Text;
            // Comments that start with the text from bv.eia(17628) are saved as empty.
            if (myproject.Comments.StartsWith(bv.eia(17628)))
            {
                myproject.Comments = "";
            }
            // The first checked button in this order wins. If none is checked, the type falls back
            // to the same value as the other button, matching loadlatestmyproject's fallback.
            if (checkbutton_other.Checked)
            {
                myproject.Type = bv.eia(17604);
            }
            else if (checkButton_development.Checked)
            {
                myproject.Type = bv.eia(17595);
            }
            else if (checkButton_test.Checked)
            {
                myproject.Type = bv.eia(17587);
            }
            else if (checkButton_testsetting.Checked)
            {
                myproject.Type = bv.eia(17590);
            }
            else if (checkButton_testdiagnose.Checked)
            {
                myproject.Type = bv.eia(17583);
            }
            else
            {
                myproject.Type = bv.eia(17604);
            }
            if (isnewproject)
            {
                // An existing project keeps its CreationDate.
                myproject.CreationDate = DateTime.Now;
            }
            save_project_changes = true;
        }

        private void xtraWizard_CancelClick(object _sender, CancelEventArgs _e)
        {
            // Cancel writes nothing back, so save_project_changes stays false.
        }

        /// <summary>
        /// Dims this form with a 0.6 overlay while db.Select_Track runs, then stores the result as
        /// the track and refreshes the fields. When the result is null, load_track writes nothing,
        /// so the fields keep their earlier values.
        /// </summary>
        private void simpleButton_selecttrack_Click(object sender, EventArgs e)
        {
            FormDim dim = new FormDim(this, 0.6);
            dim.Shadow();
            myproject.Track = db.Select_Track();
            load_track();
            // Brings the wizard forward before the overlay is closed.
            BringToFront();
            dim.Close();
        }

        /// <summary>
        /// Same pattern as the track select, for the event.
        /// </summary>
        private void simpleButton_selectevent_Click(object sender, EventArgs e)
        {
            FormDim dim = new FormDim(this, 0.6);
            dim.Shadow();
            myproject.Event = db.Select_Event();
            load_event();
            BringToFront();
            dim.Close();
        }

        /// <summary>
        /// Same pattern as the track select, for the driver.
        /// </summary>
        private void simpleButton_selectdriver_Click(object sender, EventArgs e)
        {
            FormDim dim = new FormDim(this, 0.6);
            dim.Shadow();
            myproject.Driver = db.Select_Driver();
            load_driver();
            BringToFront();
            dim.Close();
        }

        /// <summary>
        /// Same pattern as the track select, for the vehicle.
        /// </summary>
        private void simpleButton_selectvehicle_Click(object sender, EventArgs e)
        {
            FormDim dim = new FormDim(this, 0.6);
            dim.Shadow();
            myproject.Vehicle = db.Select_Vehicle();
            load_vehicle();
            BringToFront();
            dim.Close();
        }

        /// <summary>
        /// Same pattern as the track select, for the engine.
        /// </summary>
        private void simpleButton_selectengine_Click(object sender, EventArgs e)
        {
            FormDim dim = new FormDim(this, 0.6);
            dim.Shadow();
            myproject.Engine = db.Select_Engine();
            load_engine();
            BringToFront();

            dim.Close();
        }

        
        /// <summary>
        /// Shows Track_Edit in an XtraDialog. Only on OK is a Track built from its controls, stored
        /// with db.AddTrack and linked to the project; any other result changes nothing.
        /// </summary>
        private void track_add(object sender, EventArgs e)
        {
            FormDim aux = new FormDim(this, 0.6);
            aux.Shadow();
            Track_Edit frm = new Track_Edit();

            DialogResult result;
            result = DevExpress.XtraEditors.XtraDialog.Show(frm, bv.eia(17570));
            if (result == DialogResult.OK)
            {
                Track t = new Track();

                t.Name = frm.tx_name.Text;
                // An empty country or beacon selection is stored as an empty string rather than
                // null.
                if (frm.cb_country.SelectedItem != null)
                {
                    t.Location = frm.cb_country.SelectedItem.ToString();
                }
                else
                {
                    t.Location = "";
                }

                // The editor values are decimals and Track holds doubles, so each coordinate is
                // cast.
                t.Location_Latitude = (double)frm.nm_lat.Value;
                t.Location_Longitude = (double)frm.nm_long.Value;
                t.Comments = frm.tx_comments.Text;

                if (frm.cb_beacon.SelectedItem != null)
                {
                    t.Beacon = frm.cb_beacon.SelectedItem.ToString();
                }
                else
                {
                    t.Beacon = "";
                }

                t.Startline_Latitude = (double)frm.nm_start_lat.Value;
                t.Startline_Longitude = (double)frm.nm_start_long.Value;
                t.Finishline_Latitude = (double)frm.nm_finish_lat.Value;
                t.Finishline_Longitude = (double)frm.nm_finish_long.Value;

                // The record is stored before it is linked, so the project refers to the same
                // instance passed to db.AddTrack.
                db.AddTrack(t);

                myproject.Track = t;
                load_track(); 
            }
            BringToFront();

            aux.Close();
        }

        /// <summary>
        /// Same flow as track_add, for an event, whose name and comment share the single field
        /// Name_Comments.
        /// </summary>
        private void event_add(object sender, EventArgs e)
        {
            FormDim aux = new FormDim(this, 0.6);
            aux.Shadow();
            Event_Edit frm = new Event_Edit();

            DialogResult result;
            result = DevExpress.XtraEditors.XtraDialog.Show(frm, bv.eia(17566));
            if (result == DialogResult.OK)
            {
                Event ev = new Event();

                ev.Name_Comments = frm.tx_name.Text;
                ev.StartDate = frm.dateEdit_start.DateTime;
                ev.EndDate = frm.dateEdit_end.DateTime;

                db.AddEvent(ev);

                myproject.Event = ev;
                load_event();
            }
            BringToFront();

            aux.Close();
        }

        /// <summary>
        /// Same flow as track_add, for a driver, copying name, birth date and comment.
        /// </summary>
        private void driver_add(object sender, EventArgs e)
        {
            FormDim aux = new FormDim(this, 0.6);
            aux.Shadow();
            Driver_Edit frm = new Driver_Edit();

            DialogResult result;
            result = DevExpress.XtraEditors.XtraDialog.Show(frm, bv.eia(17546));
            if (result == DialogResult.OK)
            {
                Driver dr = new Driver();

                dr.Name = frm.tx_name.Text;
                dr.BirthDate = frm.dateEdit_birthdate.DateTime;
                dr.Comments = frm.tx_comment.Text;

                db.AddDriver(dr);

                myproject.Driver = dr;
                load_driver();
            }
            BringToFront();

            aux.Close();
        }

        /// <summary>
        /// Same flow as track_add, for a vehicle, whose fields are all copied as plain text.
        /// </summary>
        private void vehicle_add(object sender, EventArgs e)
        {
            FormDim aux = new FormDim(this, 0.6);
            aux.Shadow();
            Vehicle_Edit frm = new Vehicle_Edit();

            DialogResult result;
            result = DevExpress.XtraEditors.XtraDialog.Show(frm, bv.eia(17529));
            if (result == DialogResult.OK)
            {
                Vehicle vh = new Vehicle();

                vh.Name = frm.tx_name.Text;
                vh.Licence_Plate = frm.tx_licence_plate.Text;
                vh.Type = frm.tx_type.Text;
                vh.Comments = frm.tx_comments.Text;                

                db.AddVehicle(vh);

                myproject.Vehicle = vh;
                load_vehicle();
            }
            BringToFront();

            aux.Close();
        }

        /// <summary>
        /// Same flow as track_add, for an engine.
        /// </summary>
        private void engine_add(object sender, EventArgs e)
        {
            FormDim aux = new FormDim(this, 0.6);
            aux.Shadow();
            Engine_Edit frm = new Engine_Edit();

            DialogResult result;
            result = DevExpress.XtraEditors.XtraDialog.Show(frm, bv.eia(17527));
            if (result == DialogResult.OK)
            {
                Engine eg = new Engine();

                eg.Name = frm.tx_name.Text;
                // An empty type selection is stored as an empty string.
                if (frm.cb_type.SelectedItem != null)
                {
                    eg.Type = frm.cb_type.SelectedItem.ToString();
                }
                else
                {
                    eg.Type = "";
                }
                eg.Build = frm.tx_build.Text;
                // KM and Hours are cast from the editors' decimals to doubles.
                eg.KM = (double)frm.nm_km.Value;
                eg.Hours = (double)frm.nm_hours.Value;
                eg.Comments = frm.tx_comments.Text;                

                db.AddEngine(eg);

                myproject.Engine = eg;
                load_engine();
            }
            BringToFront();

            aux.Close();
        }

        /// <summary>
        /// Clears all five type buttons first, then checks the one whose bv.eia text equals Type. A
        /// null or unmatched type checks the other button, just as updateproject falls back to the
        /// other value.
        /// </summary>
        private void loadlatestmyproject()
        {
            memo_comments_all.Text = myproject.Comments;

            checkbutton_other.Checked = false;
            checkButton_development.Checked = false;
            checkButton_test.Checked = false;
            checkButton_testsetting.Checked = false;
            checkButton_testdiagnose.Checked = false;

            string type = myproject.Type;
            if (type == bv.eia(17604))
            {
                checkbutton_other.Checked = true;
            }
            else if (type == bv.eia(17595))
            {
                checkButton_development.Checked = true;
            }
            else if (type == bv.eia(17587))
            {
                checkButton_test.Checked = true;
            }
            else if (type == bv.eia(17590))
            {
                checkButton_testsetting.Checked = true;
            }
            else if (type == bv.eia(17583))
            {
                checkButton_testdiagnose.Checked = true;
            }
            else
            {
                checkbutton_other.Checked = true;
            }

            // Each include toggle is on exactly when the project already has that record, so the
            // wizard skips the pages for missing records.
            if (myproject.Track != null)
            {
                radio_track.Checked = true;
            }
            else
            {
                radio_track.Checked = false;
            }

            if (myproject.Event != null)
            {
                radio_event.Checked = true;
            }
            else
            {
                radio_event.Checked = false;
            }

            if (myproject.Driver != null)
            {
                radio_driver.Checked = true;
            }
            else
            {
                radio_driver.Checked = false;
            }

            if (myproject.Vehicle != null)
            {
                radio_vehicle.Checked = true;
            }
            else
            {
                radio_vehicle.Checked = false;
            }

            if (myproject.Engine != null)
            {
                radio_engine.Checked = true;
            }
            else
            {
                radio_engine.Checked = false;
            }
        }
        /// <summary>
        /// Copies the track into the read-only fields and does nothing when no track is set. The
        /// double-to-decimal casts throw OverflowException for values decimal cannot hold, such as
        /// NaN or infinity.
        /// </summary>
        private void load_track()
        {
            if (myproject.Track != null)
            {
                textedit_track_name.Text = myproject.Track.Name;
                textedit_track_country.Text = myproject.Track.Location;
                spin_track_lat.Value = (decimal)myproject.Track.Location_Latitude;
                spin_track_long.Value = (decimal)myproject.Track.Location_Longitude;
                textedit_track_type.Text = myproject.Track.TrackType;
                textedit_track_comments.Text = myproject.Track.Comments;
                textEdit_trackBeacon.Text = myproject.Track.Beacon;

                spin_startline_lat.Value = (decimal)myproject.Track.Startline_Latitude;
                spin_startline_long.Value = (decimal)myproject.Track.Startline_Longitude;
                spin_finishline_lat.Value = (decimal)myproject.Track.Finishline_Latitude;
                spin_finishline_long.Value = (decimal)myproject.Track.Finishline_Longitude;

            }
        }
        /// <summary>
        /// Shows the event's name or comment and its dates, or does nothing when no event is set.
        /// </summary>
        private void load_event()
        {
            if (myproject.Event != null)
            {
                textedit_event_name_comment.Text = myproject.Event.Name_Comments;
                dateedit_event_start.DateTime = myproject.Event.StartDate;
                dateedit_event_end.DateTime = myproject.Event.EndDate;
            }
        }
        /// <summary>
        /// Shows the driver's name, birth date and comments, or does nothing when no driver is set.
        /// </summary>
        private void load_driver()
        {
            if (myproject.Driver != null)
            {
                textedit_drivername.Text = myproject.Driver.Name;
                dateedit_driverbirthdate.DateTime = myproject.Driver.BirthDate;
                memo_driverinformation.Text = myproject.Driver.Comments;
            }
        }
        /// <summary>
        /// Shows the vehicle's name, plate, type and comments, or does nothing when no vehicle is
        /// set.
        /// </summary>
        private void load_vehicle()
        {
            if (myproject.Vehicle != null)
            {
                textedit_vehiclename.Text = myproject.Vehicle.Name;
                textedit_licenceplate.Text = myproject.Vehicle.Licence_Plate;
                textedit_type.Text = myproject.Vehicle.Type;
                memo_vehicleinformation.Text = myproject.Vehicle.Comments;
            }
        }
        /// <summary>
        /// Shows the engine's fields, or does nothing when no engine is set.
        /// </summary>
        private void load_engine()
        {
            if (myproject.Engine != null)
            {
                textedit_enginename.Text = myproject.Engine.Name;
                textedit_enginetype.Text = myproject.Engine.Type;
                textedit_enginebuild.Text = myproject.Engine.Build;
                // KM and Hours are cast from double to decimal, which throws OverflowException for
                // NaN or infinity.
                spin_enginekm.Value = (decimal)myproject.Engine.KM;
                spin_enginehours.Value = (decimal)myproject.Engine.Hours;
                memo_engineinformation.Text = myproject.Engine.Comments;
            }
        }

        /// <summary>
        /// components is disposed only when it exists and disposal is explicit, and base.Dispose
        /// then disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds every control, wires the wizard and button events, and sets the defaults the rest
        /// of the class relies on. All include toggles and checkbutton_other start checked, the
        /// type buttons share GroupIndex 1, and every record field is read-only. The coordinate
        /// editors are limited to -180 to 180, because decimal(new int[] {180, 0, 0, -2147483648})
        /// is -180: the last element carries the sign bit.
        /// </summary>
        private void InitializeComponent()
        {
            xtraWizard = new DevExpress.XtraWizard.WizardControl();
            wzp_one = new DevExpress.XtraWizard.WelcomeWizardPage();
            groupControl_comments = new DevExpress.XtraEditors.GroupControl();
            memo_comments_all = new DevExpress.XtraEditors.MemoEdit();
            groupControl_include = new DevExpress.XtraEditors.GroupControl();
            radio_vehicle = new DevExpress.XtraEditors.CheckButton();
            radio_engine = new DevExpress.XtraEditors.CheckButton();
            radio_track = new DevExpress.XtraEditors.CheckButton();
            radio_event = new DevExpress.XtraEditors.CheckButton();
            radio_driver = new DevExpress.XtraEditors.CheckButton();
            groupControl_type = new DevExpress.XtraEditors.GroupControl();
            checkbutton_other = new DevExpress.XtraEditors.CheckButton();
            checkButton_testdiagnose = new DevExpress.XtraEditors.CheckButton();
            checkButton_development = new DevExpress.XtraEditors.CheckButton();
            checkButton_test = new DevExpress.XtraEditors.CheckButton();
            checkButton_testsetting = new DevExpress.XtraEditors.CheckButton();
            wzp_two = new DevExpress.XtraWizard.WizardPage();
            simpleButton_addtrack = new DevExpress.XtraEditors.SimpleButton();
            groupControl_startfinish = new DevExpress.XtraEditors.GroupControl();
            spin_finishline_long = new DevExpress.XtraEditors.SpinEdit();
            spin_finishline_lat = new DevExpress.XtraEditors.SpinEdit();
            label_finishline_long = new DevExpress.XtraEditors.LabelControl();
            label_finishline_lat = new DevExpress.XtraEditors.LabelControl();
            spin_startline_long = new DevExpress.XtraEditors.SpinEdit();
            spin_startline_lat = new DevExpress.XtraEditors.SpinEdit();
            label_startline_long = new DevExpress.XtraEditors.LabelControl();
            label_startline_lat = new DevExpress.XtraEditors.LabelControl();
            simpleButton_selecttrack = new DevExpress.XtraEditors.SimpleButton();
            groupControl_track = new DevExpress.XtraEditors.GroupControl();
            textEdit_trackBeacon = new DevExpress.XtraEditors.TextEdit();
            textedit_track_type = new DevExpress.XtraEditors.TextEdit();
            textedit_track_country = new DevExpress.XtraEditors.TextEdit();
            label_track_beacon = new DevExpress.XtraEditors.LabelControl();
            label_track_type = new DevExpress.XtraEditors.LabelControl();
            spin_track_long = new DevExpress.XtraEditors.SpinEdit();
            label_track_comments = new DevExpress.XtraEditors.LabelControl();
            textedit_track_comments = new DevExpress.XtraEditors.TextEdit();
            spin_track_lat = new DevExpress.XtraEditors.SpinEdit();
            label_track_long = new DevExpress.XtraEditors.LabelControl();
            label_track_lat = new DevExpress.XtraEditors.LabelControl();
            label_track_country = new DevExpress.XtraEditors.LabelControl();
            label_track_name = new DevExpress.XtraEditors.LabelControl();
            textedit_track_name = new DevExpress.XtraEditors.TextEdit();
            wzp_completed = new DevExpress.XtraWizard.CompletionWizardPage();
            memo_completed = new DevExpress.XtraEditors.MemoEdit();
            wzp_three = new DevExpress.XtraWizard.WizardPage();
            simpleButton_addevent = new DevExpress.XtraEditors.SimpleButton();
            groupControl_event = new DevExpress.XtraEditors.GroupControl();
            dateedit_event_end = new DevExpress.XtraEditors.DateEdit();
            dateedit_event_start = new DevExpress.XtraEditors.DateEdit();
            label_event_end = new DevExpress.XtraEditors.LabelControl();
            label_event_start = new DevExpress.XtraEditors.LabelControl();
            label_event_name = new DevExpress.XtraEditors.LabelControl();
            textedit_event_name_comment = new DevExpress.XtraEditors.TextEdit();
            simpleButton_selectevent = new DevExpress.XtraEditors.SimpleButton();
            wzp_track = new DevExpress.XtraWizard.WizardPage();
            simpleButton_adddriver = new DevExpress.XtraEditors.SimpleButton();
            groupControl_driver = new DevExpress.XtraEditors.GroupControl();
            dateedit_driverbirthdate = new DevExpress.XtraEditors.DateEdit();
            memo_driverinformation = new DevExpress.XtraEditors.TextEdit();
            label_driver_comments = new DevExpress.XtraEditors.LabelControl();
            label_driver_birthdate = new DevExpress.XtraEditors.LabelControl();
            label_driver_name = new DevExpress.XtraEditors.LabelControl();
            textedit_drivername = new DevExpress.XtraEditors.TextEdit();
            simpleButton_selectdriver = new DevExpress.XtraEditors.SimpleButton();
            wzp_event = new DevExpress.XtraWizard.WizardPage();
            simpleButton_addvehicle = new DevExpress.XtraEditors.SimpleButton();
            groupControl_vehicle = new DevExpress.XtraEditors.GroupControl();
            textedit_type = new DevExpress.XtraEditors.TextEdit();
            label_vehicle_type = new DevExpress.XtraEditors.LabelControl();
            textedit_licenceplate = new DevExpress.XtraEditors.TextEdit();
            memo_vehicleinformation = new DevExpress.XtraEditors.TextEdit();
            label_vehicle_comments = new DevExpress.XtraEditors.LabelControl();
            label_vehicle_licenceplate = new DevExpress.XtraEditors.LabelControl();
            label_vehicle_name = new DevExpress.XtraEditors.LabelControl();
            textedit_vehiclename = new DevExpress.XtraEditors.TextEdit();
            simpleButton_selectvehicle = new DevExpress.XtraEditors.SimpleButton();
            wzp_driver = new DevExpress.XtraWizard.WizardPage();
            simpleButton_addengine = new DevExpress.XtraEditors.SimpleButton();
            groupControl_engine = new DevExpress.XtraEditors.GroupControl();
            textedit_enginetype = new DevExpress.XtraEditors.TextEdit();
            spin_enginehours = new DevExpress.XtraEditors.SpinEdit();
            label_engine_hours = new DevExpress.XtraEditors.LabelControl();
            spin_enginekm = new DevExpress.XtraEditors.SpinEdit();
            label_engine_km = new DevExpress.XtraEditors.LabelControl();
            textedit_enginebuild = new DevExpress.XtraEditors.TextEdit();
            label_engine_type = new DevExpress.XtraEditors.LabelControl();
            memo_engineinformation = new DevExpress.XtraEditors.TextEdit();
            label_engine_build = new DevExpress.XtraEditors.LabelControl();
            label_engine_comments = new DevExpress.XtraEditors.LabelControl();
            label_engine_name = new DevExpress.XtraEditors.LabelControl();
            textedit_enginename = new DevExpress.XtraEditors.TextEdit();
            simpleButton_selectengine = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(xtraWizard)).BeginInit();
            xtraWizard.SuspendLayout();
            wzp_one.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_comments)).BeginInit();
            groupControl_comments.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(memo_comments_all.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl_include)).BeginInit();
            groupControl_include.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_type)).BeginInit();
            groupControl_type.SuspendLayout();
            wzp_two.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_startfinish)).BeginInit();
            groupControl_startfinish.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(spin_finishline_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_finishline_lat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_startline_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_startline_lat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl_track)).BeginInit();
            groupControl_track.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textEdit_trackBeacon.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_country.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_track_long.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_comments.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_track_lat.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_name.Properties)).BeginInit();
            wzp_completed.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(memo_completed.Properties)).BeginInit();
            wzp_three.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_event)).BeginInit();
            groupControl_event.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_end.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_end.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_start.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_start.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_event_name_comment.Properties)).BeginInit();
            wzp_track.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_driver)).BeginInit();
            groupControl_driver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(dateedit_driverbirthdate.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_driverbirthdate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memo_driverinformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_drivername.Properties)).BeginInit();
            wzp_event.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_vehicle)).BeginInit();
            groupControl_vehicle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textedit_type.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_licenceplate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memo_vehicleinformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_vehiclename.Properties)).BeginInit();
            wzp_driver.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(groupControl_engine)).BeginInit();
            groupControl_engine.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginetype.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_enginehours.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(spin_enginekm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginebuild.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(memo_engineinformation.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginename.Properties)).BeginInit();
            SuspendLayout();
            // 
            // xtraWizard
            // 
            xtraWizard.AnimationInterval = 100;
            xtraWizard.CancelText = bv.eia(20733);
            xtraWizard.Controls.Add(wzp_one);
            xtraWizard.Controls.Add(wzp_two);
            xtraWizard.Controls.Add(wzp_completed);
            xtraWizard.Controls.Add(wzp_three);
            xtraWizard.Controls.Add(wzp_track);
            xtraWizard.Controls.Add(wzp_event);
            xtraWizard.Controls.Add(wzp_driver);
            xtraWizard.Dock = System.Windows.Forms.DockStyle.Fill;
            xtraWizard.Location = new System.Drawing.Point(0, 0);
            xtraWizard.Name = bv.eia(20722);
            xtraWizard.Pages.AddRange(new DevExpress.XtraWizard.BaseWizardPage[] {
            wzp_one,
            wzp_two,
            wzp_three,
            wzp_track,
            wzp_event,
            wzp_driver,
            wzp_completed});
            xtraWizard.Size = new System.Drawing.Size(743, 404);
            xtraWizard.Text = bv.eia(20719);
            xtraWizard.UseAcceptButton = false;
            xtraWizard.WizardStyle = DevExpress.XtraWizard.WizardStyle.WizardAero;
            xtraWizard.SelectedPageChanging += new DevExpress.XtraWizard.WizardPageChangingEventHandler(xtraWizard_SelectedPageChanging);
            xtraWizard.CancelClick += new System.ComponentModel.CancelEventHandler(xtraWizard_CancelClick);
            xtraWizard.FinishClick += new System.ComponentModel.CancelEventHandler(xtraWizard_FinishClick);
            // 
            // wzp_one
            // 
            wzp_one.Controls.Add(groupControl_comments);
            wzp_one.Controls.Add(groupControl_include);
            wzp_one.Controls.Add(groupControl_type);
            wzp_one.Name = bv.eia(20700);
            wzp_one.Size = new System.Drawing.Size(683, 236);
            wzp_one.Text = bv.eia(20682);
            // 
            // groupControl_comments
            // 
            groupControl_comments.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_comments.AppearanceCaption.Options.UseFont = true;
            groupControl_comments.Controls.Add(memo_comments_all);
            groupControl_comments.Location = new System.Drawing.Point(303, 14);
            groupControl_comments.Name = bv.eia(20655);
            groupControl_comments.Padding = new System.Windows.Forms.Padding(3);
            groupControl_comments.Size = new System.Drawing.Size(357, 207);
            groupControl_comments.TabIndex = 2;
            groupControl_comments.Text = bv.eia(20637);
            // 
            // memo_comments_all
            // 
            memo_comments_all.Dock = System.Windows.Forms.DockStyle.Fill;
            memo_comments_all.EditValue = bv.eia(20620);
            memo_comments_all.Location = new System.Drawing.Point(5, 24);
            memo_comments_all.Name = bv.eia(20571);
            memo_comments_all.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            memo_comments_all.Properties.Appearance.Options.UseFont = true;
            memo_comments_all.Size = new System.Drawing.Size(347, 178);
            memo_comments_all.TabIndex = 0;
            // 
            // groupControl_include
            // 
            groupControl_include.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_include.AppearanceCaption.Options.UseFont = true;
            groupControl_include.Controls.Add(radio_vehicle);
            groupControl_include.Controls.Add(radio_engine);
            groupControl_include.Controls.Add(radio_track);
            groupControl_include.Controls.Add(radio_event);
            groupControl_include.Controls.Add(radio_driver);
            groupControl_include.Location = new System.Drawing.Point(165, 14);
            groupControl_include.Name = bv.eia(20558);
            groupControl_include.Size = new System.Drawing.Size(115, 207);
            groupControl_include.TabIndex = 1;
            groupControl_include.Text = bv.eia(20540);
            // 
            // radio_vehicle
            // 
            radio_vehicle.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            radio_vehicle.Appearance.Options.UseFont = true;
            radio_vehicle.Checked = true;
            radio_vehicle.Location = new System.Drawing.Point(5, 132);
            radio_vehicle.Name = bv.eia(20523);
            radio_vehicle.Size = new System.Drawing.Size(100, 30);
            radio_vehicle.TabIndex = 4;
            radio_vehicle.TabStop = false;
            radio_vehicle.Text = bv.eia(20506);
            // 
            // radio_engine
            // 
            radio_engine.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            radio_engine.Appearance.Options.UseFont = true;
            radio_engine.Checked = true;
            radio_engine.Location = new System.Drawing.Point(5, 168);
            radio_engine.Name = bv.eia(20489);
            radio_engine.Size = new System.Drawing.Size(100, 30);
            radio_engine.TabIndex = 3;
            radio_engine.TabStop = false;
            radio_engine.Text = bv.eia(20985);
            // 
            // radio_track
            // 
            radio_track.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            radio_track.Appearance.Options.UseFont = true;
            radio_track.Checked = true;
            radio_track.Location = new System.Drawing.Point(5, 24);
            radio_track.Name = bv.eia(20981);
            radio_track.Size = new System.Drawing.Size(100, 30);
            radio_track.TabIndex = 0;
            radio_track.TabStop = false;
            radio_track.Text = bv.eia(20962);
            // 
            // radio_event
            // 
            radio_event.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            radio_event.Appearance.Options.UseFont = true;
            radio_event.Checked = true;
            radio_event.Location = new System.Drawing.Point(5, 60);
            radio_event.Name = bv.eia(20959);
            radio_event.Size = new System.Drawing.Size(100, 30);
            radio_event.TabIndex = 1;
            radio_event.TabStop = false;
            radio_event.Text = bv.eia(20940);
            // 
            // radio_driver
            // 
            radio_driver.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            radio_driver.Appearance.Options.UseFont = true;
            radio_driver.Checked = true;
            radio_driver.Location = new System.Drawing.Point(5, 96);
            radio_driver.Name = bv.eia(20921);
            radio_driver.Size = new System.Drawing.Size(100, 30);
            radio_driver.TabIndex = 2;
            radio_driver.TabStop = false;
            radio_driver.Text = bv.eia(20905);
            // 
            // groupControl_type
            // 
            groupControl_type.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_type.AppearanceCaption.Options.UseFont = true;
            groupControl_type.Controls.Add(checkbutton_other);
            groupControl_type.Controls.Add(checkButton_testdiagnose);
            groupControl_type.Controls.Add(checkButton_development);
            groupControl_type.Controls.Add(checkButton_test);
            groupControl_type.Controls.Add(checkButton_testsetting);
            groupControl_type.Location = new System.Drawing.Point(13, 14);
            groupControl_type.Name = bv.eia(32536);
            groupControl_type.Size = new System.Drawing.Size(115, 207);
            groupControl_type.TabIndex = 0;
            groupControl_type.Text = bv.eia(20901);
            // 
            // checkbutton_other
            // 
            checkbutton_other.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            checkbutton_other.Appearance.Options.UseFont = true;
            checkbutton_other.Checked = true;
            checkbutton_other.GroupIndex = 1;
            checkbutton_other.Location = new System.Drawing.Point(5, 25);
            checkbutton_other.Name = bv.eia(17506);
            checkbutton_other.Size = new System.Drawing.Size(100, 30);
            checkbutton_other.TabIndex = 4;
            checkbutton_other.Text = bv.eia(20878);
            // 
            // checkButton_testdiagnose
            // 
            checkButton_testdiagnose.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            checkButton_testdiagnose.Appearance.Options.UseFont = true;
            checkButton_testdiagnose.GroupIndex = 1;
            checkButton_testdiagnose.Location = new System.Drawing.Point(5, 168);
            checkButton_testdiagnose.Name = bv.eia(17501);
            checkButton_testdiagnose.Size = new System.Drawing.Size(100, 30);
            checkButton_testdiagnose.TabIndex = 3;
            checkButton_testdiagnose.TabStop = false;
            checkButton_testdiagnose.Text = bv.eia(20848);
            // 
            // checkButton_development
            // 
            checkButton_development.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            checkButton_development.Appearance.Options.UseFont = true;
            checkButton_development.GroupIndex = 1;
            checkButton_development.Location = new System.Drawing.Point(5, 60);
            checkButton_development.Name = bv.eia(17494);
            checkButton_development.Size = new System.Drawing.Size(100, 30);
            checkButton_development.TabIndex = 0;
            checkButton_development.TabStop = false;
            checkButton_development.Text = bv.eia(20827);
            // 
            // checkButton_test
            // 
            checkButton_test.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            checkButton_test.Appearance.Options.UseFont = true;
            checkButton_test.GroupIndex = 1;
            checkButton_test.Location = new System.Drawing.Point(5, 96);
            checkButton_test.Name = bv.eia(17474);
            checkButton_test.Size = new System.Drawing.Size(100, 30);
            checkButton_test.TabIndex = 1;
            checkButton_test.TabStop = false;
            checkButton_test.Text = bv.eia(20805);
            // 
            // checkButton_testsetting
            // 
            checkButton_testsetting.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            checkButton_testsetting.Appearance.Options.UseFont = true;
            checkButton_testsetting.GroupIndex = 1;
            checkButton_testsetting.Location = new System.Drawing.Point(5, 132);
            checkButton_testsetting.Name = bv.eia(17469);
            checkButton_testsetting.Size = new System.Drawing.Size(100, 30);
            checkButton_testsetting.TabIndex = 2;
            checkButton_testsetting.TabStop = false;
            checkButton_testsetting.Text = bv.eia(20778);
            // 
            // wzp_two
            // 
            wzp_two.Controls.Add(simpleButton_addtrack);
            wzp_two.Controls.Add(groupControl_startfinish);
            wzp_two.Controls.Add(simpleButton_selecttrack);
            wzp_two.Controls.Add(groupControl_track);
            wzp_two.Name = bv.eia(20774);
            wzp_two.Size = new System.Drawing.Size(683, 236);
            wzp_two.Text = bv.eia(20747);
            // 
            // simpleButton_addtrack
            // 
            simpleButton_addtrack.Location = new System.Drawing.Point(162, 3);
            simpleButton_addtrack.Name = bv.eia(17462);
            simpleButton_addtrack.Size = new System.Drawing.Size(153, 21);
            simpleButton_addtrack.TabIndex = 4;
            simpleButton_addtrack.Text = bv.eia(22251);
            simpleButton_addtrack.Click += new System.EventHandler(track_add);
            // 
            // groupControl_startfinish
            // 
            groupControl_startfinish.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_startfinish.AppearanceCaption.Options.UseFont = true;
            groupControl_startfinish.Controls.Add(spin_finishline_long);
            groupControl_startfinish.Controls.Add(spin_finishline_lat);
            groupControl_startfinish.Controls.Add(label_finishline_long);
            groupControl_startfinish.Controls.Add(label_finishline_lat);
            groupControl_startfinish.Controls.Add(spin_startline_long);
            groupControl_startfinish.Controls.Add(spin_startline_lat);
            groupControl_startfinish.Controls.Add(label_startline_long);
            groupControl_startfinish.Controls.Add(label_startline_lat);
            groupControl_startfinish.Location = new System.Drawing.Point(346, 3);
            groupControl_startfinish.Name = bv.eia(22244);
            groupControl_startfinish.Size = new System.Drawing.Size(337, 231);
            groupControl_startfinish.TabIndex = 3;
            groupControl_startfinish.Text = bv.eia(22226);
            // 
            // spin_finishline_long
            // 
            spin_finishline_long.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_finishline_long.Location = new System.Drawing.Point(111, 89);
            spin_finishline_long.Name = bv.eia(17434);
            spin_finishline_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_finishline_long.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_finishline_long.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_finishline_long.Properties.ReadOnly = true;
            spin_finishline_long.Size = new System.Drawing.Size(100, 20);
            spin_finishline_long.TabIndex = 13;
            // 
            // spin_finishline_lat
            // 
            spin_finishline_lat.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_finishline_lat.Location = new System.Drawing.Point(5, 89);
            spin_finishline_lat.Name = bv.eia(17409);
            spin_finishline_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_finishline_lat.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_finishline_lat.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_finishline_lat.Properties.ReadOnly = true;
            spin_finishline_lat.Size = new System.Drawing.Size(100, 20);
            spin_finishline_lat.TabIndex = 12;
            // 
            // label_finishline_long
            // 
            label_finishline_long.Location = new System.Drawing.Point(111, 70);
            label_finishline_long.Name = bv.eia(22107);
            label_finishline_long.Size = new System.Drawing.Size(77, 13);
            label_finishline_long.TabIndex = 11;
            label_finishline_long.Text = bv.eia(22089);
            // 
            // label_finishline_lat
            // 
            label_finishline_lat.Location = new System.Drawing.Point(10, 70);
            label_finishline_lat.Name = bv.eia(22072);
            label_finishline_lat.Size = new System.Drawing.Size(69, 13);
            label_finishline_lat.TabIndex = 10;
            label_finishline_lat.Text = bv.eia(22070);
            // 
            // spin_startline_long
            // 
            spin_startline_long.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_startline_long.Location = new System.Drawing.Point(111, 44);
            spin_startline_long.Name = bv.eia(17909);
            spin_startline_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_startline_long.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_startline_long.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_startline_long.Properties.ReadOnly = true;
            spin_startline_long.Size = new System.Drawing.Size(100, 20);
            spin_startline_long.TabIndex = 9;
            // 
            // spin_startline_lat
            // 
            spin_startline_lat.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_startline_lat.Location = new System.Drawing.Point(5, 44);
            spin_startline_lat.Name = bv.eia(17881);
            spin_startline_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_startline_lat.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_startline_lat.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_startline_lat.Properties.ReadOnly = true;
            spin_startline_lat.Size = new System.Drawing.Size(100, 20);
            spin_startline_lat.TabIndex = 6;
            // 
            // label_startline_long
            // 
            label_startline_long.Location = new System.Drawing.Point(111, 25);
            label_startline_long.Name = bv.eia(22026);
            label_startline_long.Size = new System.Drawing.Size(74, 13);
            label_startline_long.TabIndex = 5;
            label_startline_long.Text = bv.eia(22523);
            // 
            // label_startline_lat
            // 
            label_startline_lat.Location = new System.Drawing.Point(10, 25);
            label_startline_lat.Name = bv.eia(22507);
            label_startline_lat.Size = new System.Drawing.Size(66, 13);
            label_startline_lat.TabIndex = 4;
            label_startline_lat.Text = bv.eia(22488);
            // 
            // simpleButton_selecttrack
            // 
            simpleButton_selecttrack.Location = new System.Drawing.Point(3, 3);
            simpleButton_selecttrack.Name = bv.eia(17866);
            simpleButton_selecttrack.Size = new System.Drawing.Size(153, 21);
            simpleButton_selecttrack.TabIndex = 2;
            simpleButton_selecttrack.Text = bv.eia(22471);
            simpleButton_selecttrack.Click += new System.EventHandler(simpleButton_selecttrack_Click);
            // 
            // groupControl_track
            // 
            groupControl_track.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_track.AppearanceCaption.Options.UseFont = true;
            groupControl_track.Controls.Add(textEdit_trackBeacon);
            groupControl_track.Controls.Add(textedit_track_type);
            groupControl_track.Controls.Add(textedit_track_country);
            groupControl_track.Controls.Add(label_track_beacon);
            groupControl_track.Controls.Add(label_track_type);
            groupControl_track.Controls.Add(spin_track_long);
            groupControl_track.Controls.Add(label_track_comments);
            groupControl_track.Controls.Add(textedit_track_comments);
            groupControl_track.Controls.Add(spin_track_lat);
            groupControl_track.Controls.Add(label_track_long);
            groupControl_track.Controls.Add(label_track_lat);
            groupControl_track.Controls.Add(label_track_country);
            groupControl_track.Controls.Add(label_track_name);
            groupControl_track.Controls.Add(textedit_track_name);
            groupControl_track.Location = new System.Drawing.Point(3, 30);
            groupControl_track.Name = bv.eia(22440);
            groupControl_track.Size = new System.Drawing.Size(337, 204);
            groupControl_track.TabIndex = 1;
            groupControl_track.Text = bv.eia(22438);
            // 
            // textEdit_trackBeacon
            // 
            textEdit_trackBeacon.Enabled = false;
            textEdit_trackBeacon.Location = new System.Drawing.Point(5, 179);
            textEdit_trackBeacon.Name = bv.eia(17846);
            textEdit_trackBeacon.Properties.ReadOnly = true;
            textEdit_trackBeacon.Size = new System.Drawing.Size(104, 20);
            textEdit_trackBeacon.TabIndex = 16;
            // 
            // textedit_track_type
            // 
            textedit_track_type.Enabled = false;
            textedit_track_type.Location = new System.Drawing.Point(228, 88);
            textedit_track_type.Name = bv.eia(17830);
            textedit_track_type.Properties.ReadOnly = true;
            textedit_track_type.Size = new System.Drawing.Size(104, 20);
            textedit_track_type.TabIndex = 15;
            // 
            // textedit_track_country
            // 
            textedit_track_country.Enabled = false;
            textedit_track_country.Location = new System.Drawing.Point(228, 43);
            textedit_track_country.Name = bv.eia(17812);
            textedit_track_country.Properties.ReadOnly = true;
            textedit_track_country.Size = new System.Drawing.Size(104, 20);
            textedit_track_country.TabIndex = 14;
            // 
            // label_track_beacon
            // 
            label_track_beacon.Location = new System.Drawing.Point(5, 159);
            label_track_beacon.Name = bv.eia(22407);
            label_track_beacon.Size = new System.Drawing.Size(35, 13);
            label_track_beacon.TabIndex = 12;
            label_track_beacon.Text = bv.eia(22389);
            // 
            // label_track_type
            // 
            label_track_type.Location = new System.Drawing.Point(228, 69);
            label_track_type.Name = bv.eia(22358);
            label_track_type.Size = new System.Drawing.Size(24, 13);
            label_track_type.TabIndex = 10;
            label_track_type.Text = bv.eia(22340);
            // 
            // spin_track_long
            // 
            spin_track_long.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_track_long.Location = new System.Drawing.Point(122, 88);
            spin_track_long.Name = bv.eia(17799);
            spin_track_long.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_track_long.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_track_long.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_track_long.Properties.ReadOnly = true;
            spin_track_long.Size = new System.Drawing.Size(100, 20);
            spin_track_long.TabIndex = 9;
            // 
            // label_track_comments
            // 
            label_track_comments.Location = new System.Drawing.Point(5, 114);
            label_track_comments.Name = bv.eia(22325);
            label_track_comments.Size = new System.Drawing.Size(45, 13);
            label_track_comments.TabIndex = 8;
            label_track_comments.Text = bv.eia(22307);
            // 
            // textedit_track_comments
            // 
            textedit_track_comments.Location = new System.Drawing.Point(5, 133);
            textedit_track_comments.Name = bv.eia(17781);
            textedit_track_comments.Properties.ReadOnly = true;
            textedit_track_comments.Size = new System.Drawing.Size(322, 20);
            textedit_track_comments.TabIndex = 7;
            // 
            // spin_track_lat
            // 
            spin_track_lat.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_track_lat.Location = new System.Drawing.Point(5, 88);
            spin_track_lat.Name = bv.eia(17764);
            spin_track_lat.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_track_lat.Properties.MaxValue = new decimal(new int[] { 180, 0, 0, 0 });
            spin_track_lat.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_track_lat.Properties.ReadOnly = true;
            spin_track_lat.Size = new System.Drawing.Size(100, 20);
            spin_track_lat.TabIndex = 6;
            // 
            // label_track_long
            // 
            label_track_long.Location = new System.Drawing.Point(122, 69);
            label_track_long.Name = bv.eia(22287);
            label_track_long.Size = new System.Drawing.Size(47, 13);
            label_track_long.TabIndex = 5;
            label_track_long.Text = bv.eia(21757);
            // 
            // label_track_lat
            // 
            label_track_lat.Location = new System.Drawing.Point(5, 69);
            label_track_lat.Name = bv.eia(21751);
            label_track_lat.Size = new System.Drawing.Size(39, 13);
            label_track_lat.TabIndex = 4;
            label_track_lat.Text = bv.eia(21733);
            // 
            // label_track_country
            // 
            label_track_country.Location = new System.Drawing.Point(227, 24);
            label_track_country.Name = bv.eia(21724);
            label_track_country.Size = new System.Drawing.Size(40, 13);
            label_track_country.TabIndex = 3;
            label_track_country.Text = bv.eia(17747);
            // 
            // label_track_name
            // 
            label_track_name.Location = new System.Drawing.Point(5, 24);
            label_track_name.Name = bv.eia(21680);
            label_track_name.Size = new System.Drawing.Size(27, 13);
            label_track_name.TabIndex = 1;
            label_track_name.Text = bv.eia(25454);
            // 
            // textedit_track_name
            // 
            textedit_track_name.Enabled = false;
            textedit_track_name.Location = new System.Drawing.Point(5, 43);
            textedit_track_name.Name = bv.eia(17738);
            textedit_track_name.Properties.ReadOnly = true;
            textedit_track_name.Size = new System.Drawing.Size(216, 20);
            textedit_track_name.TabIndex = 0;
            // 
            // wzp_completed
            // 
            wzp_completed.Controls.Add(memo_completed);
            wzp_completed.Name = bv.eia(21656);
            wzp_completed.Size = new System.Drawing.Size(683, 236);
            // 
            // memo_completed
            // 
            memo_completed.Dock = System.Windows.Forms.DockStyle.Fill;
            memo_completed.EditValue = bv.eia(21643);
            memo_completed.Location = new System.Drawing.Point(0, 0);
            memo_completed.Name = bv.eia(21566);
            memo_completed.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 12F);
            memo_completed.Properties.Appearance.ForeColor = System.Drawing.SystemColors.Highlight;
            memo_completed.Properties.Appearance.Options.UseFont = true;
            memo_completed.Properties.Appearance.Options.UseForeColor = true;
            memo_completed.Properties.ScrollBars = System.Windows.Forms.ScrollBars.None;
            memo_completed.Size = new System.Drawing.Size(683, 236);
            memo_completed.TabIndex = 1;
            // 
            // wzp_three
            // 
            wzp_three.Controls.Add(simpleButton_addevent);
            wzp_three.Controls.Add(groupControl_event);
            wzp_three.Controls.Add(simpleButton_selectevent);
            wzp_three.Name = bv.eia(21544);
            wzp_three.Size = new System.Drawing.Size(683, 236);
            wzp_three.Text = bv.eia(21542);
            // 
            // simpleButton_addevent
            // 
            simpleButton_addevent.Location = new System.Drawing.Point(162, 3);
            simpleButton_addevent.Name = bv.eia(17720);
            simpleButton_addevent.Size = new System.Drawing.Size(153, 21);
            simpleButton_addevent.TabIndex = 5;
            simpleButton_addevent.Text = bv.eia(22251);
            simpleButton_addevent.Click += new System.EventHandler(event_add);
            // 
            // groupControl_event
            // 
            groupControl_event.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_event.AppearanceCaption.Options.UseFont = true;
            groupControl_event.Controls.Add(dateedit_event_end);
            groupControl_event.Controls.Add(dateedit_event_start);
            groupControl_event.Controls.Add(label_event_end);
            groupControl_event.Controls.Add(label_event_start);
            groupControl_event.Controls.Add(label_event_name);
            groupControl_event.Controls.Add(textedit_event_name_comment);
            groupControl_event.Location = new System.Drawing.Point(3, 30);
            groupControl_event.Name = bv.eia(21510);
            groupControl_event.Size = new System.Drawing.Size(233, 204);
            groupControl_event.TabIndex = 4;
            groupControl_event.Text = bv.eia(22004);
            // 
            // dateedit_event_end
            // 
            dateedit_event_end.EditValue = null;
            dateedit_event_end.Location = new System.Drawing.Point(5, 146);
            dateedit_event_end.Margin = new System.Windows.Forms.Padding(2);
            dateedit_event_end.Name = bv.eia(17708);
            dateedit_event_end.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_event_end.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_event_end.Properties.ReadOnly = true;
            dateedit_event_end.Size = new System.Drawing.Size(216, 20);
            dateedit_event_end.TabIndex = 7;
            // 
            // dateedit_event_start
            // 
            dateedit_event_start.EditValue = null;
            dateedit_event_start.Location = new System.Drawing.Point(5, 89);
            dateedit_event_start.Margin = new System.Windows.Forms.Padding(2);
            dateedit_event_start.Name = bv.eia(17681);
            dateedit_event_start.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_event_start.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_event_start.Properties.ReadOnly = true;
            dateedit_event_start.Size = new System.Drawing.Size(216, 20);
            dateedit_event_start.TabIndex = 6;
            // 
            // label_event_end
            // 
            label_event_end.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_event_end.Appearance.Options.UseFont = true;
            label_event_end.Location = new System.Drawing.Point(5, 126);
            label_event_end.Name = bv.eia(21974);
            label_event_end.Size = new System.Drawing.Size(50, 14);
            label_event_end.TabIndex = 5;
            label_event_end.Text = bv.eia(21959);
            // 
            // label_event_start
            // 
            label_event_start.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_event_start.Appearance.Options.UseFont = true;
            label_event_start.Location = new System.Drawing.Point(5, 69);
            label_event_start.Name = bv.eia(21950);
            label_event_start.Size = new System.Drawing.Size(57, 14);
            label_event_start.TabIndex = 4;
            label_event_start.Text = bv.eia(21935);
            // 
            // label_event_name
            // 
            label_event_name.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_event_name.Appearance.Options.UseFont = true;
            label_event_name.Location = new System.Drawing.Point(5, 24);
            label_event_name.Name = bv.eia(21912);
            label_event_name.Size = new System.Drawing.Size(31, 14);
            label_event_name.TabIndex = 1;
            label_event_name.Text = bv.eia(25454);
            // 
            // textedit_event_name_comment
            // 
            textedit_event_name_comment.Location = new System.Drawing.Point(5, 43);
            textedit_event_name_comment.Name = bv.eia(17668);
            textedit_event_name_comment.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_event_name_comment.Properties.Appearance.Options.UseFont = true;
            textedit_event_name_comment.Properties.ReadOnly = true;
            textedit_event_name_comment.Size = new System.Drawing.Size(216, 20);
            textedit_event_name_comment.TabIndex = 0;
            // 
            // simpleButton_selectevent
            // 
            simpleButton_selectevent.Location = new System.Drawing.Point(3, 3);
            simpleButton_selectevent.Name = bv.eia(19186);
            simpleButton_selectevent.Size = new System.Drawing.Size(153, 21);
            simpleButton_selectevent.TabIndex = 3;
            simpleButton_selectevent.Text = bv.eia(22471);
            simpleButton_selectevent.Click += new System.EventHandler(simpleButton_selectevent_Click);
            // 
            // wzp_track
            // 
            wzp_track.Controls.Add(simpleButton_adddriver);
            wzp_track.Controls.Add(groupControl_driver);
            wzp_track.Controls.Add(simpleButton_selectdriver);
            wzp_track.Name = bv.eia(21873);
            wzp_track.Size = new System.Drawing.Size(683, 236);
            wzp_track.Text = bv.eia(20905);
            // 
            // simpleButton_adddriver
            // 
            simpleButton_adddriver.Location = new System.Drawing.Point(162, 5);
            simpleButton_adddriver.Name = bv.eia(19166);
            simpleButton_adddriver.Size = new System.Drawing.Size(153, 21);
            simpleButton_adddriver.TabIndex = 7;
            simpleButton_adddriver.Text = bv.eia(22251);
            simpleButton_adddriver.Click += new System.EventHandler(driver_add);
            // 
            // groupControl_driver
            // 
            groupControl_driver.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_driver.AppearanceCaption.Options.UseFont = true;
            groupControl_driver.Controls.Add(dateedit_driverbirthdate);
            groupControl_driver.Controls.Add(memo_driverinformation);
            groupControl_driver.Controls.Add(label_driver_comments);
            groupControl_driver.Controls.Add(label_driver_birthdate);
            groupControl_driver.Controls.Add(label_driver_name);
            groupControl_driver.Controls.Add(textedit_drivername);
            groupControl_driver.Location = new System.Drawing.Point(3, 32);
            groupControl_driver.Name = bv.eia(21843);
            groupControl_driver.Size = new System.Drawing.Size(233, 202);
            groupControl_driver.TabIndex = 6;
            groupControl_driver.Text = bv.eia(21825);
            // 
            // dateedit_driverbirthdate
            // 
            dateedit_driverbirthdate.EditValue = null;
            dateedit_driverbirthdate.Location = new System.Drawing.Point(5, 89);
            dateedit_driverbirthdate.Margin = new System.Windows.Forms.Padding(2);
            dateedit_driverbirthdate.Name = bv.eia(19141);
            dateedit_driverbirthdate.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_driverbirthdate.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            dateedit_driverbirthdate.Properties.ReadOnly = true;
            dateedit_driverbirthdate.Size = new System.Drawing.Size(216, 20);
            dateedit_driverbirthdate.TabIndex = 7;
            // 
            // memo_driverinformation
            // 
            memo_driverinformation.Location = new System.Drawing.Point(5, 146);
            memo_driverinformation.Name = bv.eia(19119);
            memo_driverinformation.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            memo_driverinformation.Properties.Appearance.Options.UseFont = true;
            memo_driverinformation.Properties.ReadOnly = true;
            memo_driverinformation.Size = new System.Drawing.Size(216, 20);
            memo_driverinformation.TabIndex = 6;
            // 
            // label_driver_comments
            // 
            label_driver_comments.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_driver_comments.Appearance.Options.UseFont = true;
            label_driver_comments.Location = new System.Drawing.Point(5, 126);
            label_driver_comments.Name = bv.eia(21797);
            label_driver_comments.Size = new System.Drawing.Size(53, 14);
            label_driver_comments.TabIndex = 5;
            label_driver_comments.Text = bv.eia(22307);
            // 
            // label_driver_birthdate
            // 
            label_driver_birthdate.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_driver_birthdate.Appearance.Options.UseFont = true;
            label_driver_birthdate.Location = new System.Drawing.Point(5, 69);
            label_driver_birthdate.Name = bv.eia(21778);
            label_driver_birthdate.Size = new System.Drawing.Size(55, 14);
            label_driver_birthdate.TabIndex = 4;
            label_driver_birthdate.Text = bv.eia(21763);
            // 
            // label_driver_name
            // 
            label_driver_name.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_driver_name.Appearance.Options.UseFont = true;
            label_driver_name.Location = new System.Drawing.Point(5, 24);
            label_driver_name.Name = bv.eia(23292);
            label_driver_name.Size = new System.Drawing.Size(31, 14);
            label_driver_name.TabIndex = 1;
            label_driver_name.Text = bv.eia(25454);
            // 
            // textedit_drivername
            // 
            textedit_drivername.Location = new System.Drawing.Point(5, 43);
            textedit_drivername.Name = bv.eia(19089);
            textedit_drivername.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_drivername.Properties.Appearance.Options.UseFont = true;
            textedit_drivername.Properties.ReadOnly = true;
            textedit_drivername.Size = new System.Drawing.Size(216, 20);
            textedit_drivername.TabIndex = 0;
            // 
            // simpleButton_selectdriver
            // 
            simpleButton_selectdriver.Location = new System.Drawing.Point(3, 5);
            simpleButton_selectdriver.Name = bv.eia(19086);
            simpleButton_selectdriver.Size = new System.Drawing.Size(153, 21);
            simpleButton_selectdriver.TabIndex = 5;
            simpleButton_selectdriver.Text = bv.eia(22471);
            simpleButton_selectdriver.Click += new System.EventHandler(simpleButton_selectdriver_Click);
            // 
            // wzp_event
            // 
            wzp_event.Controls.Add(simpleButton_addvehicle);
            wzp_event.Controls.Add(groupControl_vehicle);
            wzp_event.Controls.Add(simpleButton_selectvehicle);
            wzp_event.Name = bv.eia(23253);
            wzp_event.Size = new System.Drawing.Size(683, 236);
            wzp_event.Text = bv.eia(20506);
            // 
            // simpleButton_addvehicle
            // 
            simpleButton_addvehicle.Location = new System.Drawing.Point(163, 4);
            simpleButton_addvehicle.Name = bv.eia(19053);
            simpleButton_addvehicle.Size = new System.Drawing.Size(153, 21);
            simpleButton_addvehicle.TabIndex = 9;
            simpleButton_addvehicle.Text = bv.eia(22251);
            simpleButton_addvehicle.Click += new System.EventHandler(vehicle_add);
            // 
            // groupControl_vehicle
            // 
            groupControl_vehicle.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_vehicle.AppearanceCaption.Options.UseFont = true;
            groupControl_vehicle.Controls.Add(textedit_type);
            groupControl_vehicle.Controls.Add(label_vehicle_type);
            groupControl_vehicle.Controls.Add(textedit_licenceplate);
            groupControl_vehicle.Controls.Add(memo_vehicleinformation);
            groupControl_vehicle.Controls.Add(label_vehicle_comments);
            groupControl_vehicle.Controls.Add(label_vehicle_licenceplate);
            groupControl_vehicle.Controls.Add(label_vehicle_name);
            groupControl_vehicle.Controls.Add(textedit_vehiclename);
            groupControl_vehicle.Location = new System.Drawing.Point(3, 31);
            groupControl_vehicle.Name = bv.eia(23222);
            groupControl_vehicle.Size = new System.Drawing.Size(313, 203);
            groupControl_vehicle.TabIndex = 8;
            groupControl_vehicle.Text = bv.eia(23204);
            // 
            // textedit_type
            // 
            textedit_type.Location = new System.Drawing.Point(128, 89);
            textedit_type.Name = bv.eia(19027);
            textedit_type.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_type.Properties.Appearance.Options.UseFont = true;
            textedit_type.Properties.ReadOnly = true;
            textedit_type.Size = new System.Drawing.Size(180, 20);
            textedit_type.TabIndex = 9;
            // 
            // label_vehicle_type
            // 
            label_vehicle_type.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_vehicle_type.Appearance.Options.UseFont = true;
            label_vehicle_type.Location = new System.Drawing.Point(128, 69);
            label_vehicle_type.Name = bv.eia(23182);
            label_vehicle_type.Size = new System.Drawing.Size(28, 14);
            label_vehicle_type.TabIndex = 8;
            label_vehicle_type.Text = bv.eia(22340);
            // 
            // textedit_licenceplate
            // 
            textedit_licenceplate.Location = new System.Drawing.Point(5, 89);
            textedit_licenceplate.Name = bv.eia(19011);
            textedit_licenceplate.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_licenceplate.Properties.Appearance.Options.UseFont = true;
            textedit_licenceplate.Properties.ReadOnly = true;
            textedit_licenceplate.Size = new System.Drawing.Size(102, 20);
            textedit_licenceplate.TabIndex = 7;
            // 
            // memo_vehicleinformation
            // 
            memo_vehicleinformation.Location = new System.Drawing.Point(5, 146);
            memo_vehicleinformation.Name = bv.eia(18986);
            memo_vehicleinformation.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            memo_vehicleinformation.Properties.Appearance.Options.UseFont = true;
            memo_vehicleinformation.Properties.ReadOnly = true;
            memo_vehicleinformation.Size = new System.Drawing.Size(303, 20);
            memo_vehicleinformation.TabIndex = 6;
            // 
            // label_vehicle_comments
            // 
            label_vehicle_comments.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_vehicle_comments.Appearance.Options.UseFont = true;
            label_vehicle_comments.Location = new System.Drawing.Point(5, 126);
            label_vehicle_comments.Name = bv.eia(23139);
            label_vehicle_comments.Size = new System.Drawing.Size(53, 14);
            label_vehicle_comments.TabIndex = 5;
            label_vehicle_comments.Text = bv.eia(22307);
            // 
            // label_vehicle_licenceplate
            // 
            label_vehicle_licenceplate.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_vehicle_licenceplate.Appearance.Options.UseFont = true;
            label_vehicle_licenceplate.Location = new System.Drawing.Point(5, 69);
            label_vehicle_licenceplate.Name = bv.eia(23120);
            label_vehicle_licenceplate.Size = new System.Drawing.Size(72, 14);
            label_vehicle_licenceplate.TabIndex = 4;
            label_vehicle_licenceplate.Text = bv.eia(23105);
            // 
            // label_vehicle_name
            // 
            label_vehicle_name.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_vehicle_name.Appearance.Options.UseFont = true;
            label_vehicle_name.Location = new System.Drawing.Point(5, 24);
            label_vehicle_name.Name = bv.eia(23103);
            label_vehicle_name.Size = new System.Drawing.Size(31, 14);
            label_vehicle_name.TabIndex = 1;
            label_vehicle_name.Text = bv.eia(25454);
            // 
            // textedit_vehiclename
            // 
            textedit_vehiclename.Location = new System.Drawing.Point(5, 43);
            textedit_vehiclename.Name = bv.eia(18975);
            textedit_vehiclename.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_vehiclename.Properties.Appearance.Options.UseFont = true;
            textedit_vehiclename.Properties.ReadOnly = true;
            textedit_vehiclename.Size = new System.Drawing.Size(303, 20);
            textedit_vehiclename.TabIndex = 0;
            // 
            // simpleButton_selectvehicle
            // 
            simpleButton_selectvehicle.Location = new System.Drawing.Point(3, 4);
            simpleButton_selectvehicle.Name = bv.eia(18959);
            simpleButton_selectvehicle.Size = new System.Drawing.Size(153, 21);
            simpleButton_selectvehicle.TabIndex = 7;
            simpleButton_selectvehicle.Text = bv.eia(22471);
            simpleButton_selectvehicle.Click += new System.EventHandler(simpleButton_selectvehicle_Click);
            // 
            // wzp_driver
            // 
            wzp_driver.Controls.Add(simpleButton_addengine);
            wzp_driver.Controls.Add(groupControl_engine);
            wzp_driver.Controls.Add(simpleButton_selectengine);
            wzp_driver.Name = bv.eia(23060);
            wzp_driver.Size = new System.Drawing.Size(683, 236);
            wzp_driver.Text = bv.eia(20985);
            // 
            // simpleButton_addengine
            // 
            simpleButton_addengine.Location = new System.Drawing.Point(163, 4);
            simpleButton_addengine.Name = bv.eia(19437);
            simpleButton_addengine.Size = new System.Drawing.Size(153, 21);
            simpleButton_addengine.TabIndex = 11;
            simpleButton_addengine.Text = bv.eia(22251);
            simpleButton_addengine.Click += new System.EventHandler(engine_add);
            // 
            // groupControl_engine
            // 
            groupControl_engine.AppearanceCaption.Font = new System.Drawing.Font(bv.eia(32483), 10F);
            groupControl_engine.AppearanceCaption.Options.UseFont = true;
            groupControl_engine.Controls.Add(textedit_enginetype);
            groupControl_engine.Controls.Add(spin_enginehours);
            groupControl_engine.Controls.Add(label_engine_hours);
            groupControl_engine.Controls.Add(spin_enginekm);
            groupControl_engine.Controls.Add(label_engine_km);
            groupControl_engine.Controls.Add(textedit_enginebuild);
            groupControl_engine.Controls.Add(label_engine_type);
            groupControl_engine.Controls.Add(memo_engineinformation);
            groupControl_engine.Controls.Add(label_engine_build);
            groupControl_engine.Controls.Add(label_engine_comments);
            groupControl_engine.Controls.Add(label_engine_name);
            groupControl_engine.Controls.Add(textedit_enginename);
            groupControl_engine.Location = new System.Drawing.Point(3, 31);
            groupControl_engine.Name = bv.eia(23529);
            groupControl_engine.Size = new System.Drawing.Size(313, 203);
            groupControl_engine.TabIndex = 10;
            groupControl_engine.Text = bv.eia(23527);
            // 
            // textedit_enginetype
            // 
            textedit_enginetype.Location = new System.Drawing.Point(5, 89);
            textedit_enginetype.Name = bv.eia(19408);
            textedit_enginetype.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_enginetype.Properties.Appearance.Options.UseFont = true;
            textedit_enginetype.Properties.ReadOnly = true;
            textedit_enginetype.Size = new System.Drawing.Size(107, 20);
            textedit_enginetype.TabIndex = 18;
            // 
            // spin_enginehours
            // 
            spin_enginehours.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_enginehours.Location = new System.Drawing.Point(111, 135);
            spin_enginehours.Name = bv.eia(19393);
            spin_enginehours.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_enginehours.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            spin_enginehours.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_enginehours.Properties.ReadOnly = true;
            spin_enginehours.Size = new System.Drawing.Size(84, 20);
            spin_enginehours.TabIndex = 17;
            // 
            // label_engine_hours
            // 
            label_engine_hours.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_hours.Appearance.Options.UseFont = true;
            label_engine_hours.Location = new System.Drawing.Point(111, 115);
            label_engine_hours.Name = bv.eia(23489);
            label_engine_hours.Size = new System.Drawing.Size(39, 14);
            label_engine_hours.TabIndex = 16;
            label_engine_hours.Text = bv.eia(23486);
            // 
            // spin_enginekm
            // 
            spin_enginekm.EditValue = new decimal(new int[] { 0, 0, 0, 0 });
            spin_enginekm.Location = new System.Drawing.Point(5, 135);
            spin_enginekm.Name = bv.eia(19377);
            spin_enginekm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            spin_enginekm.Properties.MaxValue = new decimal(new int[] { 10000000, 0, 0, 0 });
            spin_enginekm.Properties.MinValue = new decimal(new int[] { 180, 0, 0, -2147483648 });
            spin_enginekm.Properties.ReadOnly = true;
            spin_enginekm.Size = new System.Drawing.Size(84, 20);
            spin_enginekm.TabIndex = 15;
            // 
            // label_engine_km
            // 
            label_engine_km.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_km.Appearance.Options.UseFont = true;
            label_engine_km.Location = new System.Drawing.Point(5, 115);
            label_engine_km.Name = bv.eia(23470);
            label_engine_km.Size = new System.Drawing.Size(16, 14);
            label_engine_km.TabIndex = 11;
            label_engine_km.Text = bv.eia(23455);
            // 
            // textedit_enginebuild
            // 
            textedit_enginebuild.Location = new System.Drawing.Point(201, 89);
            textedit_enginebuild.Name = bv.eia(19372);
            textedit_enginebuild.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_enginebuild.Properties.Appearance.Options.UseFont = true;
            textedit_enginebuild.Properties.ReadOnly = true;
            textedit_enginebuild.Size = new System.Drawing.Size(107, 20);
            textedit_enginebuild.TabIndex = 9;
            // 
            // label_engine_type
            // 
            label_engine_type.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_type.Appearance.Options.UseFont = true;
            label_engine_type.Location = new System.Drawing.Point(5, 69);
            label_engine_type.Name = bv.eia(23419);
            label_engine_type.Size = new System.Drawing.Size(28, 14);
            label_engine_type.TabIndex = 8;
            label_engine_type.Text = bv.eia(22340);
            // 
            // memo_engineinformation
            // 
            memo_engineinformation.Location = new System.Drawing.Point(5, 181);
            memo_engineinformation.Name = bv.eia(19356);
            memo_engineinformation.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            memo_engineinformation.Properties.Appearance.Options.UseFont = true;
            memo_engineinformation.Properties.ReadOnly = true;
            memo_engineinformation.Size = new System.Drawing.Size(303, 20);
            memo_engineinformation.TabIndex = 6;
            // 
            // label_engine_build
            // 
            label_engine_build.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_build.Appearance.Options.UseFont = true;
            label_engine_build.Location = new System.Drawing.Point(201, 69);
            label_engine_build.Name = bv.eia(23397);
            label_engine_build.Size = new System.Drawing.Size(25, 14);
            label_engine_build.TabIndex = 4;
            label_engine_build.Text = bv.eia(23378);
            // 
            // label_engine_comments
            // 
            label_engine_comments.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_comments.Appearance.Options.UseFont = true;
            label_engine_comments.Location = new System.Drawing.Point(5, 161);
            label_engine_comments.Name = bv.eia(23368);
            label_engine_comments.Size = new System.Drawing.Size(53, 14);
            label_engine_comments.TabIndex = 5;
            label_engine_comments.Text = bv.eia(22307);
            // 
            // label_engine_name
            // 
            label_engine_name.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            label_engine_name.Appearance.Options.UseFont = true;
            label_engine_name.Location = new System.Drawing.Point(5, 24);
            label_engine_name.Name = bv.eia(23353);
            label_engine_name.Size = new System.Drawing.Size(76, 14);
            label_engine_name.TabIndex = 1;
            label_engine_name.Text = bv.eia(23350);
            // 
            // textedit_enginename
            // 
            textedit_enginename.Location = new System.Drawing.Point(5, 43);
            textedit_enginename.Name = bv.eia(19342);
            textedit_enginename.Properties.Appearance.Font = new System.Drawing.Font(bv.eia(32483), 9F);
            textedit_enginename.Properties.Appearance.Options.UseFont = true;
            textedit_enginename.Properties.ReadOnly = true;
            textedit_enginename.Size = new System.Drawing.Size(303, 20);
            textedit_enginename.TabIndex = 0;
            // 
            // simpleButton_selectengine
            // 
            simpleButton_selectengine.Location = new System.Drawing.Point(3, 4);
            simpleButton_selectengine.Name = bv.eia(19327);
            simpleButton_selectengine.Size = new System.Drawing.Size(153, 21);
            simpleButton_selectengine.TabIndex = 9;
            simpleButton_selectengine.Text = bv.eia(22471);
            simpleButton_selectengine.Click += new System.EventHandler(simpleButton_selectengine_Click);
            // 
            // ProjectWizard
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(743, 404);
            ControlBox = false;
            Controls.Add(xtraWizard);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            MaximizeBox = false;
            MinimizeBox = false;
            Name = bv.eia(19290);
            ShowIcon = false;
            ShowInTaskbar = false;
            StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            Text = bv.eia(20719);
            ((System.ComponentModel.ISupportInitialize)(xtraWizard)).EndInit();
            xtraWizard.ResumeLayout(false);
            wzp_one.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_comments)).EndInit();
            groupControl_comments.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(memo_comments_all.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl_include)).EndInit();
            groupControl_include.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_type)).EndInit();
            groupControl_type.ResumeLayout(false);
            wzp_two.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_startfinish)).EndInit();
            groupControl_startfinish.ResumeLayout(false);
            groupControl_startfinish.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(spin_finishline_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_finishline_lat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_startline_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_startline_lat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(groupControl_track)).EndInit();
            groupControl_track.ResumeLayout(false);
            groupControl_track.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(textEdit_trackBeacon.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_country.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_track_long.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_comments.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_track_lat.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_track_name.Properties)).EndInit();
            wzp_completed.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(memo_completed.Properties)).EndInit();
            wzp_three.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_event)).EndInit();
            groupControl_event.ResumeLayout(false);
            groupControl_event.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_end.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_end.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_start.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_event_start.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_event_name_comment.Properties)).EndInit();
            wzp_track.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_driver)).EndInit();
            groupControl_driver.ResumeLayout(false);
            groupControl_driver.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(dateedit_driverbirthdate.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(dateedit_driverbirthdate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memo_driverinformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_drivername.Properties)).EndInit();
            wzp_event.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_vehicle)).EndInit();
            groupControl_vehicle.ResumeLayout(false);
            groupControl_vehicle.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(textedit_type.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_licenceplate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memo_vehicleinformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_vehiclename.Properties)).EndInit();
            wzp_driver.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(groupControl_engine)).EndInit();
            groupControl_engine.ResumeLayout(false);
            groupControl_engine.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginetype.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_enginehours.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(spin_enginekm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginebuild.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(memo_engineinformation.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(textedit_enginename.Properties)).EndInit();
            ResumeLayout(false);
        }
    }
}
