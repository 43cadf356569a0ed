// Stand-in for the charting library Abt.Controls.SciChart (see README.md): namespaces the program
// names in using directives without using anything from them (BIST, ReceiverData, Calibration).
// A namespace exists in an assembly only through a type, so each holds one empty marker.
namespace Abt.Controls.SciChart.Model.DataSeries
{
    internal static class NamespaceMarker { }
}

namespace Abt.Controls.SciChart.Model.ModelProperty
{
    internal static class NamespaceMarker { }
}

namespace Abt.Controls.SciChart.Visuals.Annotations
{
    internal static class NamespaceMarker { }
}

namespace Abt.Controls.SciChart.Visuals.RenderableSeries
{
    internal static class NamespaceMarker { }
}

namespace Abt.Controls.SciChart.Wpf.UI.Bindings
{
    internal static class NamespaceMarker { }
}
