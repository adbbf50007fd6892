// Stand-in for Enterprise Architect's automation API (Interop.EA): the model's items (packages, elements,
// attributes, methods, parameters, connectors, tagged values, diagrams), kept in memory by the Repository.
using System;
using System.Collections.Generic;
using System.Linq;

namespace EA
{
    public enum ObjectType { otNone = 0, otElement = 4, otPackage = 5, otDiagram = 8, otAttribute = 23, otMethod = 24, otConnector = 7 }

    /// <summary>What every model item has: a name, notes, an alias and a stereotype ("Profile::Name" or plain).</summary>
    public abstract class Item
    {
        public string Name { get; set; } = string.Empty;
        public string Notes { get; set; } = string.Empty;
        public string Alias { get; set; } = string.Empty;
        public virtual string StereotypeEx { get; set; } = string.Empty;
        public string FQStereotype => StereotypeEx;
        /// <summary>
        /// Stereotype is the text after the last "::" of StereotypeEx, so "Profile::Req" gives
        /// "Req", and FQStereotype is StereotypeEx just as it was set. A comma-separated list of
        /// stereotypes, which EA's StereotypeEx can hold, is not split.
        /// </summary>
        public string Stereotype
        {
            get { var i = StereotypeEx.LastIndexOf("::", StringComparison.Ordinal); return i < 0 ? StereotypeEx : StereotypeEx.Substring(i + 2); }
            set { StereotypeEx = value ?? string.Empty; }
        }
        /// <summary>
        /// Always returns true and saves nothing. In EA, Update writes the item to the repository
        /// and can return false, and an item made by AddNew stays unsaved until Update is called;
        /// here AddNew puts the item in its list at once.
        /// </summary>
        public bool Update() => true;
        public void Refresh() { }

        /// <summary>The item's tagged values: AddNew(name, value).</summary>
        internal static Collection TagsOf<T>(List<object> tags) where T : TaggedValue, new() =>
            Collection.Of(tags, (n, t) => new T { Name = n ?? string.Empty, Value = t ?? string.Empty });

        internal static string NewGuid() => "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";

        /// <summary>EA's AddNew(name, type): a type "Profile::Stereotype" gives the item that stereotype.</summary>
        internal T Named<T>(string name, string type, Action<T, string> setType) where T : Item
        {
            Name = name ?? string.Empty;
            // With a "Profile::Stereotype" type, the item's Type keeps its default ("Class" for an
            // Element), whereas EA takes the base type from the stereotype's profile.
            if (type != null && type.Contains("::")) StereotypeEx = type;
            else setType((T)this, type ?? string.Empty);
            return (T)this;
        }
    }

    public class TaggedValue : Item
    {
        public string Value { get; set; } = string.Empty;
    }

    public class AttributeTag : TaggedValue { }
    public class MethodTag : TaggedValue { }
    public class ParamTag : TaggedValue { public string Tag { get => Name; set => Name = value; } }
    public class ConnectorTag : TaggedValue { }

    public class Package : Item
    {
        private readonly List<object> packages = new(), elements = new(), diagrams = new();

        internal Package(Repository repository)
        {
            PackageID = repository.Register(this);
            Element = new Element(repository) { PackageID = PackageID, Type = "Package" };
            Packages = Collection.Of(packages, (n, t) => new Package(repository) { ParentID = PackageID, Name = n ?? string.Empty }, repository.Forget);
            Elements = Collection.Of(elements, (n, t) => new Element(repository) { PackageID = PackageID }.Named<Element>(n, t, (e, v) => e.Type = v), repository.Forget);
            Diagrams = Collection.Of(diagrams, (n, t) => new Diagram(repository) { PackageID = PackageID, Name = n ?? string.Empty, Type = t });
        }

        public int PackageID { get; }
        public string PackageGUID { get; } = NewGuid();
        public int ParentID { get; internal set; }
        public int TreePos { get; set; }
        public Element Element { get; }
        public Collection Packages { get; }
        public Collection Elements { get; }
        public Collection Diagrams { get; }
        public override string StereotypeEx { get => Element.StereotypeEx; set => Element.StereotypeEx = value; }

        internal IEnumerable<Package> SubPackages => packages.Cast<Package>();
        internal IEnumerable<Element> OwnElements => elements.Cast<Element>();
    }

    public class Element : Item
    {
        private readonly List<object> elements = new(), attributes = new(), methods = new(), tags = new();

