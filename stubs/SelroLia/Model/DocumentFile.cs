// Stand-in for the SelroLia CAD host API (not the real host): the stand-in's own document file format.
//
// File format (plain XML, UTF-8; any file extension):
//
//   <Document version="1">
//     <Attributes>                                      document attributes (optional)
//       <Attribute name="Name" type="Text|Int|Real" value="..." />
//     </Attributes>
//     <Page id="1" Name="Front" />                      then one element per model object, in creation order,
//     <Layer id="2" Name="Gearing" Hidden="false" />    named after its class (Page, Layer, Variable, FreeNode,
//     <Variable id="3" Name="m" Expression="2.5" />     CircleOutline, ConstructionOutline, Area, Fragment,
//     <FreeNode id="4" Page="1" X="0" Y="0" />          Fragment3D, LCS, Mate, ExternalOperation, ...).
//     <CircleOutline id="5" Page="1" CenterNode="4" Radius="10" Name="PitchCircle">
//       <Attributes>...</Attributes>                    the object's attributes (optional)
//     </CircleOutline>
//     <Fragment3D id="6" Name="Pinion" File="Gears/Pinion.xml">
//       <Value name="m" value="2.5" />                  values given to the fragment's variables
//     </Fragment3D>
//     <ExternalOperation id="7" PluginGuid="{...}" TypeID="1" Version="11">
//       <Data>...</Data>                                base64 of what the plug-in's object writes (Write)
//       <Reference code="0" object="6" />               the plug-in object's references to other objects
//     </ExternalOperation>
//   </Document>
//
// "id" is the object's number in the document (unique, positive). Every other XML attribute of an object element is
// one of its public settable properties: numbers in invariant culture ("2.5"), booleans "true"/"false", enumerations
// by name, references to other objects (Page, Layer, CenterNode, ...) by their id. Properties left out keep their
// defaults. A file path of a fragment ("File") is absolute or relative to the folder of the document that holds it.
//
// Objects with data beyond their properties (child elements):
//   Page                  <Bounds Left Bottom Right Top /> (mm), <Properties SetColors BackgroundColor ThicknessRepresentation Thickness />
//   Area                  <Contour><Segment Outline="id" Direction="true|false" /></Contour>
//   SplineConstruction    <Point X Y Weight />
//   Swept                 <Point X Y /> (twist law table: X share of the path, %, Y angle, degrees)
//   Fragment, Fragment3D  File="...", <Value name value />; Fragment3D also Material="name",
//                         <Transformations><Group Name><Transformation Kind Axis SecondAxis Value Point="x y z" /></Group></Transformations>,
//                         <Freedom EnableMoveX ... EnableRotationZ />
//   LCS, PointsLCS        <Geometry Origin="x y z" X="x y z" Y="x y z" /> (origin in metres, axis directions)
//   BooleanOperation      <First object="id" Keep="false" />, <Second object="id" Keep="false" />
//   Model3DObjectGroup    <Member object="id" />
//   ExternalOperation     as above
// Named elements the plug-in looks up (pages, variables, constructions, outlines) are found by their Name.

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using System.Xml.Serialization;

namespace SelroLia.Model
{
    /// <summary>
    /// Чтение и запись файла документа.
    /// </summary>
    internal static class DocumentFile
    {
        private static readonly Dictionary<string, Type> ObjectTypes = typeof(ModelObject).Assembly.GetTypes()
            .Where(type => typeof(ModelObject).IsAssignableFrom(type) && !type.IsAbstract)
            .ToDictionary(type => type.Name);

        /// <summary>
        /// Записывает документ в файл.
        /// </summary>
        public static void Save(Document document, string filePath)
        {
            var root = new XElement("Document", new XAttribute("version", 1));
            if (document.GetAttributes().HaveAny)
                root.Add(document.GetAttributes().ToXml());
            foreach (var obj in document.GetObjects())
                root.Add(obj.ToXml());
            new XDocument(root).Save(filePath);
        }

