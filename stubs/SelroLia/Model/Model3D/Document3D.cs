// Stand-in for the SelroLia CAD host API (not the real host): the 3D objects of a document.

using System.Collections.Generic;
using System.Linq;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Доступ к 3D объектам документа.
    /// </summary>
    public static class Document3D
    {
        public static IList<Operation> GetOperations(Document document) => document.GetOperations();

        public static IList<CoordinateNode3D> GetNodes3D(Document document) => document.GetObjects().OfType<CoordinateNode3D>().ToList();

        public static IList<Swept> GetSwepts(Document document) => document.GetObjects().OfType<Swept>().ToList();

        public static IList<Model3DObjectGroup> GetModel3DObjectGroups(Document document) => document.GetObjects().OfType<Model3DObjectGroup>().ToList();
    }
}
