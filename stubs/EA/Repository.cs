// Stand-in for Enterprise Architect's automation API (Interop.EA): the Repository. It keeps the model in
// memory, answers the selections that the host sets, keeps the output tabs as text and reads a model file
// in the stand-in's own plain XML form (EA's .qea databases are read by EA alone):
//   <Model><Package name= stereotype=> <Tag name= value=/> <Package/> <Diagram name=> <Object ref= left= right= top= bottom=/>
//   <Element name= type= stereotype= alias= guid= notes=> <Tag/> <Attribute name= type= stereotype= default=/>
//   <Method name= stereotype=> <Parameter name= type= kind=/> </Method> <Element/>
//   <Connector type= stereotype= name= supplier="guid of the other end"/> </Element> </Package></Model>
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;

namespace EA
{
    public class Repository
    {
        private readonly Dictionary<int, Element> elements = new();
        private readonly Dictionary<int, Package> packages = new();
        private readonly List<Connector> connectors = new();
        private readonly List<object> models = new();
        private readonly Dictionary<string, StringBuilder> outputs = new();
        private int lastId;
        private object treeSelection;

        public Repository()
        {
            Models = Collection.Of(models, (n, t) => new Package(this) { Name = n ?? string.Empty }, Forget);
        }

        public Collection Models { get; }
        public string ConnectionString { get; private set; } = string.Empty;
        public EASelection CurrentSelection { get; } = new EASelection();

        /// <summary>The host's part: the diagram that is open.</summary>
        public Diagram CurrentDiagram { get; set; }

        /// <summary>The host's part: what is chosen in the model tree (a Package or an Element).</summary>
        public void SetTreeSelection(object item) => treeSelection = item;

        /// <summary>The host's part: the text written to an output tab.</summary>
        public string GetOutput(string name) => outputs.TryGetValue(name, out var text) ? text.ToString() : string.Empty;

        public event Action<string, string> OutputWritten;

        public event Action<string> OutputCleared;

        /// <summary>
        /// An unknown ID gives null here, whereas EA throws an exception. The same holds for
        /// GetPackageByID and GetElementByGuid below.
        /// </summary>
        public Element GetElementByID(int ElementID) => elements.TryGetValue(ElementID, out var e) ? e : null;

        public Package GetPackageByID(int PackageID) => packages.TryGetValue(PackageID, out var p) ? p : null;

        public Element GetElementByGuid(string Guid) => elements.Values.FirstOrDefault(e => e.ElementGUID == Guid);

        public ObjectType GetTreeSelectedItem(out object Item)
        {
            Item = treeSelection;
            return treeSelection is Package ? ObjectType.otPackage : treeSelection is Element ? ObjectType.otElement : ObjectType.otNone;
        }

        public Diagram GetCurrentDiagram() => CurrentDiagram;

        /// <summary>
        /// Does nothing, because diagram objects live only in memory, whereas EA writes the diagram
        /// to the repository.
        /// </summary>
        public void SaveDiagram(int DiagramID) { }

        public void RefreshModelView(int PackageID) { }

        /// <summary>Answers the one query the add-in sends: the elements of one (plain) stereotype.</summary>
        public Collection GetElementSet(string IDList, int Options)
        {
            // Only a text that contains Stereotype='...' is answered, and Options is ignored. EA
            // runs the text as an SQL query when Options is 2 and reads it as a comma-separated ID
            // list when Options is 0. For "... where Stereotype='Req''s'", the doubled quote gives
            // the stereotype Req's, which is compared with each element's plain Stereotype.
            var match = Regex.Match(IDList, "Stereotype='(.*)'", RegexOptions.IgnoreCase);
            if (!match.Success) throw new NotSupportedException("The EA stand-in answers only the query by stereotype: " + IDList);
            var stereotype = match.Groups[1].Value.Replace("''", "'");
            var found = elements.Values.Where(e => e.Type != "Package" && e.Stereotype == stereotype).Cast<object>().ToList();
            return new Collection(() => found, (n, t) => throw new NotSupportedException(), item => found.Remove(item));
        }

        public void CreateOutputTab(string Name) { if (!outputs.ContainsKey(Name)) outputs[Name] = new StringBuilder(); }

        public void EnsureOutputVisible(string Name) => CreateOutputTab(Name);

        public void ClearOutput(string Name)
        {
            outputs[Name] = new StringBuilder();
            OutputCleared?.Invoke(Name);
        }

        /// <summary>
        /// ID is ignored and not kept; in EA it is handed back to add-ins when the user clicks the
        /// line.
        /// </summary>
        public void WriteOutput(string Name, string String, int ID)
        {
            lock (outputs)
            {
                CreateOutputTab(Name);
                outputs[Name].AppendLine(String);
            }
            OutputWritten?.Invoke(Name, String);
        }

        public bool OpenFile(string FilePath)
        {
            models.Clear(); elements.Clear(); packages.Clear(); connectors.Clear();
            treeSelection = null; CurrentDiagram = null;
            ConnectionString = FilePath;
            if (new FileInfo(FilePath).Length == 0) return true;
            var refs = new Dictionary<string, Element>();
            var pending = new List<Action>();
            foreach (var xml in XDocument.Load(FilePath).Root.Elements("Package"))
                ReadPackage(xml, Models.AddNew(Text(xml, "name"), string.Empty), refs, pending);
            pending.ForEach(action => action());
            return true;
        }

