using System;
using System.Windows.Forms;
using Valralio.Shared.PublishSubscribe;

namespace Valralio
{
    /// <summary>
    /// The main window: its menus open the projects, logs, views and device configurations, and it
    /// owns the bus that the views talk over. Each part adds its menu entries in its own file.
    /// </summary>
    public partial class MainForm : Form
    {
        public readonly PublisherSubscriber PubSub = new PublisherSubscriber();

        private readonly MenuStrip mainMenu = new MenuStrip();
        protected readonly ToolStripMenuItem projectMenu = new ToolStripMenuItem("Project");
        protected readonly ToolStripMenuItem logMenu = new ToolStripMenuItem("Log");
        protected readonly ToolStripMenuItem viewsMenu = new ToolStripMenuItem("Views");
        protected readonly ToolStripMenuItem deviceMenu = new ToolStripMenuItem("Device");
        protected readonly ToolStripMenuItem layoutMenu = new ToolStripMenuItem("Layout");

        public MainForm()
        {
            Text = "Valralio";
            Width = 1024;
            Height = 700;
            mainMenu.Items.AddRange(new ToolStripItem[] { projectMenu, logMenu, viewsMenu, deviceMenu, layoutMenu });
            MainMenuStrip = mainMenu;
            Controls.Add(mainMenu);

            Add_Project_Menu();
            Add_Log_Menu();
            Add_Download_Menu();
            Add_Views_Menu();
            Add_Device_Menu();
            Add_Device_Editors_Menu();
            Add_Protocols_Menu();
            Add_Layout_Menu();
        }

        partial void Add_Project_Menu();
        partial void Add_Log_Menu();
        partial void Add_Download_Menu();
        partial void Add_Views_Menu();
        partial void Add_Device_Menu();
        partial void Add_Device_Editors_Menu();
        partial void Add_Protocols_Menu();
        partial void Add_Layout_Menu();

        /// <summary>
        /// Adds an entry to a menu that runs the given action.
        /// </summary>
        protected ToolStripMenuItem Add_Menu_Item(ToolStripMenuItem menu, string text, Action action)
        {
            ToolStripMenuItem item = new ToolStripMenuItem(text);
            item.Click += (s, e) => action();
            menu.DropDownItems.Add(item);
            return item;
        }
    }
}
