// Stand-in for Microsoft.Office.Interop.Visio (Visio is a drawing program and is not rebuilt): a document is a
// list of pages of shapes (name, text, cell formulas), read from and saved to its file in this plain XML form:
//   <VisioDocument><Page Name=""><Shape Name="" Text=""><Cell Section="" Row="" Cell="" FormulaU=""/></Shape></Page></VisioDocument>
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace Microsoft.Office.Interop.Visio
{
    public class Application
    {
        public Application() { Documents = new Documents(this); }

        public Documents Documents { get; }

        /// <summary>
        /// Does nothing here, whereas Visio's Quit closes the application.
        /// </summary>
        public void Quit() { }
    }

    public class Documents
    {
        private readonly Application application;

        internal Documents(Application application) { this.application = application; }

        public Document Open(string FileName) => new Document(FileName) { Application = application };
    }

    public class Document
    {
        private string path;

        internal Document(string path)
        {
            this.path = path;
            Pages = XDocument.Load(path).Root.Elements("Page").Select(p => new Page(p)).ToList();
        }

        public List<Page> Pages { get; }

        public Application Application { get; internal set; }

        /// <summary>
        /// Empty in this stub, whereas Visio's Close closes the document.
        /// </summary>
        public void Close() { }

        public void Save() => new XDocument(new XElement("VisioDocument", Pages.Select(p => p.ToXml()))).Save(path);

        public void SaveAs(string FileName)
        {
            path = FileName;
            Save();
        }
    }

    public class Page
    {
        internal Page(XElement xml)
        {
            Name = (string)xml.Attribute("Name");
            Shapes = new Shapes(xml.Elements("Shape").Select(s => new Shape(s)));
        }

        public string Name { get; set; }
        public Shapes Shapes { get; }

        /// <summary>
        /// This stub ignores the coordinates and adds a shape with an empty name, empty text and no
        /// cells. Visio draws a rectangle at those coordinates.
        /// </summary>
        public Shape DrawRectangle(double x1, double y1, double x2, double y2) => Shapes.Add(new Shape(new XElement("Shape")));

        internal XElement ToXml() => new XElement("Page", new XAttribute("Name", Name), Shapes.Where(s => !s.Deleted).Select(s => s.ToXml()));
    }

    public class Shapes : IEnumerable<Shape>
    {
        private readonly List<Shape> shapes;

        internal Shapes(IEnumerable<Shape> shapes) { this.shapes = shapes.ToList(); }

        internal Shape Add(Shape shape)
        {
            shapes.Add(shape);
            return shape;
        }

        public int Count => shapes.Count(s => !s.Deleted);

        public IEnumerator<Shape> GetEnumerator() => shapes.Where(s => !s.Deleted).ToList().GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
    }

    public class Shape
    {
        private readonly SortedDictionary<(short, short, short), Cell> cells = new SortedDictionary<(short, short, short), Cell>();

        internal Shape(XElement xml)
        {
            Name = (string)xml.Attribute("Name") ?? string.Empty;
            Text = (string)xml.Attribute("Text") ?? string.Empty;
            foreach (var cell in xml.Elements("Cell"))
                this.CellsSRC[(short)(int)cell.Attribute("Section"), (short)(int)cell.Attribute("Row"), (short)(int)cell.Attribute("Cell")].FormulaU = (string)cell.Attribute("FormulaU");
        }

        public string Name { get; set; }
        public string Text { get; set; }
        internal bool Deleted { get; private set; }

        /// <summary>The shape's cells by section, row and cell index.</summary>
        public CellsSRCIndex CellsSRC => new CellsSRCIndex(cells);

        /// <summary>
        /// This stub only marks the shape: it drops out of Count, enumeration and Save but stays in
        /// the list. Visio removes it.
        /// </summary>
        public void Delete() => Deleted = true;

        internal XElement ToXml() => new XElement("Shape", new XAttribute("Name", Name), new XAttribute("Text", Text),
            cells.Select(c => new XElement("Cell", new XAttribute("Section", c.Key.Item1), new XAttribute("Row", c.Key.Item2),
                new XAttribute("Cell", c.Key.Item3), new XAttribute("FormulaU", c.Value.FormulaU))));
    }

    public class CellsSRCIndex
    {
        private readonly SortedDictionary<(short, short, short), Cell> cells;

        internal CellsSRCIndex(SortedDictionary<(short, short, short), Cell> cells) { this.cells = cells; }

        public Cell this[short Section, short Row, short Column]
        {
            get
            {
                if (!cells.TryGetValue((Section, Row, Column), out var cell)) cells[(Section, Row, Column)] = cell = new Cell();
                return cell;
            }
        }
    }

    public class Cell
    {
        public string FormulaU { get; set; } = string.Empty;
    }
}