        /// <summary>
        /// One counter numbers packages, elements, attributes, methods, diagrams and connectors
        /// alike, so no two of them share an ID. EA numbers each kind in its own table, so IDs of
        /// different kinds can be equal.
        /// </summary>
        internal int NextId() => ++lastId;

        internal int Register(Package package) { var id = NextId(); packages[id] = package; return id; }

        internal int Register(Element element) { var id = NextId(); elements[id] = element; return id; }

        internal void Forget(Package package)
        {
            packages.Remove(package.PackageID);
            foreach (var sub in package.SubPackages.ToList()) Forget(sub);
            foreach (var element in package.OwnElements.ToList()) Forget(element);
        }

        internal void Forget(Element element)
        {
            elements.Remove(element.ElementID);
            connectors.RemoveAll(c => c.ClientID == element.ElementID || c.SupplierID == element.ElementID);
            foreach (var child in element.OwnElements.ToList()) Forget(child);
        }

        internal IEnumerable<Connector> ConnectorsOf(int elementId) =>
            connectors.Where(c => c.ClientID == elementId || c.SupplierID == elementId);

        internal Connector AddConnector(Connector connector)
        {
            connector.ConnectorID = NextId();
            connectors.Add(connector);
            return connector;
        }

        internal void RemoveConnector(Connector connector) => connectors.Remove(connector);

        private static string Text(XElement xml, string name) => (string)xml.Attribute(name) ?? string.Empty;

        private static void ReadItem(XElement xml, Item item, Collection tags)
        {
            item.Name = Text(xml, "name");
            item.StereotypeEx = Text(xml, "stereotype");
            item.Alias = Text(xml, "alias");
            item.Notes = Text(xml, "notes");
            foreach (var tag in xml.Elements("Tag")) tags.AddNew(Text(tag, "name"), Text(tag, "value"));
        }

        private void ReadPackage(XElement xml, Package package, Dictionary<string, Element> refs, List<Action> pending)
        {
            ReadItem(xml, package, package.Element.TaggedValues);
            foreach (var sub in xml.Elements("Package")) ReadPackage(sub, package.Packages.AddNew(string.Empty, string.Empty), refs, pending);
            foreach (var sub in xml.Elements("Element")) ReadElement(sub, package.Elements.AddNew(string.Empty, string.Empty), refs, pending);
            foreach (var sub in xml.Elements("Diagram"))
            {
                Diagram diagram = package.Diagrams.AddNew(Text(sub, "name"), Text(sub, "type"));
                pending.Add(() => ReadDiagram(sub, diagram, refs));
            }
        }

        private void ReadElement(XElement xml, Element element, Dictionary<string, Element> refs, List<Action> pending)
        {
            ReadItem(xml, element, element.TaggedValues);
            if (xml.Attribute("type") != null) element.Type = Text(xml, "type");
            if (xml.Attribute("guid") != null) element.ElementGUID = Text(xml, "guid");
            refs[element.ElementGUID] = element;
            foreach (var sub in xml.Elements("Attribute"))
            {
                Attribute attribute = element.Attributes.AddNew(string.Empty, Text(sub, "type"));
                ReadItem(sub, attribute, attribute.TaggedValues);
                attribute.Default = Text(sub, "default");
            }
            foreach (var sub in xml.Elements("Method"))
            {
                Method method = element.Methods.AddNew(string.Empty, string.Empty);
                ReadItem(sub, method, method.TaggedValues);
                foreach (var par in sub.Elements("Parameter"))
                {
                    Parameter parameter = method.Parameters.AddNew(string.Empty, Text(par, "type"));
                    ReadItem(par, parameter, parameter.TaggedValues);
                    if (par.Attribute("kind") != null) parameter.Kind = Text(par, "kind");
                }
            }
            foreach (var sub in xml.Elements("Element")) ReadElement(sub, element.Elements.AddNew(string.Empty, string.Empty), refs, pending);
            foreach (var sub in xml.Elements("Connector"))
            {
                pending.Add(() =>
                {
                    Connector connector = element.Connectors.AddNew(string.Empty, Text(sub, "type"));
                    ReadItem(sub, connector, connector.TaggedValues);
                    connector.SupplierID = refs[Text(sub, "supplier")].ElementID;
                });
            }
        }

        private static void ReadDiagram(XElement xml, Diagram diagram, Dictionary<string, Element> refs)
        {
            foreach (var sub in xml.Elements("Object"))
            {
                DiagramObject diagramObject = diagram.DiagramObjects.AddNew(string.Empty, string.Empty);
                diagramObject.ElementID = refs[Text(sub, "ref")].ElementID;
                diagramObject.left = (int)sub.Attribute("left");
                diagramObject.right = (int)sub.Attribute("right");
                diagramObject.top = (int)sub.Attribute("top");
                diagramObject.bottom = (int)sub.Attribute("bottom");
            }
        }
    }
}
