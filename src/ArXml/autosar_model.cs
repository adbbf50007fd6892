/*
 * Classes that XmlSerializer maps to and from AUTOSAR XML. Each property's XmlElement,
 * XmlAttribute or XmlText attribute names the tag it is read from and written to. XmlArray with
 * XmlArrayItem names a wrapper element whose children are the list items. The classes nest as the
 * XML does, so reading a file fills an object tree and writing the tree puts out the same tags. A
 * null property is left out when written, while a list that is set but empty still writes its
 * empty wrapper.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

// The rest of the AUTOSAR (r4.0) model that the import and the export use, beside autosar_classes.cs.
namespace ArXml {
    [global::System.Serializable()]
    public partial class LongName {
        /// <summary>
        /// Holds the text of one L-4 child; other children of a LongName element are skipped when
        /// reading.
        /// </summary>
        [XmlElement("L-4")]
        public string L4 { get; set; }
    }

    [global::System.Serializable()]
    public partial class Limit {
        /// <summary>
        /// This is an attribute on the limit element itself, while Text takes the element's
        /// content. So &lt;LOWER-LIMIT INTERVAL-TYPE="CLOSED"&gt;0&lt;/LOWER-LIMIT&gt; gives
        /// IntervalType "CLOSED" and Text "0".
        /// </summary>
        [XmlAttribute("INTERVAL-TYPE")]
        public string IntervalType { get; set; }

        /// <summary>
        /// Kept as text and never parsed, so any limit text is written back exactly as it was read.
        /// </summary>
        [XmlText]
        public string Text { get; set; }
    }

    [global::System.Serializable()]
    public partial class InvalidValue {
        /// <summary>
        /// The three value kinds are separate properties. Each one that is not null is written as
        /// its own child, and reading fills whichever of them appear.
        /// </summary>
        [XmlElement("APPLICATION-VALUE-SPECIFICATION")]
        public ApplicationValueSpecification ApplicationValueSpecification { get; set; }

        [XmlElement("NUMERICAL-VALUE-SPECIFICATION")]
        public NumericalValueSpecification NumericalValueSpecification { get; set; }

        [XmlElement("TEXT-VALUE-SPECIFICATION")]
        public TextValueSpecification TextValueSpecification { get; set; }
    }

    [global::System.Serializable()]
    public partial class ArrayValueSpecification : ValueSpecificationBase {
        /// <summary>
        /// The list holds the base type, and XmlArrayItem picks the tag from each item's runtime
        /// type: NumericalValueSpecification as NUMERICAL-VALUE-SPECIFICATION,
        /// RecordValueSpecification as RECORD-VALUE-SPECIFICATION. Reading turns each tag back into
        /// that type. An item of any other ValueSpecificationBase type makes serialization throw,
        /// and other child tags are skipped when reading.
        /// </summary>
        [XmlArray("ELEMENTS")]
        [XmlArrayItem(typeof(NumericalValueSpecification), ElementName = "NUMERICAL-VALUE-SPECIFICATION")]
        [XmlArrayItem(typeof(RecordValueSpecification), ElementName = "RECORD-VALUE-SPECIFICATION")]
        public List<ValueSpecificationBase> Elements { get; set; } = new List<ValueSpecificationBase>();
    }

    [global::System.Serializable()]
    public partial class SwDataDefProps {
        /// <summary>
        /// Each variant is one SW-DATA-DEF-PROPS-CONDITIONAL inside the SW-DATA-DEF-PROPS-VARIANTS
        /// wrapper. A new SwDataDefProps has an empty list and so writes an empty wrapper.
        /// </summary>
        [XmlArray("SW-DATA-DEF-PROPS-VARIANTS")]
        [XmlArrayItem(typeof(SwDataDefPropsConditional), ElementName = "SW-DATA-DEF-PROPS-CONDITIONAL")]
        public List<SwDataDefPropsConditional> SwDataDefPropsVariants { get; set; } = new List<SwDataDefPropsConditional>();
    }

    [global::System.Serializable()]
    public partial class SwPointerTargetProps {
        [XmlElement("TARGET-CATEGORY")]
        public string TargetCategory { get; set; }

        /// <summary>
        /// Nests a whole SwDataDefProps, so a pointer target carries its own list of variants.
        /// </summary>
        [XmlElement("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; }
    }

    [global::System.Serializable()]
    public partial class SymbolProps {
        [XmlElement("SHORT-NAME")]
        public string ShortName { get; set; }

        [XmlElement("SYMBOL")]
        public string Symbol { get; set; }
    }

    [global::System.Serializable()]
    public partial class Unit : Element {
        [XmlElement("DISPLAY-NAME")]
        public string DisplayName { get; set; }

        /// <summary>
        /// Kept as a string, as is OffsetSiToUnit, so the number text is written back as read and
        /// no parsing happens when reading.
        /// </summary>
        [XmlElement("FACTOR-SI-TO-UNIT")]
        public string FactorSiToUnit { get; set; }

        [XmlElement("OFFSET-SI-TO-UNIT")]
        public string OffsetSiToUnit { get; set; }

        [XmlElement("PHYSICAL-DIMENSION-REF")]
        public Reference PhysicalDimensionRef { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuMethod : Element {
        [XmlElement("UNIT-REF")]
        public Reference UnitRef { get; set; }

        [XmlElement("COMPU-INTERNAL-TO-PHYS")]
        public CompuInternalToPhys CompuInternalToPhys { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuInternalToPhys {
        /// <summary>
        /// Scales are kept in file order. A new CompuInternalToPhys has an empty list, so it writes
        /// an empty COMPU-SCALES until scales are added.
        /// </summary>
        [XmlArray("COMPU-SCALES")]
        [XmlArrayItem(typeof(CompuScale), ElementName = "COMPU-SCALE")]
        public List<CompuScale> CompuScales { get; set; } = new List<CompuScale>();

        [XmlElement("COMPU-DEFAULT-VALUE")]
        public CompuDefaultValue CompuDefaultValue { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuScale {
        [XmlElement("SHORT-LABEL")]
        public string ShortLabel { get; set; }

        [XmlElement("SYMBOL")]
        public string Symbol { get; set; }

        [XmlElement("DESC")]
        public Desc Desc { get; set; }

        [XmlElement("MASK")]
        public string Mask { get; set; }

        /// <summary>
        /// Both limits use Limit, so each keeps its INTERVAL-TYPE attribute beside the value text.
        /// </summary>
        [XmlElement("LOWER-LIMIT")]
        public Limit LowerLimit { get; set; }

        [XmlElement("UPPER-LIMIT")]
        public Limit UpperLimit { get; set; }

        /// <summary>
        /// A scale can hold rational coefficients, a constant, both or neither. Each is written
        /// only when it is not null.
        /// </summary>
        [XmlElement("COMPU-RATIONAL-COEFFS")]
        public CompuRationalCoeffs CompuRationalCoeffs { get; set; }

        [XmlElement("COMPU-CONST")]
        public CompuConst CompuConst { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuConst {
        [XmlElement("VT")]
        public string Vt { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuDefaultValue {
        [XmlElement("V")]
        public string V { get; set; }
    }

    [global::System.Serializable()]
    public partial class CompuRationalCoeffs {
        /// <summary>
        /// Each string is one V child inside COMPU-NUMERATOR, in list order. For example, Values
        /// ["0", "1"] writes
        /// &lt;COMPU-NUMERATOR&gt;&lt;V&gt;0&lt;/V&gt;&lt;V&gt;1&lt;/V&gt;&lt;/COMPU-NUMERATOR&gt;.
        /// </summary>
        [XmlArray("COMPU-NUMERATOR")]
        [XmlArrayItem("V")]
        public List<string> Values { get; set; } = new List<string>();
    }

    [global::System.Serializable()]
    public partial class DataConstr : Element {
        [XmlArray("DATA-CONSTR-RULES")]
        [XmlArrayItem(typeof(DataConstrRule), ElementName = "DATA-CONSTR-RULE")]
        public List<DataConstrRule> DataConstrRules { get; set; } = new List<DataConstrRule>();
    }

    [global::System.Serializable()]
    public partial class DataConstrRule {
        /// <summary>
        /// PHYS-CONSTRS and INTERNAL-CONSTRS are independent properties, so a rule may carry
        /// either, both or none.
        /// </summary>
        [XmlElement("PHYS-CONSTRS")]
        public PhysConstrs PhysConstrs { get; set; }

        [XmlElement("INTERNAL-CONSTRS")]
        public InternalConstrs InternalConstrs { get; set; }
    }

    [global::System.Serializable()]
    public partial class InternalConstrs {
        [XmlElement("LOWER-LIMIT")]
        public Limit LowerLimit { get; set; }

        [XmlElement("UPPER-LIMIT")]
        public Limit UpperLimit { get; set; }
    }

    [global::System.Serializable()]
    public partial class PhysConstrs : InternalConstrs {
        /// <summary>
        /// PhysConstrs derives from InternalConstrs, so besides SCALE-CONSTRS and UNIT-REF it also
        /// reads and writes LOWER-LIMIT and UPPER-LIMIT. This list has no initializer, so on a new
        /// object it is null and SCALE-CONSTRS is not written until a list is assigned.
        /// </summary>
        [XmlArray("SCALE-CONSTRS")]
        [XmlArrayItem(typeof(InternalConstrs), ElementName = "SCALE-CONSTR")]
        public List<InternalConstrs> ScaleConstrs { get; set; }

        [XmlElement("UNIT-REF")]
        public Reference UnitRef { get; set; }
    }

    [global::System.Serializable()]
    public abstract partial class ApplicationDataTypeBase : Element {
        /// <summary>
        /// Inherited by the primitive, array and record application types, so each of them gets
        /// this SW-DATA-DEF-PROPS child.
        /// </summary>
        [XmlElement("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; }
    }

    [global::System.Serializable()]
    public partial class ApplicationPrimitiveDataType : ApplicationDataTypeBase {}

    [global::System.Serializable()]
    public partial class ApplicationArrayDataType : ApplicationDataTypeBase {
        [XmlElement("DYNAMIC-ARRAY-SIZE-PROFILE")]
        public string DynamicArraySizeProfile { get; set; }

        /// <summary>
        /// Created together with the array type, so a new ApplicationArrayDataType already has an
        /// ELEMENT child to fill in and write.
        /// </summary>
        [XmlElement("ELEMENT")]
        public ApplicationArrayDataTypeElement Element { get; set; } = new ApplicationArrayDataTypeElement();
    }

    [global::System.Serializable()]
    public partial class ApplicationArrayDataTypeElement : Element {
        [XmlElement("TYPE-TREF")]
        public Reference TypeTref { get; set; } = new Reference { Dest = "APPLICATION-PRIMITIVE-DATA-TYPE" };

        [XmlElement("ARRAY-SIZE-HANDLING")]
        public string ArraySizeHandling { get; set; }

        [XmlElement("ARRAY-SIZE-SEMANTICS")]
        public string ArraySizeSemantics { get; set; }

        /// <summary>
        /// A string, so the count is neither parsed nor checked here.
        /// </summary>
        [XmlElement("MAX-NUMBER-OF-ELEMENTS")]
        public string MaxNumberOfElements { get; set; }
    }

    [global::System.Serializable()]
    public partial class ApplicationRecordDataType : ApplicationDataTypeBase {
        /// <summary>
        /// No initializer, so on a new record type this is null and ELEMENTS is not written until a
        /// list is assigned.
        /// </summary>
        [XmlArray("ELEMENTS")]
        [XmlArrayItem(typeof(ApplicationRecordElement), ElementName = "APPLICATION-RECORD-ELEMENT")]
        public List<ApplicationRecordElement> Elements { get; set; }
    }

    [global::System.Serializable()]
    public partial class ApplicationRecordElement : Element {
        /// <summary>
        /// Preset to the primitive kind, like the array element's TypeTref; a record element of
        /// another type kind needs Dest changed.
        /// </summary>
        [XmlElement("TYPE-TREF")]
        public Reference TypeTref { get; set; } = new Reference { Dest = "APPLICATION-PRIMITIVE-DATA-TYPE" };
    }

    [global::System.Serializable()]
    public partial class ImplementationDataTypeElement : Element {
        [XmlElement("ARRAY-SIZE")]
        public string ArraySize { get; set; }

        [XmlElement("ARRAY-SIZE-HANDLING")]
        public string ArraySizeHandling { get; set; }

        [XmlElement("ARRAY-SIZE-SEMANTICS")]
        public string ArraySizeSemantics { get; set; }

        /// <summary>
        /// Recursive: each sub-element is itself an ImplementationDataTypeElement, so nested
        /// structures map to nested SUB-ELEMENTS wrappers to any depth.
        /// </summary>
        [XmlArray("SUB-ELEMENTS")]
        [XmlArrayItem(typeof(ImplementationDataTypeElement), ElementName = "IMPLEMENTATION-DATA-TYPE-ELEMENT")]
        public List<ImplementationDataTypeElement> SubElements { get; set; }

        [XmlElement("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; }
    }

    [global::System.Serializable()]
    public partial class DataTypeMappingSet : Element {
        [XmlArray("DATA-TYPE-MAPS")]
        [XmlArrayItem(typeof(DataTypeMap), ElementName = "DATA-TYPE-MAP")]
        public List<DataTypeMap> DataTypeMaps { get; set; } = new List<DataTypeMap>();
    }

    [global::System.Serializable()]
    public partial class DataTypeMap {
        /// <summary>
        /// Both references of a new map come preset, this one to the primitive application kind and
        /// the next to IMPLEMENTATION-DATA-TYPE. A new map therefore only needs the rest of each
        /// reference filled in.
        /// </summary>
        [XmlElement("APPLICATION-DATA-TYPE-REF")]
        public Reference ApplicationDataTypeRef { get; set; } = new Reference { Dest = "APPLICATION-PRIMITIVE-DATA-TYPE" };

        [XmlElement("IMPLEMENTATION-DATA-TYPE-REF")]
        public Reference ImplementationDataTypeRef { get; set; } = new Reference { Dest = "IMPLEMENTATION-DATA-TYPE" };
    }

    [global::System.Serializable()]
    public partial class ClientServerInterface : Element {
        /// <summary>
        /// Kept as text rather than a bool, so whatever the file holds is passed through unchanged.
        /// </summary>
        [XmlElement("IS-SERVICE")]
        public string IsService { get; set; }

        /// <summary>
        /// Like PossibleErrors below, this list has no initializer, so a new interface writes
        /// neither wrapper until a list is assigned.
        /// </summary>
        [XmlArray("OPERATIONS")]
        [XmlArrayItem(typeof(ClientServerOperation), ElementName = "CLIENT-SERVER-OPERATION")]
        public List<ClientServerOperation> Operations { get; set; }

        [XmlArray("POSSIBLE-ERRORS")]
        [XmlArrayItem(typeof(ApplicationError), ElementName = "APPLICATION-ERROR")]
        public List<ApplicationError> PossibleErrors { get; set; }
    }

    [global::System.Serializable()]
    public partial class ClientServerOperation : Element {
        [XmlArray("ARGUMENTS")]
        [XmlArrayItem(typeof(ArgumentDataPrototype), ElementName = "ARGUMENT-DATA-PROTOTYPE")]
        public List<ArgumentDataPrototype> Arguments { get; set; }

        [XmlArray("POSSIBLE-ERROR-REFS")]
        [XmlArrayItem(typeof(Reference), ElementName = "POSSIBLE-ERROR-REF")]
        public List<Reference> PossibleErrorRefs { get; set; }
    }

    [global::System.Serializable()]
    public partial class ArgumentDataPrototype : Element {
        /// <summary>
        /// A new argument already has an empty SwDataDefProps, so SW-DATA-DEF-PROPS with an empty
        /// variants wrapper is written even when nothing is set. A new VariableDataPrototype, by
        /// contrast, starts with null here.
        /// </summary>
        [XmlElement("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; } = new SwDataDefProps();

        [XmlElement("TYPE-TREF")]
        public Reference TypeTref { get; set; }

        [XmlElement("DIRECTION")]
        public string Direction { get; set; }

        [XmlElement("SERVER-ARGUMENT-IMPL-POLICY")]
        public string ServerArgumentImplPolicy { get; set; }
    }

    [global::System.Serializable()]
    public partial class ApplicationError : Element {
        /// <summary>
        /// An int: reading throws when the ERROR-CODE text is not an integer, and writing always
        /// puts out ERROR-CODE, with 0 if it was never set.
        /// </summary>
        [XmlElement("ERROR-CODE")]
        public int ErrorCode { get; set; }
    }

    [global::System.Serializable()]
    public partial class SenderReceiverInterface : Element {
        [XmlElement("IS-SERVICE")]
        public string IsService { get; set; }

        [XmlArray("DATA-ELEMENTS")]
        [XmlArrayItem(typeof(VariableDataPrototype), ElementName = "VARIABLE-DATA-PROTOTYPE")]
        public List<VariableDataPrototype> DataElements { get; set; }
    }

    [global::System.Serializable()]
    public partial class VariableDataPrototype : Element {
        [XmlElement("SW-DATA-DEF-PROPS")]
        public SwDataDefProps SwDataDefProps { get; set; }

        [XmlElement("TYPE-TREF")]
        public Reference TypeTref { get; set; }
    }

    [global::System.Serializable()]
    public partial class ModeDeclarationGroup : Element {
        [XmlElement("INITIAL-MODE-REF")]
        public Reference InitialModeRef { get; set; }

        /// <summary>
        /// Null on a new group, as is InitialModeRef, so neither is written until set.
        /// </summary>
        [XmlArray("MODE-DECLARATIONS")]
        [XmlArrayItem(typeof(ModeDeclaration), ElementName = "MODE-DECLARATION")]
        public List<ModeDeclaration> ModeDeclarations { get; set; }

        [XmlElement("ON-TRANSITION-VALUE")]
        public string OnTransitionValue { get; set; }
    }

    [global::System.Serializable()]
    public partial class ModeDeclaration : Element {
        [XmlElement("VALUE")]
        public string Value { get; set; }
    }

    [global::System.Serializable()]
    public partial class ModeSwitchInterface : Element {
        [XmlElement("IS-SERVICE")]
        public string IsService { get; set; }

        [XmlElement("MODE-GROUP")]
        public ModeGroup ModeGroup { get; set; }
    }

    [global::System.Serializable()]
    public partial class ModeGroup : Element {
        /// <summary>
        /// Preset to MODE-DECLARATION-GROUP, so a new mode group already refers to that kind.
        /// </summary>
        [XmlElement("TYPE-TREF")]
        public Reference TypeTref { get; set; } = new Reference { Dest = "MODE-DECLARATION-GROUP" };
    }

    [global::System.Serializable()]
    public partial class TriggerInterface : Element {
        [XmlElement("IS-SERVICE")]
        public string IsService { get; set; }

        /// <summary>
        /// Starts empty, so a new trigger interface writes an empty TRIGGERS wrapper.
        /// </summary>
        [XmlArray("TRIGGERS")]
        [XmlArrayItem(typeof(Trigger), ElementName = "TRIGGER")]
        public List<Trigger> Triggers { get; set; } = new List<Trigger>();
    }

    [global::System.Serializable()]
    public partial class Trigger : Element {
        [XmlElement("SW-IMPL-POLICY")]
        public string SwImplPolicy { get; set; }
    }

    public abstract partial class ComSpecBase {}

    [global::System.Serializable()]
    public partial class NonqueuedReceiverComSpec : ComSpecBase {
        /// <summary>
        /// Preset to VARIABLE-DATA-PROTOTYPE. InitValue below has no default and is written only
        /// when set.
        /// </summary>
        [XmlElement("DATA-ELEMENT-REF")]
        public Reference DataElementRef { get; set; } = new Reference { Dest = "VARIABLE-DATA-PROTOTYPE" };

        [XmlElement("INIT-VALUE")]
        public InitValue InitValue { get; set; }
    }

    [global::System.Serializable()]
    public partial class ModeSwitchReceiverComSpec : ComSpecBase {
        [XmlElement("ENHANCED-MODE-API")]
        public string EnhancedModeApi { get; set; }

        /// <summary>
        /// Preset to MODE-DECLARATION-GROUP-PROTOTYPE.
        /// </summary>
        [XmlElement("MODE-GROUP-REF")]
        public Reference ModeGroupRef { get; set; } = new Reference { Dest = "MODE-DECLARATION-GROUP-PROTOTYPE" };
    }

    [global::System.Serializable()]
    public partial class PRPortPrototype : PortPrototypeBase {
        /// <summary>
        /// Preset to SENDER-RECEIVER-INTERFACE; a PR port on another kind of interface needs Dest
        /// changed.
        /// </summary>
        [XmlElement("PROVIDED-REQUIRED-INTERFACE-TREF")]
        public Reference ProvidedRequiredInterfaceTref { get; set; } = new Reference { Dest = "SENDER-RECEIVER-INTERFACE" };
    }

    [global::System.Serializable()]
    public partial class ParameterSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class ComplexDeviceDriverSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class EcuAbstractionSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class NvBlockSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class SensorActuatorSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class ServiceProxySwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class ServiceSwComponentType : SwComponentType {}

    [global::System.Serializable()]
    public partial class OperationInvokedEvent : Event {
        /// <summary>
        /// Created together with the event, so OPERATION-IREF is written even when none of its four
        /// references are set.
        /// </summary>
        [XmlElement("OPERATION-IREF")]
        public OperationIRef OperationIRef { get; set; } = new OperationIRef();
    }

    [global::System.Serializable()]
    public partial class ExternalTriggerOccuredEvent : Event {
        /// <summary>
        /// Created together with the event, so TRIGGER-IREF is always present on a new one.
        /// </summary>
        [XmlElement("TRIGGER-IREF")]
        public TriggerIRef TriggerIRef { get; set; } = new TriggerIRef();
    }

    [global::System.Serializable()]
    public partial class OperationIRef {
        /// <summary>
        /// None of the four references has a default; each is written only when set, so a provided
        /// and a required pair can be filled independently.
        /// </summary>
        [XmlElement("CONTEXT-P-PORT-REF")]
        public Reference ContextPPortRef { get; set; }

        [XmlElement("CONTEXT-R-PORT-REF")]
        public Reference ContextRPortRef { get; set; }

        [XmlElement("TARGET-PROVIDED-OPERATION-REF")]
        public Reference TargetProvidedOperationRef { get; set; }

        [XmlElement("TARGET-REQUIRED-OPERATION-REF")]
        public Reference TargetRequiredOperationRef { get; set; }
    }

    [global::System.Serializable()]
    public partial class TriggerIRef {
        [XmlElement("CONTEXT-R-PORT-REF")]
        public Reference ContextRPortRef { get; set; }

        [XmlElement("TARGET-TRIGGER-REF")]
        public Reference TargetTriggerRef { get; set; }
    }

    [global::System.Serializable()]
    public partial class VariableAccess : Element {
        /// <summary>
        /// The whole ACCESSED-VARIABLE / AUTOSAR-VARIABLE-IREF chain and its two references are
        /// created with a new VariableAccess. Callers can therefore set the references without
        /// building the nesting first.
        /// </summary>
        [XmlElement("ACCESSED-VARIABLE")]
        public AccessedVariable AccessedVariable { get; set; } = new AccessedVariable();
    }

    [global::System.Serializable()]
    public partial class AccessedVariable {
        [XmlElement("AUTOSAR-VARIABLE-IREF")]
        public AutosarVariableIref AutosarVariableIref { get; set; } = new AutosarVariableIref();
    }

    [global::System.Serializable()]
    public partial class AutosarVariableIref {
        /// <summary>
        /// Preset to R-PORT-PROTOTYPE; the data reference below is preset to
        /// VARIABLE-DATA-PROTOTYPE.
        /// </summary>
        [XmlElement("PORT-PROTOTYPE-REF")]
        public Reference PortPrototypeRef { get; set; } = new Reference { Dest = "R-PORT-PROTOTYPE" };

        [XmlElement("TARGET-DATA-PROTOTYPE-REF")]
        public Reference TargetDataPrototypeRef { get; set; } = new Reference { Dest = "VARIABLE-DATA-PROTOTYPE" };
    }

    [global::System.Serializable()]
    public partial class SynchronousServerCallPoint : Element {
        /// <summary>
        /// Unlike OperationInvokedEvent, this starts as null, so OPERATION-IREF is written only
        /// once one is assigned.
        /// </summary>
        [XmlElement("OPERATION-IREF")]
        public OperationIRef OperationIRef { get; set; }
    }

    [global::System.Serializable()]
    public partial class SwcImplementation : Element {
        /// <summary>
        /// Preset to SWC-INTERNAL-BEHAVIOR.
        /// </summary>
        [XmlElement("BEHAVIOR-REF")]
        public Reference BehaviorRef { get; set; } = new Reference { Dest = "SWC-INTERNAL-BEHAVIOR" };
    }

    [global::System.Serializable()]
    public partial class CompositionSwComponentType : Element {
        /// <summary>
        /// Both lists start empty, so a new composition writes empty COMPONENTS and CONNECTORS
        /// wrappers.
        /// </summary>
        [XmlArray("COMPONENTS")]
        [XmlArrayItem(typeof(SwComponentPrototype), ElementName = "SW-COMPONENT-PROTOTYPE")]
        public List<SwComponentPrototype> Components { get; set; } = new List<SwComponentPrototype>();

        [XmlArray("CONNECTORS")]
        [XmlArrayItem(typeof(AssemblySwConnector), ElementName = "ASSEMBLY-SW-CONNECTOR")]
        public List<AssemblySwConnector> Connectors { get; set; } = new List<AssemblySwConnector>();
    }

    [global::System.Serializable()]
    public partial class SwComponentPrototype : Element {
        /// <summary>
        /// Named TypeRef in code, but the XML tag is TYPE-TREF. It is preset to
        /// APPLICATION-SW-COMPONENT-TYPE, so a prototype of another component type needs Dest
        /// changed.
        /// </summary>
        [XmlElement("TYPE-TREF")]
        public Reference TypeRef { get; set; } = new Reference { Dest = "APPLICATION-SW-COMPONENT-TYPE" };
    }

    [global::System.Serializable()]
    public partial class AssemblySwConnector : Element {
        /// <summary>
        /// Both instance references are created with the connector. Each comes with its two
        /// references preset to SW-COMPONENT-PROTOTYPE and the matching port kind, so a new
        /// connector already writes PROVIDER-IREF and REQUESTER-IREF.
        /// </summary>
        [XmlElement("PROVIDER-IREF")]
        public ProviderIRef ProviderIRef { get; set; } = new ProviderIRef();

        [XmlElement("REQUESTER-IREF")]
        public RequesterIRef RequesterIRef { get; set; } = new RequesterIRef();
    }

    [global::System.Serializable()]
    public partial class ProviderIRef {
        [XmlElement("CONTEXT-COMPONENT-REF")]
        public Reference ContextComponentRef { get; set; } = new Reference { Dest = "SW-COMPONENT-PROTOTYPE" };

        [XmlElement("TARGET-P-PORT-REF")]
        public Reference TargetPPortRef { get; set; } = new Reference { Dest = "P-PORT-PROTOTYPE" };
    }

    [global::System.Serializable()]
    public partial class RequesterIRef {
        [XmlElement("CONTEXT-COMPONENT-REF")]
        public Reference ContextComponentRef { get; set; } = new Reference { Dest = "SW-COMPONENT-PROTOTYPE" };

        [XmlElement("TARGET-R-PORT-REF")]
        public Reference TargetRPortRef { get; set; } = new Reference { Dest = "R-PORT-PROTOTYPE" };
    }

    [global::System.Serializable()]
    public partial class System : Element {
        /// <summary>
        /// Inside namespace ArXml the name System resolves to this class, which is why the
        /// attributes in this namespace spell global::System.Serializable.
        /// </summary>
        [XmlArray("ROOT-SOFTWARE-COMPOSITIONS")]
        [XmlArrayItem(typeof(RootSwCompositionPrototype), ElementName = "ROOT-SW-COMPOSITION-PROTOTYPE")]
        public List<RootSwCompositionPrototype> RootSoftwareCompositions { get; set; } = new List<RootSwCompositionPrototype>();
    }

    [global::System.Serializable()]
    public partial class RootSwCompositionPrototype : Element {
        /// <summary>
        /// Preset to COMPOSITION-SW-COMPONENT-TYPE.
        /// </summary>
        [XmlElement("SOFTWARE-COMPOSITION-TREF")]
        public Reference SoftwareCompositionTref { get; set; } = new Reference { Dest = "COMPOSITION-SW-COMPONENT-TYPE" };
    }
}