        internal Element(Repository repository)
        {
            ElementID = repository.Register(this);
            Elements = Collection.Of(elements, (n, t) => new Element(repository) { PackageID = PackageID, ParentID = ElementID }.Named<Element>(n, t, (e, v) => e.Type = v), repository.Forget);
            Attributes = Collection.Of(attributes, (n, t) => new Attribute(repository) { ParentID = ElementID, Pos = attributes.Count }.Named<Attribute>(n, t, (a, v) => a.Type = v));
            // The second AddNew argument is dropped and Method has no return type, whereas EA
            // takes that argument as the method's return type.
            Methods = Collection.Of(methods, (n, t) => new Method(repository) { ParentID = ElementID, Pos = methods.Count }.Named<Method>(n, t, (m, v) => { }));
            TaggedValues = TagsOf<TaggedValue>(tags);
            Connectors = new Collection(() => repository.ConnectorsOf(ElementID).Cast<object>().ToList(),
                (n, t) => repository.AddConnector(new Connector { ClientID = ElementID }.Named<Connector>(n, t, (c, v) => c.Type = v)),
                item => repository.RemoveConnector((Connector)item));
        }

        public int ElementID { get; }
        public string ElementGUID { get; internal set; } = NewGuid();
        public string Type { get; set; } = "Class";
        public int PackageID { get; set; }
        public int ParentID { get; set; }
        public int ClassifierID { get; set; }
        public int TreePos { get; set; }
        public string Genfile { get; set; } = string.Empty;
        public Collection Elements { get; }
        public Collection Attributes { get; }
        public Collection Methods { get; }
        public Collection TaggedValues { get; }
        public Collection Connectors { get; }

        internal IEnumerable<Element> OwnElements => elements.Cast<Element>();
    }

    public class Attribute : Item
    {
        private readonly List<object> tags = new();

        internal Attribute(Repository repository)
        {
            AttributeID = repository.NextId();
            TaggedValues = TagsOf<AttributeTag>(tags);
        }

        public int AttributeID { get; }
        public string AttributeGUID { get; } = NewGuid();
        public int ParentID { get; internal set; }
        public string Type { get; set; } = string.Empty;
        public int ClassifierID { get; set; }
        public string Default { get; set; } = string.Empty;
        public int Pos { get; set; }
        public Collection TaggedValues { get; }
    }

    public class Method : Item
    {
        private readonly List<object> tags = new(), parameters = new();

        internal Method(Repository repository)
        {
            MethodID = repository.NextId();
            TaggedValues = TagsOf<MethodTag>(tags);
            Parameters = Collection.Of(parameters, (n, t) => new Parameter(parameters.Count).Named<Parameter>(n, t, (p, v) => p.Type = v));
        }

        public int MethodID { get; }
        public string MethodGUID { get; } = NewGuid();
        public int ParentID { get; internal set; }
        public int ClassifierID { get; set; }
        public int Pos { get; set; }
        public Collection Parameters { get; }
        public Collection TaggedValues { get; }
    }

    public class Parameter : Item
    {
        private readonly List<object> tags = new();

        internal Parameter(int position)
        {
            Position = position;
            TaggedValues = TagsOf<ParamTag>(tags);
        }

        public string ParameterGUID { get; } = NewGuid();
        public string Type { get; set; } = string.Empty;
        public string ClassifierID { get; set; } = "0";
        public string Kind { get; set; } = "in";
        public string Default { get; set; } = string.Empty;
        public int Position { get; set; }
        public Collection TaggedValues { get; }
    }

    public class Connector : Item
    {
        private readonly List<object> tags = new();

        public Connector()
        {
            TaggedValues = TagsOf<ConnectorTag>(tags);
        }

        public int ConnectorID { get; internal set; }
        public string ConnectorGUID { get; } = NewGuid();
        public string Type { get; set; } = "Connector";
        public int ClientID { get; set; }
        public int SupplierID { get; set; }
        public string Direction { get; set; } = "Unspecified";
        public Collection TaggedValues { get; }
    }

    public class Diagram : Item
    {
        private readonly List<object> objects = new(), selected = new();

        internal Diagram(Repository repository)
        {
            DiagramID = repository.NextId();
            // AddNew ignores both arguments, so the new object's bounds stay zero; EA reads a
            // position string such as "l=10;r=110;t=20;b=80;" from the first argument.
            DiagramObjects = Collection.Of(objects, (n, t) => new DiagramObject { DiagramID = DiagramID });
            SelectedObjects = Collection.Of(selected, (n, t) => new DiagramObject { DiagramID = DiagramID });
        }

        public int DiagramID { get; }
        public int PackageID { get; internal set; }
        public string Type { get; set; } = string.Empty;
        public Collection DiagramObjects { get; }
        public Collection SelectedObjects { get; }

        /// <summary>The host's part: marks the object as the one chosen in the diagram.</summary>
        public void Select(DiagramObject diagramObject)
        {
            selected.Clear();
            if (diagramObject != null) selected.Add(diagramObject);
        }
    }

    public class DiagramObject
    {
        public int DiagramID { get; internal set; }
        public int ElementID { get; set; }
        public int left { get; set; }
        public int right { get; set; }
        public int top { get; set; }
        public int bottom { get; set; }
        public bool Update() => true;
    }

    public class EASelection
    {
        public dynamic Context { get; set; }
    }
}
