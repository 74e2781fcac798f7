/*
 * Keeps projects and their parts (tracks, events, drivers, vehicles and engines) in a LiteDB file
 * named Projects.db inside a user data folder, and lets the user pick a stored record from a grid
 * dialog. Initialise_Projects_Database must run first, because it sets the static path that every
 * other method opens. Each Add method and Overwrite_Project opens the file, writes one document to
 * the collection of that name, logs to the console and closes the file. Each Select method binds a
 * whole collection to a Select_From_Database grid, shows it modally while the file is still open,
 * and returns the focused row on OK or null otherwise.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;
using LiteDB;
using System.IO;
using DevExpress.XtraEditors;

namespace Valralio.DataBase
{
    /// <summary>
    /// All members are static. No database stays open between calls; only the two path strings
    /// persist.
    /// </summary>
    public class db
    {
        /// <summary>
        /// Full path of Projects.db, built from safepath. Every LiteDatabase in this class is
        /// opened on this path.
        /// </summary>
        private static string fullpath = "";
        /// <summary>
        /// The user data folder passed to Initialise_Projects_Database. Besides forming fullpath,
        /// it is handed to the project selection dialog.
        /// </summary>
        private static string safepath = "";
        /// <summary>
        /// Sets both paths, then, if no file exists at fullpath, asks whether to create one. The
        /// method returns false whether the file already existed, was created or was declined.
        /// </summary>
        public static bool Initialise_Projects_Database(string _userdatafolder)
        {
            safepath = _userdatafolder;
            fullpath = Path.Combine(safepath, "Projects.db");
            if (!File.Exists(fullpath))
            {
                DialogResult result = XtraMessageBox.Show("Datbase file Projects.db not found.\n Create it now?", "File Missing Error", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                if (result == DialogResult.Yes)
                {
                    Create_Database();
                }
            }

            return false;
        }

        /// <summary>
        /// Opening a LiteDatabase on a path with no file makes LiteDB create the file. The
        /// collection names here match those used by the Add and Select methods and by Project's
        /// BsonRef attributes.
        /// </summary>
        private static void Create_Database()
        {
            // Create database and open the collection
            using (var db = new LiteDatabase(fullpath))
            {
                var col = db.GetCollection<Track>("Tracks");
                var events = db.GetCollection<Event>("Events");
                var drivers = db.GetCollection<Driver>("Drivers");
                var vehicles = db.GetCollection<Vehicle>("Vehicles");
                var engines = db.GetCollection<Engine>("Engines");
                var projects = db.GetCollection<Project>("Projects");
                var sessions = db.GetCollection<Session>("Sessions");
            }
        }

        /// <summary>
        /// Create Projects
        /// </summary>
        /// <param name="newproject"></param>
        public static void AddProject(Project newproject)
        {
            // Create database and open the collection
            using (var db = new LiteDatabase(fullpath))
            {
                // LiteDB maps the int Id property to the document id and assigns a new one on
                // insert when it is 0. Project's BsonRef parts are stored as references, so
                // Include can load a part later only if it exists in its own collection.
                var proj_col = db.GetCollection<Project>("Projects");

                // Insert new project document
                proj_col.Insert(newproject);

                Console.WriteLine("Project created: " + newproject.Comments);
            }
        }

        /// <summary>
        /// Update finds the stored document by newversion.Id and replaces it whole. When no
        /// document has that Id, nothing is written, but the console line is still printed.
        /// </summary>
        public static void Overwrite_Project(Project newversion)
        {
            // Create database and open the collection
            using (var db = new LiteDatabase(fullpath))
            {
                var proj_col = db.GetCollection<Project>("Projects");

                proj_col.Update(newversion);

                Console.WriteLine("Project updated: " + newversion.Comments);
            }
        }

        /// <summary>
        /// Same flow as AddProject, for the Tracks collection. The log line joins Name and Comments
        /// with no separator.
        /// </summary>
        public static void AddTrack(Track newtrack)
        {
            using (var db = new LiteDatabase(fullpath))
            {
                var track_col = db.GetCollection<Track>("Tracks");

                // Insert new track document
                track_col.Insert(newtrack);

                Console.WriteLine("Track created: " + newtrack.Name + newtrack.Comments);
            }
        }

        /// <summary>
        /// Same flow as AddProject, for the Events collection, logging the event's Name_Comments.
        /// </summary>
        public static void AddEvent(Event newevent)
        {
            using (var db = new LiteDatabase(fullpath))
            {
                var event_col = db.GetCollection<Event>("Events");

                // Insert new event document
                event_col.Insert(newevent);

                Console.WriteLine("Event created: " + newevent.Name_Comments);
            }
        }

        public static void AddDriver(Driver newdriver)
        {
            using (var db = new LiteDatabase(fullpath))
            {
                var dri_col = db.GetCollection<Driver>("Drivers");

                // Insert new driver document
                dri_col.Insert(newdriver);

                Console.WriteLine("Driver created: " + newdriver.Name + newdriver.Comments);
            }
        }

        public static void AddVehicle(Vehicle newvehicle)
        {
            using (var db = new LiteDatabase(fullpath))
            {
                var veh_col = db.GetCollection<Vehicle>("Vehicles");

                // Insert new vehicle document
                veh_col.Insert(newvehicle);

                Console.WriteLine("Vehicle created: " + newvehicle.Name + newvehicle.Comments);
            }
        }

        public static void AddEngine(Engine newengine)
        {
            using (var db = new LiteDatabase(fullpath))
            {
                var eng_col = db.GetCollection<Engine>("Engines");

                // Insert new engine document
                eng_col.Insert(newengine);

                Console.WriteLine("Engine created: " + newengine.Name + newengine.Comments);
            }
        }

        /// <summary>
        /// Unlike the other Select methods, this one resolves the five BsonRef parts with Include,
        /// so the returned Project has them filled rather than holding only references. It also
        /// passes the open database and safepath to the dialog. ToList materialises the query
        /// before binding, and the database stays open until the modal dialog closes.
        /// </summary>
        public static Project Select_Project()
        {
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Projects' collection
                var col = db.GetCollection<Project>("Projects");

                // Create your Include expressions
                var projects_with_parts = col.Include(x => x.Track).Include(x => x.Event).Include(x => x.Driver).Include(x => x.Vehicle).Include(x => x.Engine);

                // Do a query including a reference document
                var projects = projects_with_parts.FindAll().ToList();

                Select_From_Database scrsel = new Select_From_Database(db, safepath);
                var bs = new BindingSource();
                bs.DataSource = projects;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                // XtraDialog.Show blocks until the user closes the dialog, so the focused row is
                // read only afterwards.
                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Select a " + "Projects", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    // GetFocusedRow returns the bound list item, here one of the Project objects
                    // loaded above, or null when no row is focused, as with an empty collection.
                    var theselectedrow = scrsel.gridView1.GetFocusedRow();
                    if (theselectedrow != null) return (Project)theselectedrow;
                    else return null;
                }
                else return null;
            }

        }

        /// <summary>
        /// Returns the focused row cast to Track when the dialog returns OK (a double-click also
        /// does), else null. A non-Track object makes the cast throw.
        /// </summary>
        public static Track Select_Track()
        {
            // The file stays open only while the dialog is shown; the returned object comes from
            // the list loaded here.
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Tracks' collection
                var col = db.GetCollection<Track>("Tracks");

                // Uses the parameterless dialog constructor, so unlike Select_Project, the dialog
                // gets neither the database nor the folder.
                Select_From_Database scrsel = new Select_From_Database();

                var tracks = col.FindAll().ToList();

                var bs = new BindingSource();
                bs.DataSource = tracks;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Tracks", MessageBoxButtons.OKCancel);

                // Any result other than OK skips reading the focused row, so the method returns
                // null.
                var theselectedrow = result == DialogResult.OK ? scrsel.gridView1.GetFocusedRow() : null;
                if (theselectedrow != null) return (Track)theselectedrow;
                else return null;
            }
        }

        /// <summary>
        /// Returns the focused row cast to Event when the dialog returns OK, else null.
        /// </summary>
        public static Event Select_Event()
        {
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Events' collection
                var col = db.GetCollection<Event>("Events");

                Select_From_Database scrsel = new Select_From_Database();

                var events = col.FindAll().ToList();

                var bs = new BindingSource();
                bs.DataSource = events;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Events", MessageBoxButtons.OKCancel);


                var theselectedrow = result == DialogResult.OK ? scrsel.gridView1.GetFocusedRow() : null;
                if (theselectedrow != null) return (Event)theselectedrow;
                else return null;
            }
        }

        /// <summary>
        /// Same flow as Select_Track, written with nested ifs: OK with a focused row returns that
        /// row as a Driver, and every other case returns null.
        /// </summary>
        public static Driver Select_Driver()
        {
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Drivers' collection
                var col = db.GetCollection<Driver>("Drivers");

                Select_From_Database scrsel = new Select_From_Database();

                var drivers = col.FindAll().ToList();

                var bs = new BindingSource();
                bs.DataSource = drivers;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Drivers", MessageBoxButtons.OKCancel);
                if (result == DialogResult.OK)
                {
                    var theselectedrow = scrsel.gridView1.GetFocusedRow();
                    if (theselectedrow != null) return (Driver)theselectedrow;
                    else return null;
                }
                else return null;
            }

        }

        /// <summary>
        /// Returns the focused row cast to Vehicle when the dialog returns OK, else null.
        /// </summary>
        public static Vehicle Select_Vehicle()
        {
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Vehicles' collection
                var col = db.GetCollection<Vehicle>("Vehicles");

                // Same dialog set-up as Select_Track, bound to the Vehicles list.
                Select_From_Database scrsel = new Select_From_Database();

                var vehicles = col.FindAll().ToList();

                var bs = new BindingSource();
                bs.DataSource = vehicles;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Vehicles", MessageBoxButtons.OKCancel);

                var theselectedrow = result == DialogResult.OK ? scrsel.gridView1.GetFocusedRow() : null;
                if (theselectedrow != null) return (Vehicle)theselectedrow;
                else return null;
            }

        }

        /// <summary>
        /// Returns the focused row cast to Engine when the dialog returns OK, else null.
        /// </summary>
        public static Engine Select_Engine()
        {
            using (var db = new LiteDatabase(fullpath))
            {
                // Open data file and get 'Engines' collection
                var col = db.GetCollection<Engine>("Engines");

                // Same dialog set-up as Select_Track, bound to the Engines list.
                Select_From_Database scrsel = new Select_From_Database();

                var engines = col.FindAll().ToList();

                var bs = new BindingSource();
                bs.DataSource = engines;
                scrsel.gridControl1.DataSource = bs;
                scrsel.gridControl1.RefreshDataSource();
                scrsel.gridView1.OptionsView.ColumnAutoWidth = true;
                scrsel.gridView1.OptionsBehavior.Editable = false;

                DialogResult result = DevExpress.XtraEditors.XtraDialog.Show(scrsel, "Engines", MessageBoxButtons.OKCancel);

                var theselectedrow = result == DialogResult.OK ? scrsel.gridView1.GetFocusedRow() : null;
                if (theselectedrow != null) return (Engine)theselectedrow;
                else return null;
            }

        }
    }

    /// <summary>
    /// Stored in the Projects collection. The five BsonRef properties refer to documents in the
    /// named collections, and Select_Project resolves them with Include.
    /// </summary>
    public class Project
    {
        public int Id { get; set; }
        public string Comments { get; set; }
        public DateTime CreationDate { get; set; }
        public string Type { get; set; }

        [BsonRef("Events")] public Event Event { get; set; }
        [BsonRef("Tracks")] public Track Track { get; set; }
        [BsonRef("Drivers")] public Driver Driver { get; set; }
        [BsonRef("Vehicles")] public Vehicle Vehicle { get; set; }
        [BsonRef("Engines")] public Engine Engine { get; set; }

        /// <summary>
        /// Shows Id, the date part of CreationDate in year-month-day order without the time of day,
        /// and Comments.
        /// </summary>
        public override string ToString()
        {
            return String.Format("ID: {0}, CreationDate: {1:yyyy-MM-dd}, Comments: {2}", Id, CreationDate, Comments);
        }
    }

    /// <summary>
    /// Stored in the Tracks collection; Id is its document id.
    /// </summary>
    public class Track
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Location { get; set; }
        public double Location_Latitude { get; set; }
        public double Location_Longitude { get; set; }
        public string TrackType { get; set; }
        /// <summary>
        /// The start and finish line coordinates default to 0 when not set.
        /// </summary>
        public double Startline_Latitude { get; set; } = 0;
        public double Startline_Longitude { get; set; } = 0;
        public double Finishline_Latitude { get; set; } = 0;
        public double Finishline_Longitude { get; set; } = 0;
        public string Splits { get; set; }
        public string Beacon { get; set; }
        public string Comments { get; set; }

        /// <summary>
        /// For example, Name "Oval" and Location "North" give "Oval at North".
        /// </summary>
        public override string ToString()
        {
            return Name + " at " + Location;
        }
    }
}
