// Stands in for Arction LightningChart namespaces that the project's files name in a `using`
// line but take nothing from; each holds one internal marker so that the namespace exists.
namespace Arction.WinForms.Charting.ColorSchemes { internal static class Named_By_Using { } }
namespace Arction.WinForms.Charting.LookAndFeel { internal static class Named_By_Using { } }
namespace Arction.WinForms.Charting.MouseEventsInternal { internal static class Named_By_Using { } }
namespace Arction.WinForms.Charting.Series3D { internal static class Named_By_Using { } }
namespace Arction.WinForms.Charting.Views.ViewPie { internal static class Named_By_Using { } }
