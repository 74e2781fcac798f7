namespace Valralio.DataTypes
{
    /// <summary>
    /// The one row of RX_Item_Setup_FORM's message grid: the message id, then its eight data bytes.
    /// Values are kept as given (text at first, numbers once set), so the grid's formats apply to
    /// numbers only.
    /// </summary>
    public class Message_Item_Row
    {
        public object emp { get; set; }
        public object DATA0 { get; set; }
        public object DATA1 { get; set; }
        public object DATA2 { get; set; }
        public object DATA3 { get; set; }
        public object DATA4 { get; set; }
        public object DATA5 { get; set; }
        public object DATA6 { get; set; }
        public object DATA7 { get; set; }

        public Message_Item_Row(string id, string d0, string d1, string d2, string d3, string d4, string d5, string d6, string d7)
        {
            emp = id;
            DATA0 = d0;
            DATA1 = d1;
            DATA2 = d2;
            DATA3 = d3;
            DATA4 = d4;
            DATA5 = d5;
            DATA6 = d6;
            DATA7 = d7;
        }
    }
}
