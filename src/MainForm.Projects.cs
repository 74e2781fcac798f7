using System;
using System.Configuration;
using System.IO;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Valralio.DataBase;

namespace Valralio
{
    /// <summary>
    /// The Project menu: new, open and edit projects in the store (Projects.db in the user data folder).
    /// </summary>
    public partial class MainForm
    {
        /// <summary>
        /// The folder holding Projects.db: the "UserDataFolder" setting in the program's .config, or
        /// Valralio in the user's application data folder when that is empty.
        /// </summary>
        public static string User_Data_Folder = Default_User_Data_Folder();

        /// <summary>
        /// The open project, with its track, event, driver, vehicle and engine; null until one is opened.
        /// </summary>
        public Project Open_Project { get; private set; }

        private readonly StatusStrip projectStatus = new StatusStrip();
        private readonly ToolStripStatusLabel projectLabel = new ToolStripStatusLabel("No project open");

        private static string Default_User_Data_Folder()
        {
            string folder = ConfigurationManager.AppSettings["UserDataFolder"];
            if (string.IsNullOrEmpty(folder))
            {
                folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Valralio");
            }
            return folder;
        }

        partial void Add_Project_Menu()
        {
            Add_Menu_Item(projectMenu, "New", New_Project);
            Add_Menu_Item(projectMenu, "Open", Open_Project_From_Store);
            Add_Menu_Item(projectMenu, "Edit", Edit_Project);
            projectStatus.Items.Add(projectLabel);
            Controls.Add(projectStatus);
            Load += (s, e) => Initialise_Projects();
        }

        /// <summary>
        /// Runs at start: the store offers to create Projects.db when it is missing.
        /// </summary>
        private void Initialise_Projects()
        {
            Directory.CreateDirectory(User_Data_Folder);
            db.Initialise_Projects_Database(User_Data_Folder);
        }

        public void New_Project()
        {
            ProjectWizard wizard = new ProjectWizard(new Project(), true);
            wizard.ShowDialog(this);
            if (wizard.save_project_changes)
            {
                db.AddProject(wizard.myproject);
                Set_Open_Project(wizard.myproject);
            }
        }

        public void Open_Project_From_Store()
        {
            Project project = db.Select_Project();
            if (project != null)
            {
                Set_Open_Project(project);
            }
        }

        public void Edit_Project()
        {
            if (Open_Project == null)
            {
                XtraMessageBox.Show("Open a project first.", "Edit Project", MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            ProjectWizard wizard = new ProjectWizard(Open_Project, false);
            wizard.ShowDialog(this);
            if (wizard.save_project_changes)
            {
                db.Overwrite_Project(wizard.myproject);
                Set_Open_Project(wizard.myproject);
            }
        }

        /// <summary>
        /// Keeps the project, shows it with its parts in the title and the status bar, and hands its
        /// track's finish point to Data_Model, which cuts the laps there; the open views get them.
        /// </summary>
        private void Set_Open_Project(Project project)
        {
            Open_Project = project;
            projectLabel.Text = String.Format("Project {0}: {1} ({2}, {3}, {4}, {5}, {6})",
                project.Id, project.Comments, project.Track, project.Event, project.Driver, project.Vehicle, project.Engine);
            Text = "Valralio - " + projectLabel.Text;
            if (project.Track != null)
            {
                Data_Model.Set_Finish_Line(project.Track.Finishline_Latitude, project.Track.Finishline_Longitude);
            }
            else
            {
                Data_Model.Set_Finish_Line(0, 0);
            }
            Data_Changed();
        }
    }
}
