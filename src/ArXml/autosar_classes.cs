/*
 * Maps AUTOSAR 4.0 ARXML documents onto C# objects for System.Xml.Serialization.XmlSerializer, so
 * one Serialize or Deserialize call on an Autosar root reads or writes the whole AR-PACKAGES tree.
 * The attribute on each property gives its XML element, attribute or text name. Packages nest
 * recursively and hold a polymorphic Elements list, where the XmlArrayItem entries decide which
 * concrete class each child element becomes. Base and Element supply SHORT-NAME, UUID, CATEGORY
 * and ADMIN-DATA to the classes derived from them. Many property initializers set fixed defaults,
 * such as reference DEST kinds, which are written unless the caller replaces them.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Collections.Generic;
using System.ComponentModel;
namespace ArXml {
    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="SW-DATA-DEF-PROPS-CONDITIONAL")]
    public partial class SwDataDefPropsConditional {
        /// <summary>
        /// Every property of this class is a reference type left null by default, and XmlSerializer
        /// leaves null properties out of the output, so only the props a caller sets appear inside
        /// SW-DATA-DEF-PROPS-CONDITIONAL.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("BASE-TYPE-REF")]
        public Reference BaseTypeRef { get; set; }

        /// <summary>
        /// Kept as a raw string, so whatever text is in the file is read and written back verbatim
        /// without any enum check.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SW-CALIBRATION-ACCESS")]
        public string SwCalibrationAccess { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("COMPU-METHOD-REF")]
        public Reference CompuMethodRef { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("DATA-CONSTR-REF")]
        public Reference DataConstrRef { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("IMPLEMENTATION-DATA-TYPE-REF")]
        public Reference ImplementationDataTypeRef { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("ADDITIONAL-NATIVE-TYPE-QUALIFIER")]
        public string AdditionalNativeTypeQualifier { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("INVALID-VALUE")]
        public InvalidValue InvalidValue { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("UNIT-REF")]
        public Reference UnitRef { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SW-POINTER-TARGET-PROPS")]
        public SwPointerTargetProps SwPointerTargetProps { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SW-IMPL-POLICY")]
        public string SwImplPolicy { get; set; }
    }

    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="SW-BASE-TYPE")]
    public partial class SwBaseType : Element {

        /// <summary>
        /// Size, encoding, alignment, byte order and native declaration are all plain strings, so
        /// numeric or keyword values are neither parsed nor validated on either read or write.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("BASE-TYPE-SIZE")]
        public string BaseTypeSize { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("BASE-TYPE-ENCODING")]
        public string BaseTypeEncoding { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="MEM-ALIGNMENT")]
        public string MemoryAlignment { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="BYTE-ORDER")]
        public string ByteOrder { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute(ElementName="NATIVE-DECLARATION")]
        public string NativeDeclaration { get; set; }
    }

    [global::System.Serializable()]
    public partial class ApplicationValueSpecification {
        /// <summary>
        /// ShortLabel starts null and is left out of the output until a caller sets it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SHORT-LABEL")]
        public string ShortLabel { get; set; }

        /// <summary>
        /// The initializer runs before deserialization fills the object, so a document without a
        /// CATEGORY element keeps "STRING", and a newly built object writes CATEGORY as "STRING".
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("CATEGORY")]
        public string Category { get; set; } = "STRING";

        /// <summary>
        /// Created eagerly along with its nested SwValuesPhys, so a new specification always writes
        /// SW-VALUE-CONT and an empty SW-VALUES-PHYS element, even before any value is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SW-VALUE-CONT")]
        public SwValueCont SwValueCont { get; set; } = new SwValueCont();
    }

    [global::System.Serializable()]
    public partial class ApplicationSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="AR-PACKAGE")]
    public partial class ArPackage : Base {
        /// <summary>
        /// The XmlArrayItem entries form the whole set of element kinds this list can hold: on
        /// write, an object of any other Element subclass makes XmlSerializer throw
        /// InvalidOperationException. On read, unlisted child tags are not turned into objects.
        /// typeof(System) names a type called System that is visible in this namespace, which is
        /// why the attribute names in this file use global::System to reach the framework
        /// namespace.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("ELEMENTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ApplicationArrayDataType), ElementName="APPLICATION-ARRAY-DATA-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ApplicationPrimitiveDataType), ElementName="APPLICATION-PRIMITIVE-DATA-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ApplicationRecordDataType), ElementName="APPLICATION-RECORD-DATA-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ApplicationSwComponentType), ElementName="APPLICATION-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ParameterSwComponentType), ElementName="PARAMETER-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ComplexDeviceDriverSwComponentType), ElementName="COMPLEX-DEVICE-DRIVER-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(EcuAbstractionSwComponentType), ElementName="ECU-ABSTRACTION-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(NvBlockSwComponentType), ElementName="NV-BLOCK-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SensorActuatorSwComponentType), ElementName="SENSOR-ACTUATOR-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ServiceProxySwComponentType), ElementName="SERVICE-PROXY-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ServiceSwComponentType), ElementName="SERVICE-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SwcImplementation), ElementName="SWC-IMPLEMENTATION")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ImplementationDataType), ElementName="IMPLEMENTATION-DATA-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SwBaseType), ElementName="SW-BASE-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(DataConstr), ElementName="DATA-CONSTR")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(CompuMethod), ElementName="COMPU-METHOD")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(Unit), ElementName="UNIT")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ClientServerInterface), ElementName="CLIENT-SERVER-INTERFACE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ModeDeclarationGroup), ElementName="MODE-DECLARATION-GROUP")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ModeSwitchInterface), ElementName="MODE-SWITCH-INTERFACE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SenderReceiverInterface), ElementName="SENDER-RECEIVER-INTERFACE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(TriggerInterface), ElementName="TRIGGER-INTERFACE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(CompositionSwComponentType), ElementName="COMPOSITION-SW-COMPONENT-TYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(System), ElementName="SYSTEM")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(DataTypeMappingSet), ElementName="DATA-TYPE-MAPPING-SET")]
        public List<Element> Elements { get; set; }

        /// <summary>
        /// No XmlArrayItem is given, so each item takes its element name from ArPackage's XmlType,
        /// AR-PACKAGE, and packages can nest to any depth through this property.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("AR-PACKAGES")]
        public List<ArPackage> ArPackages { get; set; }
    }

    [global::System.Serializable()]
    public partial class AdminData {
        /// <summary>
        /// With no XmlArrayItem, each item inside SDGS is named by Sdg's XmlType, SDG. The list is
        /// created empty, so a new AdminData writes an empty SDGS element.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("SDGS")]
        public List<Sdg> Sdgs { get; set; } = new List<Sdg>();
    }

    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="SDG")]
    public partial class Sdg {
        /// <summary>
        /// Written as the GID attribute, with "DV_SDG" as its default.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("GID")]
        public string Gid { get; set; } = "DV_SDG";

        /// <summary>
        /// Because XmlElement is placed on a list, each Sd is written as a separate SD child
        /// directly under SDG, with no wrapper element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SD")]
        public List<Sd> Sds { get; set; } = new List<Sd>();
    }

    [global::System.Serializable()]
    public partial class Sd {
        /// <summary>
        /// Together with Text, a newly constructed Sd writes an SD element with GID "DV_ReadOnly"
        /// and text "1" unless either property is overwritten.
        /// </summary>
        [global::System.Xml.Serialization.XmlAttribute("GID")]
        public string Gid { get; set; } = "DV_ReadOnly";

        [global::System.Xml.Serialization.XmlText]
        public string Text { get; set; } = "1";
    }

    /// <summary>
    /// Abstract, so XmlSerializer never creates it directly: it can only read events whose concrete
    /// subclasses are listed on SwcInternalBehavior.Events.
    /// </summary>
    [global::System.Serializable()]
    public abstract class Event : Element {
        /// <summary>
        /// Each event starts with a reference whose DEST is "RUNNABLE-ENTITY" and whose text is
        /// null, so the caller must fill in Text with the runnable's path.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("START-ON-EVENT-REF")]
        public Reference StartOnEventRef { get; set; } = new Reference { Dest = "RUNNABLE-ENTITY" };
    }

    /// <summary>
    /// Adds no members, but it gets its own element name, INIT-EVENT, from the list attribute on
    /// SwcInternalBehavior.Events.
    /// </summary>
    [global::System.Serializable()]
    public class InitEvent : Event {}

    /// <summary>
    /// Period is a string copied verbatim to and from PERIOD; no number is parsed or checked.
    /// </summary>
    [global::System.Serializable()]
    public class TimingEvent : Event {
        [global::System.Xml.Serialization.XmlElementAttribute("PERIOD")]
        public string Period { get; set; }
    }

    /// <summary>
    /// The three list properties start null, so their wrapper elements are omitted until a list is
    /// assigned. An assigned but empty list still writes an empty wrapper element.
    /// </summary>
    [global::System.Serializable()]
    public class RunnableEntity : Element {
        [global::System.Xml.Serialization.XmlElementAttribute("MINIMUM-START-INTERVAL")]
        public string MinimumStartInterval { get; set; }

        /// <summary>
        /// Stored as text rather than bool, so the value from the file is written back unchanged.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("CAN-BE-INVOKED-CONCURRENTLY")]
        public string CanBeInvokedConcurrently { get; set; }

        [global::System.Xml.Serialization.XmlArray("DATA-RECEIVE-POINT-BY-ARGUMENTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(VariableAccess), ElementName="VARIABLE-ACCESS")]
        public List<VariableAccess> DataReceivePointByArguments { get; set; }

        [global::System.Xml.Serialization.XmlArray("DATA-SEND-POINTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(VariableAccess), ElementName="VARIABLE-ACCESS")]
        public List<VariableAccess> DataSendPoints { get; set; }

        [global::System.Xml.Serialization.XmlArray("SERVER-CALL-POINTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SynchronousServerCallPoint), ElementName="SYNCHRONOUS-SERVER-CALL-POINT")]
        public List<SynchronousServerCallPoint> ServerCallPoints { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SYMBOL")]
        public string Symbol { get; set; }
    }

    [global::System.Serializable()]
    public partial class SwcInternalBehavior : Element {
        /// <summary>
        /// INIT-EVENT, TIMING-EVENT, OPERATION-INVOKED-EVENT and EXTERNAL-TRIGGER-OCCURRED-EVENT
        /// select the subclass on read. Writing an Event subclass not listed here makes
        /// serialization throw.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("EVENTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(InitEvent), ElementName="INIT-EVENT")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(TimingEvent), ElementName="TIMING-EVENT")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(OperationInvokedEvent), ElementName="OPERATION-INVOKED-EVENT")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ExternalTriggerOccuredEvent), ElementName="EXTERNAL-TRIGGER-OCCURRED-EVENT")]
        public List<Event> Events { get; set; }

        [global::System.Xml.Serialization.XmlArray("RUNNABLES")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(RunnableEntity), ElementName="RUNNABLE-ENTITY")]
        public List<RunnableEntity> Runnables { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SUPPORTS-MULTIPLE-INSTANTIATION")]
        public string SupportsMultipleInstantiation { get; set; }
    }

    [global::System.Serializable()]
    public partial class InitValue {
        /// <summary>
        /// Each option maps to its own element name, and nothing stops several from being set at
        /// once: every non-null one is written as a separate child of INIT-VALUE.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("NUMERICAL-VALUE-SPECIFICATION")]
        public NumericalValueSpecification NumericalValueSpecification { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("RECORD-VALUE-SPECIFICATION")]
        public RecordValueSpecification RecordValueSpecification { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("APPLICATION-VALUE-SPECIFICATION")]
        public ApplicationValueSpecification ApplicationValueSpecification { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("ARRAY-VALUE-SPECIFICATION")]
        public ArrayValueSpecification ArrayValueSpecification { get; set; }
    }

    /// <summary>
    /// Holds the members shared by the component kinds listed in ArPackage.Elements. Ports can mix
    /// P, R and PR prototypes in one PORTS element, and their order in the list is the order they
    /// are written.
    /// </summary>
    [global::System.Serializable()]
    public abstract class SwComponentType : Element {
        [global::System.Xml.Serialization.XmlArray("PORTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(PPortPrototype), ElementName="P-PORT-PROTOTYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(RPortPrototype), ElementName="R-PORT-PROTOTYPE")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(PRPortPrototype), ElementName="PR-PORT-PROTOTYPE")]
        public List<PortPrototypeBase> Ports { get; set; }

        [global::System.Xml.Serialization.XmlArray("INTERNAL-BEHAVIORS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(SwcInternalBehavior), ElementName="SWC-INTERNAL-BEHAVIOR")]
        public List<SwcInternalBehavior> InternalBehaviors { get; set; }
    }

    [global::System.Serializable()]
    public partial class Desc {
        /// <summary>
        /// Desc always creates an L2, so a new DESC writes an L-2 element with L="FOR-ALL" even if
        /// no text is ever set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("L-2")]
        public L2 L2 { get; set; } = new L2();
    }

    [global::System.Serializable()]
    public partial class L2 {
        [global::System.Xml.Serialization.XmlAttribute("L")]
        public string L { get; set; } = "FOR-ALL";

        /// <summary>
        /// XmlText makes this string the element's inner text instead of a child element.
        /// </summary>
        [global::System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    [global::System.Serializable()]
    public partial class NumericalValueSpecification : ValueSpecificationBase {
        [global::System.Xml.Serialization.XmlElementAttribute("VALUE")]
        public string Value { get; set; }
    }

    [global::System.Serializable()]
    public partial class RecordValueSpecification : ValueSpecificationBase {
        /// <summary>
        /// The list starts empty rather than null, so an empty FIELDS element is written even when
        /// there are no fields. Only numerical values can appear as fields.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("FIELDS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(NumericalValueSpecification), ElementName="NUMERICAL-VALUE-SPECIFICATION")]
        public List<NumericalValueSpecification> Fields { get; set; } = new List<NumericalValueSpecification>();
    }

    [global::System.Serializable()]
    public partial class NonqueuedSenderComSpec : ComSpecBase {
        /// <summary>
        /// Null by default and then omitted, so a sender com spec has no INIT-VALUE until one is
        /// assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("INIT-VALUE")]
        public InitValue InitValue { get; set; }

        /// <summary>
        /// The default reference carries DEST "VARIABLE-DATA-PROTOTYPE" and no text, so callers
        /// supply only the path of the data element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("DATA-ELEMENT-REF")]
        public Reference DataElementRef { get; set; } = new Reference { Dest = "VARIABLE-DATA-PROTOTYPE" };
    }

    [global::System.Serializable()]
    public partial class ServerComSpec : ComSpecBase {
        /// <summary>
        /// Defaults to DEST "CLIENT-SERVER-OPERATION", with the operation path left for the caller
        /// to fill in.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("OPERATION-REF")]
        public Reference OperationRef { get; set; } = new Reference { Dest = "CLIENT-SERVER-OPERATION" };
    }

    /// <summary>
    /// XmlRoot places the AUTOSAR root element, and every element that inherits it, in the AUTOSAR
    /// r4.0 schema namespace, so input in another namespace fails to deserialize at the root.
    /// </summary>
    [Serializable]
    [global::System.Xml.Serialization.XmlRoot(Namespace = "http://autosar.org/schema/r4.0", ElementName = "AUTOSAR", DataType = "string", IsNullable = true)]
    public class Autosar
    {
        /// <summary>
        /// Items take the element name AR-PACKAGE from ArPackage's XmlType.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("AR-PACKAGES")]
        public List<ArPackage> ArPackages { get; set; }

        public Autosar()
        {
            // Creating the list here lets callers add packages to a new Autosar without a null
            // check first.
            ArPackages = new List<ArPackage>();
        }
        
        /// <summary>
        /// Searches only the top-level packages, not the nested ArPackage.ArPackages, and returns
        /// the first whose ShortName equals name by ordinal, case-sensitive string equality. With
        /// top-level packages "Types" and "Components", GetArPackage("types") returns null, while
        /// GetArPackage("Types") returns the first of them.
        /// </summary>
        public ArPackage GetArPackage(string name)
        {
            // The list can be null after deserialization or if a caller sets it to null, so this
            // check returns null there instead of throwing.
            if (ArPackages == null)
                return null;

            return ArPackages.Find(item => item.ShortName == name);
        }
    }

    /// <summary>
    /// Root of every named item in the model. The plain XmlAttribute on T and UUID takes its
    /// attribute name from the property name, so they are written exactly as T="..." and
    /// UUID="...".
    /// </summary>
    public abstract class Base {
        [global::System.Xml.Serialization.XmlAttribute]
        public string T { get; set; }

        [global::System.Xml.Serialization.XmlAttribute]
        public string UUID { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SHORT-NAME")]
        public string ShortName { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("LONG-NAME")]
        public LongName LongName { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("DESC")]
        public Desc Desc { get; set; }
    }

    [global::System.Serializable()]
    public partial class Reference {
        [global::System.Xml.Serialization.XmlAttribute("DEST")]
        public string Dest { get; set; }

        [global::System.Xml.Serialization.XmlText]
        public string Text { get; set; }
    }

    [global::System.Serializable()]
    public abstract partial class Element : Base {
        [global::System.Xml.Serialization.XmlElementAttribute("CATEGORY")]
        public string Category { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("ADMIN-DATA")]
        public AdminData AdminData { get; set; }
    }

    /// <summary>
    /// Empty abstract base used only so that SwComponentType.Ports can hold P, R and PR prototypes
    /// in one typed list.
    /// </summary>
    public abstract class PortPrototypeBase : Element {}

    [global::System.Serializable()]
    public partial class PPortPrototype : PortPrototypeBase {
        /// <summary>
        /// NONQUEUED-SENDER-COM-SPEC is the only item type listed, so writing any other ComSpecBase
        /// subtype into this list makes XmlSerializer throw InvalidOperationException.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("PROVIDED-COM-SPECS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(NonqueuedSenderComSpec), ElementName="NONQUEUED-SENDER-COM-SPEC")]
        public List<ComSpecBase> ProvidedComSpecs { get; set; }

        /// <summary>
        /// The default DEST is "SENDER-RECEIVER-INTERFACE". A port that provides a different kind
        /// of interface needs Dest replaced as well as Text set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("PROVIDED-INTERFACE-TREF")]
        public Reference ProvidedInterfaceTref { get; set; } = new Reference { Dest = "SENDER-RECEIVER-INTERFACE" };
    }

    [global::System.Serializable()]
    public partial class SwValueCont {
        [global::System.Xml.Serialization.XmlElementAttribute("UNIT-REF")]
        public Reference UnitRef { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SW-VALUES-PHYS")]
        public SwValuesPhys SwValuesPhys { get; set; } = new SwValuesPhys();
    }

    [global::System.Serializable()]
    public partial class SwValuesPhys {
        /// <summary>
        /// VT and V start null and are omitted, so the SW-VALUES-PHYS element created by default is
        /// empty until one of them is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("VT")]
        public string Vt { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("V")]
        public string V { get; set; }
    }

    [global::System.Serializable()]
    public partial class TextValueSpecification {
        /// <summary>
        /// Both values are written only when non-null.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SHORT-LABEL")]
        public string ShortLabel { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("VALUE")]
        public string Value { get; set; }
    }

    /// <summary>
    /// Empty marker base shared by the numerical and record value specifications.
    /// </summary>
    public abstract class ValueSpecificationBase {}

    [global::System.Serializable()]
    public partial class RPortPrototype : PortPrototypeBase {
        /// <summary>
        /// Mode-switch and nonqueued receiver com specs can be mixed in one REQUIRED-COM-SPECS
        /// element and are written in list order.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("REQUIRED-COM-SPECS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ModeSwitchReceiverComSpec), ElementName="MODE-SWITCH-RECEIVER-COM-SPEC")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(NonqueuedReceiverComSpec), ElementName="NONQUEUED-RECEIVER-COM-SPEC")]
        public List<ComSpecBase> RequiredComSpecs { get; set; }

        /// <summary>
        /// Unlike the provided side, the default DEST here is "CLIENT-SERVER-INTERFACE", so an
        /// R-port that requires a sender-receiver or mode-switch interface must have Dest changed.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("REQUIRED-INTERFACE-TREF")]
        public Reference RequiredInterfaceTref { get; set; } = new Reference { Dest = "CLIENT-SERVER-INTERFACE" };
    }

    [global::System.Serializable()]
    [global::System.Xml.Serialization.XmlTypeAttribute(TypeName="IMPLEMENTATION-DATA-TYPE")]
    public partial class ImplementationDataType : Element {
        /// <summary>
        /// SW-DATA-DEF-PROPS and the other properties stay null and absent unless set, so a bare
        /// ImplementationDataType writes only the members it inherits from Base and Element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("DYNAMIC-ARRAY-SIZE-PROFILE")]
        public string DynamicArraySizeProfile { get; set; }

        /// <summary>
        /// Each sub-element is written as IMPLEMENTATION-DATA-TYPE-ELEMENT inside SUB-ELEMENTS, in
        /// list order.
        /// </summary>
        [global::System.Xml.Serialization.XmlArray("SUB-ELEMENTS")]
        [global::System.Xml.Serialization.XmlArrayItem(typeof(ImplementationDataTypeElement), ElementName="IMPLEMENTATION-DATA-TYPE-ELEMENT")]
        public List<ImplementationDataTypeElement> SubElements { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("SYMBOL-PROPS")]
        public SymbolProps SymbolProps { get; set; }

        [global::System.Xml.Serialization.XmlElementAttribute("TYPE-EMITTER")]
        public string TypeEmitter { get; set; }
    }
}
