/*
 * Each test points MainForm.User_Data_Folder at its own temporary folder, creates Projects.db
 * there through db.Initialise_Projects_Database, and then drives the Project menu's dialogs. Every
 * modal dialog is answered by a handler queued with On_Dialog before the call that shows it,
 * because that call blocks until the dialog closes. Handlers can queue further handlers for
 * dialogs that open from inside them. Results are checked by opening the store file directly with
 * LiteDB rather than through db.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using LiteDB;
using Valralio.DataBase;
using Xunit;

namespace Valralio.Tests
{
    /// <summary>
    /// The Project menu's jobs, run through MainForm, db and ProjectWizard on a store in a temporary
    /// folder. Modal dialogs are answered from a timer that ticks inside their message loop.
    /// </summary>
    public class ProjectsTests : IDisposable
    {
        /// <summary>
        /// A new GUID per test instance gives each test its own folder and store, and Dispose
        /// removes it afterwards.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "valralio-projects-" + Guid.NewGuid().ToString("N"));
        private readonly string store;

        public ProjectsTests()
        {
            Directory.CreateDirectory(folder);
            // This is the file db is expected to create inside the folder; Stored_Project opens it
            // directly.
            store = Path.Combine(folder, "Projects.db");
            // The field is static, so it is set here, before any MainForm in the test is built,
            // and each test overwrites the value left by the one before.
            MainForm.User_Data_Folder = folder;
        }

        public void Dispose()
        {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// On the next tick that finds an open form of type T, runs act on it.
        /// </summary>
        private static void On_Dialog<T>(Action<T> act, Func<T, bool> match = null) where T : Form
        {
            // A Windows Forms timer raises Tick on the UI thread's message loop, so its ticks
            // still arrive while ShowDialog or a message box is blocking the test; it polls every
            // 50 ms until a matching form is shown.
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) =>
            {
                // Forms that exist but are not yet visible are skipped, and the last match is the
                // most recently opened one, so a nested dialog wins over its parent.
                T form = Application.OpenForms.OfType<T>().LastOrDefault(f => f.Visible && (match == null || match(f)));
                if (form == null) return;
                // The timer is stopped and disposed before act runs, because act may itself block
                // on another modal dialog whose loop would otherwise keep raising this Tick and
                // run act again.
                timer.Stop();
                timer.Dispose();
                act(form);
            };
            timer.Start();
        }

        /// <summary>
        /// Answers the next message box (Mono's MessageBox is a private Form type).
        /// </summary>
        private static void Answer_Message_Box(DialogResult answer)
        {
            // Setting DialogResult on a form shown modally closes it and makes that value the
            // result its caller receives.
            On_Dialog<Form>(f => f.DialogResult = answer, f => f.GetType().DeclaringType == typeof(MessageBox));
        }

        private static T Field<T>(object owner, string name)
        {
            // Reaches private designer fields by name; a misspelt name makes GetField return null,
            // and the call then throws.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(owner);
        }

        private static void Click_Wizard(Form wizard, string text)
        {
            DevExpress.XtraWizard.WizardControl control = Field<DevExpress.XtraWizard.WizardControl>(wizard, "xtraWizard");
            // Only visible buttons count, because the wizard keeps buttons it is not using, such
            // as Finish, hidden; First throws if no button matches.
            Find<Button>(control).First(b => b.Text == text && b.Visible).PerformClick();
        }

        private static System.Collections.Generic.IEnumerable<T> Find<T>(Control parent) where T : Control
        {
            // Walks the tree depth first, yielding each control before its own children.
            foreach (Control c in parent.Controls)
            {
                if (c is T) yield return (T)c;
                foreach (T inner in Find<T>(c)) yield return inner;
            }
        }

        private void Create_Store()
        {
            // The yes/no prompt has to be queued before the call, because
            // Initialise_Projects_Database blocks on it; answering No leaves no file.
            Answer_Message_Box(DialogResult.Yes);
            db.Initialise_Projects_Database(folder);
        }

        private Project Stored_Project(int id)
        {
            using (LiteDatabase lite = new LiteDatabase(store))
            {
                // Include loads the referenced track document rather than only its id, and
                // FindById returns null for an id that is no longer stored.
                return lite.GetCollection<Project>("Projects").Include(x => x.Track).FindById(id);
            }
        }

        private Project Store_Project(string comments)
        {
            Track track = new Track { Name = "Ring", Location = "Here", Finishline_Latitude = 1.25 };
            // The track is stored first, so the project stored next refers to a track already in
            // the store.
            db.AddTrack(track);
            Project project = new Project { Comments = comments, Type = "t", CreationDate = new DateTime(2020, 1, 2), Track = track };
            db.AddProject(project);
            return project;
        }

        [Fact]
        public void Start_offers_to_create_Projects_db_and_No_leaves_no_file()
        {
            Answer_Message_Box(DialogResult.No);
            db.Initialise_Projects_Database(folder);
            Assert.False(File.Exists(store));

            Create_Store();
            Assert.True(File.Exists(store));
        }

        [Fact]
        public void New_project_with_a_new_track_is_saved_with_the_track()
        {
            Create_Store();
            MainForm main = new MainForm();
            On_Dialog<ProjectWizard>(wizard =>
            {
                Field<MemoEdit>(wizard, "memo_comments_all").Text = "new one";
                Click_Wizard(wizard, "Next >");
                // Queued before the add-track button is clicked, because that click opens the
                // track editor modally and the outer timer has already been disposed.
                On_Dialog<XtraDialogForm>(dialog =>
                {
                    Track_Edit edit = Find<Track_Edit>(dialog).First();
                    edit.tx_name.Text = "Test Ring";
                    edit.cb_country.Text = "Typed Land";
                    edit.nm_finish_lat.Value = 1.5m;
                    dialog.DialogResult = DialogResult.OK;
                });
                Field<SimpleButton>(wizard, "simpleButton_addtrack").PerformClick();
                // Checks that the new track is shown in the wizard before the pages are stepped
                // through to Finish.
                Assert.Equal("Test Ring", Field<TextEdit>(wizard, "textedit_track_name").Text);
                while (wizard.Visible) Click_Wizard(wizard, Find<Button>(wizard).Any(b => b.Text == "Finish" && b.Visible) ? "Finish" : "Next >");
            });
            main.New_Project();

            Project stored = Stored_Project(main.Open_Project.Id);
            Assert.Equal("new one", stored.Comments);
            Assert.Equal("Test Ring", stored.Track.Name);
            Assert.Equal("Typed Land", stored.Track.Location);
            Assert.Equal(1.5, stored.Track.Finishline_Latitude);
        }

        [Fact]
        public void Open_keeps_the_picked_project_and_hands_its_finish_line_to_the_data_model()
        {
            Create_Store();
            Store_Project("first");
            Project second = Store_Project("second");
            MainForm main = new MainForm();
            On_Dialog<XtraDialogForm>(dialog =>
            {
                // Row 1 is the second project stored, so the assertion below can compare ids with
                // it.
                Find<Select_From_Database>(dialog).First().gridView1.FocusedRowHandle = 1;
                dialog.DialogResult = DialogResult.OK;
            });
            main.Open_Project_From_Store();

            Assert.Equal(second.Id, main.Open_Project.Id);
            double longitude, latitude;
            // The out parameters come longitude first; 1.25 is the latitude Store_Project gave the
            // track.
            main.Data_Model.Get_Finish_Line(out longitude, out latitude);
            Assert.Equal(1.25, latitude);
        }

        [Fact]
        public void Selectors_return_the_focused_row_on_OK_and_null_on_Cancel()
        {
            Create_Store();
            db.AddTrack(new Track { Name = "A" });
            db.AddTrack(new Track { Name = "B" });
            db.AddEngine(new Engine { Name = "E" });

            On_Dialog<XtraDialogForm>(dialog =>
            {
                Find<Select_From_Database>(dialog).First().gridView1.FocusedRowHandle = 1;
                dialog.DialogResult = DialogResult.OK;
            });
            Assert.Equal("B", db.Select_Track().Name);

            On_Dialog<XtraDialogForm>(dialog => dialog.DialogResult = DialogResult.OK);
            // No row is focused here, so OK returns the default focused row, the single engine
            // "E".
            Assert.Equal("E", db.Select_Engine().Name);

            On_Dialog<XtraDialogForm>(dialog => dialog.DialogResult = DialogResult.Cancel);
            // Cancel gives null instead of a track.
            Assert.Null(db.Select_Track());
        }

        [Fact]
        public void Delete_key_in_the_open_dialog_removes_the_project_from_the_store()
        {
            Create_Store();
            Project gone = Store_Project("gone");
            Project kept = Store_Project("kept");
            On_Dialog<XtraDialogForm>(dialog =>
            {
                Select_From_Database select = Find<Select_From_Database>(dialog).First();
                select.gridView1.FocusedRowHandle = 0;
                // The delete confirmation only appears from inside the key handler, so its answer
                // is queued here, within the open dialog's handler.
                Answer_Message_Box(DialogResult.Yes);
                // The private KeyDown handler is invoked directly with a Delete key, as the grid
                // would raise it.
                typeof(Select_From_Database).GetMethod("gridView1_KeyDown", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(select, new object[] { select.gridView1, new KeyEventArgs(Keys.Delete) });
                dialog.DialogResult = DialogResult.Cancel;
            });
            // The dialog was cancelled after the delete, so the selector returns null.
            Assert.Null(db.Select_Project());

            Assert.Null(Stored_Project(gone.Id));
            Assert.NotNull(Stored_Project(kept.Id));
        }

        [Fact]
        public void Wizard_skips_the_pages_of_parts_left_out_both_ways()
        {
            ProjectWizard wizard = new ProjectWizard(new Project(), true);
            DevExpress.XtraWizard.WizardControl control = Field<DevExpress.XtraWizard.WizardControl>(wizard, "xtraWizard");
            On_Dialog<ProjectWizard>(w =>
            {
                Field<CheckButton>(w, "radio_track").Checked = false;
                Field<CheckButton>(w, "radio_event").Checked = false;
                Click_Wizard(w, "Next >");
                // With both parts unchecked, Next goes from the first page to the track page, and
                // Back returns from there to the first page.
                Assert.True(Field<Control>(w, "wzp_track").Visible);
                Click_Wizard(w, "< Back");
                Assert.True(Field<Control>(w, "wzp_one").Visible);
                // The cancel caption is read from the control instead of being written out.
                Click_Wizard(w, control.CancelText);
            });
            // Blocks until the handler queued above cancels the wizard; its assertions run inside
            // this modal loop.
            wizard.ShowDialog();
        }

        [Fact]
        public void Edit_stores_new_comments_and_keeps_the_creation_date_and_cancel_stores_nothing()
        {
            Create_Store();
            Project project = Store_Project("before");
            MainForm main = new MainForm();
            // OK with no row picked opens the only stored project.
            On_Dialog<XtraDialogForm>(dialog => dialog.DialogResult = DialogResult.OK);
            main.Open_Project_From_Store();
            // Cancel stores nothing.
            On_Dialog<ProjectWizard>(wizard =>
            {
                Field<MemoEdit>(wizard, "memo_comments_all").Text = "cancelled";
                Click_Wizard(wizard, Field<DevExpress.XtraWizard.WizardControl>(wizard, "xtraWizard").CancelText);
            });
            main.Edit_Project();
            Assert.Equal("before", Stored_Project(project.Id).Comments);

            On_Dialog<ProjectWizard>(wizard =>
            {
                MemoEdit memo = Field<MemoEdit>(wizard, "memo_comments_all");
                // The wizard opens with the stored comments filled in.
                Assert.Equal("before", memo.Text);
                memo.Text = "after";
                Click_Wizard(wizard, "Next >");
                while (wizard.Visible) Click_Wizard(wizard, Find<Button>(wizard).Any(b => b.Text == "Finish" && b.Visible) ? "Finish" : "Next >");
            });
            main.Edit_Project();

            Project stored = Stored_Project(project.Id);
            Assert.Equal("after", stored.Comments);
            // Editing leaves the creation date set by Store_Project unchanged.
            Assert.Equal(new DateTime(2020, 1, 2), stored.CreationDate);
            Assert.Equal("Ring", stored.Track.Name);
        }
    }
}