        /// <summary>
        /// Читает документ из файла: создаёт все объекты, затем читает их свойства и данные.
        /// </summary>
        public static void Load(Document document, string filePath)
        {
            var root = XDocument.Load(filePath).Root;
            if (root == null || root.Name != "Document")
                throw new InvalidDataException("Not a document file: " + filePath);
            document.ClearObjects();
            document.GetAttributes().FromXml(root.Element("Attributes"));
            var created = new List<KeyValuePair<ModelObject, XElement>>();
            foreach (var element in root.Elements().Where(e => e.Name != "Attributes"))
            {
                if (!ObjectTypes.TryGetValue(element.Name.LocalName, out var type))
                    throw new InvalidDataException("Unknown object type: " + element.Name.LocalName);
                var obj = (ModelObject)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic,
                    null, new object[] { document }, CultureInfo.InvariantCulture);
                document.SetObjectId(obj, (int)element.Attribute("id"));
                created.Add(new KeyValuePair<ModelObject, XElement>(obj, element));
            }
            foreach (var pair in created)
                pair.Key.FromXml(pair.Value);
        }

        private static IEnumerable<PropertyInfo> SavedProperties(Type type)
        {
            return type.GetProperties(BindingFlags.Instance | BindingFlags.Public)
                .Where(property => property.CanRead && property.GetSetMethod() != null && property.GetIndexParameters().Length == 0
                                   && !property.IsDefined(typeof(XmlIgnoreAttribute), true) && IsSaved(property.PropertyType));
        }

        private static bool IsSaved(Type type)
        {
            type = Nullable.GetUnderlyingType(type) ?? type;
            return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(Guid)
                   || type == typeof(Parameter) || typeof(ModelObject).IsAssignableFrom(type);
        }

        /// <summary>
        /// Записывает сохраняемые свойства объекта атрибутами элемента.
        /// </summary>
        public static void WriteProperties(ModelObject obj, XElement element)
        {
            foreach (var property in SavedProperties(obj.GetType()))
            {
                object value = property.GetValue(obj, null);
                switch (value)
                {
                    case null:
                        break;
                    case ModelObject reference:
                        if (!reference.Deleted && reference.Document == obj.Document)
                            element.SetAttributeValue(property.Name, reference.ObjectId.Value);
                        break;
                    case Parameter parameter:
                        element.SetAttributeValue(property.Name, parameter.Value.ToString("R", CultureInfo.InvariantCulture));
                        break;
                    case double number:
                        element.SetAttributeValue(property.Name, number.ToString("R", CultureInfo.InvariantCulture));
                        break;
                    case bool flag:
                        element.SetAttributeValue(property.Name, flag ? "true" : "false");
                        break;
                    default:
                        element.SetAttributeValue(property.Name, System.Convert.ToString(value, CultureInfo.InvariantCulture));
                        break;
                }
            }
        }

        /// <summary>
        /// Читает сохраняемые свойства объекта из атрибутов элемента.
        /// </summary>
        public static void ReadProperties(ModelObject obj, XElement element)
        {
            foreach (var property in SavedProperties(obj.GetType()))
            {
                string text = (string)element.Attribute(property.Name);
                if (text == null)
                    continue;
                Type type = Nullable.GetUnderlyingType(property.PropertyType) ?? property.PropertyType;
                object value;
                if (typeof(ModelObject).IsAssignableFrom(type))
                    value = obj.Document.GetObjectById(new ObjectId(int.Parse(text, CultureInfo.InvariantCulture)));
                else if (type == typeof(Parameter))
                    value = new Parameter(double.Parse(text, CultureInfo.InvariantCulture));
                else if (type.IsEnum)
                    value = Enum.Parse(type, text);
                else if (type == typeof(Guid))
                    value = new Guid(text);
                else
                    value = System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
                property.SetValue(obj, value, null);
            }
        }

        /// <summary>
        /// Полный путь файла, заданного относительно папки документа.
        /// </summary>
        public static string ResolvePath(Document document, string path)
        {
            if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path))
                return path;
            string folder = string.IsNullOrEmpty(document?.FilePath) ? Directory.GetCurrentDirectory() : Path.GetDirectoryName(document.FilePath);
            return Path.GetFullPath(Path.Combine(folder, path));
        }
    }
}
