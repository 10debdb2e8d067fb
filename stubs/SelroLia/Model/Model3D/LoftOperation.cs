// Stand-in for the SelroLia CAD host API (not the real host): a 3D loft operation through sections.

using System.Collections.Generic;
using SelroLia.Model.Model3D.Geometry;

namespace SelroLia.Model.Model3D
{
    /// <summary>
    /// Операция по сечениям: сечения (листы профилей) и соответствия точек между ними.
    /// </summary>
    public class LoftOperation : Operation
    {
        private readonly List<Section> _sections = new List<Section>();
        private readonly List<Match> _matches = new List<Match>();

        public LoftOperation(Document document) : base(document)
        {
        }

        /// <summary>
        /// Автоматически согласовывать направления сечений.
        /// </summary>
        public bool SectionAutoReverse { get; set; } = true;

        /// <summary>
        /// Точность построения.
        /// </summary>
        public Parameter Tolerance { get; set; } = new Parameter(0.001);

        public int CountSections() => _sections.Count;

        public Section GetSection(int index) => index >= 0 && index < _sections.Count ? _sections[index] : null;

        public void AddSection(ModelSheet sheet) => _sections.Add(new Section(sheet));

        public void RemoveSection(int index) => _sections.RemoveAt(index);

        public int CountMatches() => _matches.Count;

        public Match GetMatch(int index) => index >= 0 && index < _matches.Count ? _matches[index] : null;

        public void AddMatch() => _matches.Add(new Match());

        public void RemoveMatch(int index) => _matches.RemoveAt(index);

        /// <summary>
        /// Сечение: элементы (листы).
        /// </summary>
        public class Section
        {
            private readonly List<ModelSheet> _elements = new List<ModelSheet>();

            internal Section(ModelSheet sheet)
            {
                _elements.Add(sheet);
            }

            /// <summary>
            /// Обратное направление сечения.
            /// </summary>
            public bool Reverse { get; set; }

            public int CountElements() => _elements.Count;

            public ModelSheet GetElement(int index) => _elements[index];
        }

        /// <summary>
        /// Соответствие: точки сечений, которые соединяются.
        /// </summary>
        public class Match
        {
            private readonly List<NodePoint> _elements = new List<NodePoint>();

            public int CountElements() => _elements.Count;

            public void AddElement(int index, NodePoint point) => _elements.Insert(System.Math.Min(index, _elements.Count), point);

            public void RemoveElement(int index) => _elements.RemoveAt(index);
        }

        /// <summary>
        /// Точка соответствия — 3D узел.
        /// </summary>
        public class NodePoint
        {
            public NodePoint(CoordinateNode3D node)
            {
            }
        }
    }
}
