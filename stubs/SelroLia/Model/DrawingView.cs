// Stand-in for the SelroLia CAD host API (not the real host): a drawing view (a frame on a page showing another page).

namespace SelroLia.Model
{
    /// <summary>
    /// Вид чертежа: окно на странице, в котором показана другая страница документа в масштабе.
    /// </summary>
    public class DrawingView : PageObject
    {
        public DrawingView(Document document) : base(document)
        {
        }

        /// <summary>
        /// Показываемая страница.
        /// </summary>
        public Page ShowPage { get; set; }

        /// <summary>
        /// Границы окна вида на его странице, мм.
        /// </summary>
        public double X1 { get; set; }

        public double Y1 { get; set; }

        public double X2 { get; set; }

        public double Y2 { get; set; }

        /// <summary>
        /// Начало координат вида, мм.
        /// </summary>
        public double OriginX { get; set; }

        public double OriginY { get; set; }

        /// <summary>
        /// Масштаб показа страницы.
        /// </summary>
        public double PageScale { get; set; } = 1;

        protected override System.Collections.Generic.IEnumerable<ModelObject> GetParentObjects()
        {
            foreach (var parent in base.GetParentObjects())
                yield return parent;
            yield return ShowPage;
        }
    }
}
