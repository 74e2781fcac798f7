namespace Valralio.DataForms
{
    /// <summary>
    /// The window that hosts the analysis views, as each view is handed it when made.
    /// </summary>
    public interface IChildFormRequests
    {
    }
}
