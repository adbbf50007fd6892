/*
 * Runs the Visio synchronisation menu item on a model with one project and reads the generated
 * SWAD_P1.vsdx back as XML to check pages, shapes and their cells. Shapes are looked up by "Swe_"
 * plus the element's UUID, so an element keeps its shape from one run to the next and a shape can
 * be found even after it has been moved. The tests check supplier colours, the legend and header,
 * the default placement rules, and that a second run into the same folder keeps manual edits while
 * removing shapes whose element is gone.
 */
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class VisioTests
    {
        /// <summary>
        /// Each application element tests one placement rule: Mcu by its name, ctaaApp by Software
        /// Layer, ctaaEcu by BSW Layer, and ctaaOther with no layer set. The Supplier values give
        /// two legend entries, BMW and AL.
        /// </summary>
        private const string Model = @"<Model><Package name='Model'><Package name='P1' stereotype='Project'>
            <Package name='Application' stereotype='Application'>
              <Element name='Mcu' stereotype='Alea::Software Element'>" + CT + @"<Tag name='Supplier' value='BMW'/><Tag name='Software Layer' value=''/><Tag name='BSW Layer' value=''/></Element>
              <Element name='ctaaApp' stereotype='Alea::Software Element'>" + CT + @"<Tag name='Supplier' value='AL'/><Tag name='Software Layer' value='Application Layer'/><Tag name='BSW Layer' value=''/></Element>
              <Element name='ctaaEcu' stereotype='Alea::Software Element'>" + CT + @"<Tag name='Supplier' value=''/><Tag name='Software Layer' value=''/><Tag name='BSW Layer' value='ECU Abstraction Layer'/></Element>
              <Element name='ctaaOther' stereotype='Alea::Software Element'>" + CT + @"<Tag name='Supplier' value=''/><Tag name='Software Layer' value=''/><Tag name='BSW Layer' value=''/></Element>
            </Package>
            <Package name='Bootloader' stereotype='Bootloader'>
              <Element name='ctaaBoot' stereotype='Alea::Software Element'>" + CT + @"<Tag name='Supplier' value='AL'/><Tag name='Software Layer' value=''/><Tag name='BSW Layer' value=''/></Element>
            </Package></Package></Package></Model>";

        /// <summary>EA gives every Software Element of the Alea profile all its tagged values, empty until set.</summary>
        private const string CT = "<Tag name='Component Type' value=''/>";

        /// <summary>
        /// The result is loaded with XDocument, so in these tests the .vsdx is plain XML whose root
        /// holds Page elements containing Shape elements.
        /// </summary>
        private static XElement Synchronize(Repository repository, string folder)
        {
            using (new DialogDriver(DialogDriver.Type(folder)))
                MainTests.Click(repository, Constants.menuItemSynchronizeVisio);
            return XDocument.Load(Path.Combine(folder, "SWAD_P1.vsdx")).Root;
        }

        /// <summary>
        /// Single throws if the page is missing or appears twice; SingleOrDefault returns null for
        /// an absent shape, which the deletion test relies on.
        /// </summary>
        private static XElement Shape(XElement document, string page, string name) =>
            document.Elements("Page").Single(p => (string)p.Attribute("Name") == page).Elements("Shape").SingleOrDefault(s => (string)s.Attribute("Name") == name);

        /// <summary>
        /// A cell is addressed by its Section, Row and Cell attributes together, and its FormulaU
        /// text is returned; Single throws when no cell or more than one matches.
        /// </summary>
        private static string Cell(XElement shape, int section, int row, int cell) => (string)shape.Elements("Cell")
            .Single(c => (int)c.Attribute("Section") == section && (int)c.Attribute("Row") == row && (int)c.Attribute("Cell") == cell).Attribute("FormulaU");

        private static XElement ShapeOf(XElement document, string page, Repository repository, string package, string name) =>
            Shape(document, page, "Swe_" + ImportArxmlTests.Find(repository, package, name).GetUuid());

        [Fact]
        public void SynchronizeVisioDrawsAShapePerSoftwareElementWithItsSuppliersColoursAndTheLegend()
        {
            var repository = TestModel.Open(Model);
            var document = Synchronize(repository, TestModel.NewFolder());

            var app = ShapeOf(document, "Application", repository, "Application", "ctaaApp");
            Assert.Equal("ctaaApp", (string)app.Attribute("Text"));
            // Section 1, row 3, cell 0 holds the supplier colour: AL gives RGB(250,186,4), and Mcu
            // (BMW) gives RGB(0,102,177) on the line after next.
            Assert.Equal("RGB(250,186,4)", Cell(app, 1, 3, 0));
            Assert.Equal("RGB(0, 0, 0)", Cell(app, 3, 0, 1));
            Assert.Equal("RGB(0,102,177)", Cell(ShapeOf(document, "Application", repository, "Application", "Mcu"), 1, 3, 0));
            Assert.Equal("ctaaBoot", (string)ShapeOf(document, "Bootloader", repository, "Bootloader", "ctaaBoot").Attribute("Text"));
            Assert.Equal("BMW", (string)Shape(document, "Application", "Legend_BMW").Attribute("Text"));
            Assert.Equal("AL", (string)Shape(document, "Application", "Legend_AL").Attribute("Text"));
            Assert.Equal("Layered Software Architecture for P1", (string)Shape(document, "Application", "Title").Attribute("Text"));
            // The Date shape is looked up on the Bootloader page, so the header is checked on a
            // page other than the first.
            Assert.StartsWith("Date: ", (string)Shape(document, "Bootloader", "Date").Attribute("Text"));
            Assert.Contains("Information: Synchronization successfully finished. ", repository.GetOutput("Alea"));
        }

        [Fact]
        public void ShapesGetTheirDefaultColourAndPositionByNameSoftwareLayerBswLayerElseTheDefault()
        {
            var repository = TestModel.Open(Model);
            var document = Synchronize(repository, TestModel.NewFolder());

            // Reads section 1, row 1, cells 0, 1 and 6 of a shape, which the expected strings show
            // as x, y and angle.
            string Position(string name)
            {
                var shape = ShapeOf(document, "Application", repository, "Application", name);
                return $"{Cell(shape, 1, 1, 0)} {Cell(shape, 1, 1, 1)} {Cell(shape, 1, 1, 6)}";
            }
            // Mcu is placed by its name and is also the only shape rotated; ctaaOther matches no
            // rule and falls back to 0 mm, 8 mm.
            Assert.Equal("41 mm 54 mm 90 deg", Position("Mcu"));
            Assert.Equal("26 mm 260 mm 0 deg", Position("ctaaApp"));
            Assert.Equal("51 mm 123 mm 0 deg", Position("ctaaEcu"));
            Assert.Equal("0 mm 8 mm 0 deg", Position("ctaaOther"));
            // ctaaEcu has an empty Supplier, so it gets RGB(220,220,220) instead of a supplier
            // colour.
            Assert.Equal("RGB(220,220,220)", Cell(ShapeOf(document, "Application", repository, "Application", "ctaaEcu"), 1, 3, 0));
        }

        [Fact]
        public void ASecondRunKeepsItsShapesAndDeletesTheShapeOfAnElementThatHasGone()
        {
            var repository = TestModel.Open(Model);
            var folder = TestModel.NewFolder();
            var first = Synchronize(repository, folder);
            var otherShape = ShapeOf(first, "Application", repository, "Application", "ctaaOther").Attribute("Name").Value;
            var file = Path.Combine(folder, "SWAD_P1.vsdx");
            var moved = XDocument.Load(file);
            // Moves the first Swe_ shape in the file to x = 99 mm, as a user would by hand, so the
            // second run can show whether it keeps that edit.
            moved.Descendants("Cell").First(c => c.Parent.Attribute("Name").Value.StartsWith("Swe_") && (int)c.Attribute("Cell") == 0 && (int)c.Attribute("Section") == 1 && (int)c.Attribute("Row") == 1).SetAttributeValue("FormulaU", "99 mm");
            moved.Save(file);

            var application = TestModel.Package(repository, "Application");
            // DeleteAt takes a short index, found by position in the element list; the second
            // argument refreshes the collection.
            application.Elements.DeleteAt((short)application.Elements.Cast<Element>().ToList().FindIndex(e => e.Name == "ctaaOther"), true);
            // With Mcu switched to AL, no element uses BMW any more, so its legend entry should
            // go.
            EaElementTools.SetTaggedValue(ImportArxmlTests.Find(repository, "Application", "Mcu"), "Supplier", "AL", ReportMode.DontReport);
            var second = Synchronize(repository, folder);

            // The name was taken before the delete, because ShapeOf needs the element, which no
            // longer exists.
            Assert.Null(Shape(second, "Application", otherShape));
            // Three shapes remain on the first page: Mcu, ctaaApp and ctaaEcu.
            Assert.Equal(3, second.Elements("Page").First().Elements("Shape").Count(s => s.Attribute("Name").Value.StartsWith("Swe_")));
            Assert.Contains(second.Descendants("Cell"), c => (string)c.Attribute("FormulaU") == "99 mm");
            // The legend keeps the suppliers that are left.
            Assert.Null(Shape(second, "Application", "Legend_BMW"));
            Assert.NotNull(Shape(second, "Application", "Legend_AL"));
        }
    }
}
