// Stand-in for the SelroLia CAD host API (not the real host): host namespaces that plug-in files import while using
// none of their types; each holds only an internal marker so that the imports resolve.

namespace SelroLia.Geometry
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Geometry.Evolvents
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Reporting
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Reporting.Generator
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Parametrics
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Features
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Expression
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.TypeConverters
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Serialization
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.TopologyIntegration
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.Topology
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.ParametricSurface
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Graphics
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.DrawingObjects
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.DrawingObjects.Objects
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.DOCFlow
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.DOCFlow.Reports.Tables
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.CommandAPI
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Reflection
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Reflection.Parameters
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.PSCadReportGenerator.DataContracts.Goals
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Variables
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Technology.GeometricElements
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Specifications
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.ProxyObject
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.Parameters
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.CreateService
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model2D.ParagraphText
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Material
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Macrodesigner
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.ExchangeWithSelroLia.MODEL2011
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Data
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Data.ProductStructure
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.DOM
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.Units
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Drawing.Contours
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.Model.Model3D.Modeling
{
    internal static class NamespaceMarker
    {
    }
}

namespace SelroLia.UI
{
    internal static class NamespaceMarker
    {
    }
}
