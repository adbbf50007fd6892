/*
 * Tests the diagram menu item that arranges the ports of a software element on the edges of its
 * box. OpenDiagram loads a model with one component of five ports, all placed at the origin, and
 * an unrelated base type, makes its diagram current and sets the selection context. Positions
 * writes each diagram object's name with its left, right and top values, so one string compares
 * all positions before and after the click.
 */
using System.Linq;
using Alea.Common.Other;
using EA;
using Xunit;

namespace Alea.Tests
{
    public class LayoutTests
    {
        /// <summary>
        /// The component box spans 100 to 300 horizontally and 100 to 190 vertically; every port
        /// starts at 0,0 with a size of 14, and the base type lies apart at 500.
        /// </summary>
        private const string Model = @"<Model><Package name='Model'>
            <Element name='ctaaSwc' stereotype='Alea::Software Element' guid='{SWC}'>
              <Element name='r1' stereotype='Alea::Receiver Port' guid='{R1}'/>
              <Element name='r2' stereotype='Alea::Receiver Port' guid='{R2}'/>
              <Element name='c1' stereotype='Alea::Client Port' guid='{C1}'/>
              <Element name='s1' stereotype='Alea::Sender Port' guid='{S1}'/>
              <Element name='v1' stereotype='Alea::Server Port' guid='{V1}'/>
            </Element>
            <Element name='other' stereotype='Alea::Base Type' guid='{OTHER}'/>
            <Diagram name='D'>
              <Object ref='{SWC}' left='100' right='300' top='100' bottom='190'/>
              <Object ref='{R1}' left='0' right='14' top='0' bottom='14'/>
              <Object ref='{R2}' left='0' right='14' top='0' bottom='14'/>
              <Object ref='{C1}' left='0' right='14' top='0' bottom='14'/>
              <Object ref='{S1}' left='0' right='14' top='0' bottom='14'/>
              <Object ref='{V1}' left='0' right='14' top='0' bottom='14'/>
              <Object ref='{OTHER}' left='500' right='600' top='0' bottom='50'/>
            </Diagram></Package></Model>";

        /// <summary>
        /// Arranging works on the current diagram and the current selection, so both are set before
        /// the menu is used.
        /// </summary>
        private static (Repository, Diagram) OpenDiagram(string selectedGuid)
        {
            var repository = TestModel.Open(Model);
            var diagram = (Diagram)TestModel.Package(repository, "Model").Diagrams.GetAt(0);
            repository.CurrentDiagram = diagram;
            repository.CurrentSelection.Context = repository.GetElementByGuid(selectedGuid);
            return (repository, diagram);
        }

        /// <summary>
        /// Only left, right and top are listed, in the order of the diagram objects.
        /// </summary>
        private static string Positions(Repository repository, Diagram diagram) => string.Join(" ",
            diagram.DiagramObjects.Cast<DiagramObject>().Select(o => $"{repository.GetElementByID(o.ElementID).Name}:{o.left},{o.right},{o.top}"));

        [Fact]
        public void ArrangePortsPutsRequiredPortsOnTheLeftEdgeAndProvidedPortsOnTheRightEdge()
        {
            var (repository, diagram) = OpenDiagram("{SWC}");
            Assert.True(MainTests.IsEnabled(repository, Constants.menuItemArrangePorts, Constants.LocationDiagram));

            MainTests.Click(repository, Constants.menuItemArrangePorts, Constants.LocationDiagram);

            // Receiver and client ports get left 93 = 100 - 7 and sender and server ports span 293
            // to 307 = 300 ± 7, so each port is centred on its edge; the base type keeps its
            // place.
            Assert.Equal("ctaaSwc:100,300,100 r1:93,14,70 r2:93,14,110 c1:93,14,150 s1:293,307,70 v1:293,307,130 other:500,600,0",
                Positions(repository, diagram));
        }

        [Fact]
        public void ArrangePortsLeavesEveryPositionWhenTheSelectionIsNoSoftwareElement()
        {
            // With a base type selected, the menu item is disabled, and a click still made changes
            // no position.
            var (repository, diagram) = OpenDiagram("{OTHER}");
            var before = Positions(repository, diagram);
            Assert.False(MainTests.IsEnabled(repository, Constants.menuItemArrangePorts, Constants.LocationDiagram));

            MainTests.Click(repository, Constants.menuItemArrangePorts, Constants.LocationDiagram);

            Assert.Equal(before, Positions(repository, diagram));
        }
    }
}
