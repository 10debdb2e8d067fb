// Stand-in for the SelroLia CAD host API (not the real host): dialog namespaces that plug-in files import while using
// none of their types; each holds only an internal marker so that the imports resolve.

namespace SelroLia.Dialogs.EventArgs
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.PropertiesWindow
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.Controls
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.Controls.Interoperation
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.CloseActions
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.Interface
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Dialogs.GeometryPreview
{
    internal static class NamespaceMarker
    {
    }
}
