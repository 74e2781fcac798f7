using System;
using System.Collections.Generic;
using Valralio.DataTypes;

namespace Valralio.Data
{
    public partial class DataModel
    {
        #region Pickers

        /// <summary>
        /// Lets the user pick a function (or NOT AVAILABLE) for a channel; options hold
        /// "TYPE=...;" shown as the title. Returns current when nothing is picked.
        /// </summary>
        public static string Select_Function(string current, string options, bool center_screen, bool filtering)
        {
            List<string> items = new List<string>();
            items.Add(Not_Available);

            foreach (func f in Enum.GetValues(typeof(func)))
            {
                if (f != func.none)
                {
                    items.Add(f.ToString());
                }
            }

            string title = "";

            foreach (string part in (options ?? "").Split(';'))
            {
                if (part.StartsWith("TYPE="))
                {
                    title = part.Substring(5);
                }
            }

            int picked = Pick(items, items.IndexOf(current), title, center_screen, filtering);
            return (picked >= 0) ? items[picked] : current;
        }

        /// <summary>
        /// Lets the user pick a channel of the current session and returns its column, or col
        /// when nothing is picked. Flag columns are offered only with include_flags.
        /// </summary>
        public int Select_Channel_From_Table(int col, string title, bool center_screen, bool include_flags, bool filtering)
        {
            Session s = Current();

            if (s == null)
            {
                return col;
            }

            List<string> items = new List<string>();
            List<int> columns = new List<int>();

            for (int i = 1; i < s.data.Columns.Count; i++)
            {
                if (include_flags || !Is_Flag(s.data, i))
                {
                    items.Add(Name(s.data, i));
                    columns.Add(i);
                }
            }

            int picked = Pick(items, columns.IndexOf(col), title, center_screen, filtering);
            return (picked >= 0) ? columns[picked] : col;
        }

        /// <summary>
        /// Shows the pick list and returns the position picked, or -1 when it was left with
        /// Escape or closed without a pick.
        /// </summary>
        private static int Pick(List<string> items, int initial, string title, bool center_screen, bool filtering)
        {
            using (Data_Input_Window_dropbox window = new Data_Input_Window_dropbox())
            {
                window.Add_List(items);
                window.initial_selected_index = Math.Max(initial, 0);
                window.position_center_screen = center_screen;
                window.filtering_enabled = filtering;
                window.result_index = -1;
                window.Set_Title(title ?? "");
                window.ShowDialog();

                if (window.result_index >= 0 && window.result_index < items.Count && window.result_string.Length > 0)
                {
                    return window.result_index;
                }
            }

            return -1;
        }

        #endregion
    }
}
