// Stands in for DevExpress namespaces that the project's files name in a `using` line but take
// nothing from; each holds one internal marker so that the namespace exists.
namespace DevExpress.Skins { internal static class Named_By_Using { } }
namespace DevExpress.Utils.Menu { internal static class Named_By_Using { } }
namespace DevExpress.XtraEditors.DXErrorProvider { internal static class Named_By_Using { } }
namespace DevExpress.XtraGrid.Drawing { internal static class Named_By_Using { } }
namespace DevExpress.XtraGrid.Menu { internal static class Named_By_Using { } }
namespace DevExpress.XtraGrid.Tab { internal static class Named_By_Using { } }
