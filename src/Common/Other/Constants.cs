/*
 * Gathers the shared vocabulary of the model tooling into one class that cannot be instantiated:
 * compile-time string, char and int constants, plus static read-only dictionaries and lists built
 * from them. The constants cover stereotype and tagged-value names and values, ARXML keywords,
 * composite-format templates for log and dialog text, file and path patterns, menu captions and
 * diagram layout data. Paired dictionaries translate the same terms between the model's spelling
 * and the ARXML spelling, in both directions. Read-only fields are built in declaration order when
 * the type is initialized, so each may use only fields declared above it.
 */
using System.Collections.Generic;
using System.Reflection;

namespace Alea.Common.Other
{
    /// <summary>
    /// All constants
    /// </summary>
    internal abstract class Constants
    {
        #region Stereotype-Names
        /// <summary>
        /// Stereotype names are matched as exact, case-sensitive text, both by == and by
        /// dictionaries built with the default comparer. Respelling one here therefore stops it
        /// matching model elements already stored with the old text. These first four carry no
        /// namespace. From StereotypeOfAleaPackage on, every name except the two Normal... variants
        /// begins with MdgNamespace, the six characters "Alea::".
        /// </summary>
        public const string StereotypeOfProjectPackage = "Project";
        public const string StereotypeOfAUTOSARRootPackage = "Root Package";
        public const string StereotypeOfApplicationPackage = "Application";
        public const string StereotypeOfBootloaderPackage = "Bootloader";
        public const string StereotypeOfAleaPackage = "Alea::Alea Package";
        public const string StereotypeOfBaseType = "Alea::Base Type";
        public const string StereotypeOfDataType = "Alea::Data Type";
        public const string StereotypeOfCompuMethod = "Alea::Compu Method";
        public const string StereotypeOfDataConstraint = "Alea::Data Constr.";
        /// <summary>
        /// The abbreviated forms, such as "Impl. Data Type" and "Data Constr.", are the literal
        /// stored text, periods and spacing included. A lookup with the spelled-out words finds
        /// nothing.
        /// </summary>
        public const string StereotypeOfImplementationDataType = "Alea::Impl. Data Type";
        public const string StereotypeOfImplementationDataTypeElement = "Alea::Impl. Data Type Elem.";
        /// <summary>
        /// The application data type stereotypes are written out in full, unlike the abbreviated
        /// implementation type names. The array, structure and primitive type stereotypes are
        /// members of stereotypesForExport, while the two element stereotypes that follow are not.
        /// </summary>
        public const string StereotypeOfApplicationArrayDataType = "Alea::Application Array Data Type";
        public const string StereotypeOfApplicationStructureDataType = "Alea::Application Structure Data Type";
        public const string StereotypeOfApplicationPrimitiveDataType = "Alea::Application Primitive Data Type";
        public const string StereotypeOfApplicationArrayElement = "Alea::Application Array Element";
        public const string StereotypeOfApplicationStructureElement = "Alea::Application Structure Element";
        public const string StereotypeOfUnit = "Alea::Unit";
        /// <summary>
        /// "C/S" and "S/R" contain a slash as part of the name. Splitting one of these stereotypes
        /// on "/", the value of ArxmlPathSeparator, would cut it in two.
        /// </summary>
        public const string StereotypeOfClientServerPortInterface = "Alea::C/S Port Itf.";
        public const string StereotypeOfModeDeclarationGroup = "Alea::Mode Decl. Grp.";
        public const string StereotypeOfModeSwitchInterface = "Alea::Mode Sw. Itf.";
        public const string StereotypeOfSenderReceiverPortInterface = "Alea::S/R Port Itf.";
        public const string StereotypeOfSenderReceiverDataElement = "Alea::S/R Data Elem.";
        public const string StereotypeOfTriggerInterface = "Alea::Trigger Itf.";
        public const string StereotypeOfSoftwareElement = "Alea::Software Element";
        /// <summary>
        /// Holds StereotypeOfSoftwareElement without its prefix: "Alea::Software
        /// Element".Substring(MdgNamespace.Length), which is Substring(6), yields exactly this
        /// text. Only the two literals keep this relation, so editing one of the pair without the
        /// other breaks it.
        /// </summary>
        public const string NormalStereotypeOfSoftwareElement = "Software Element";
        public const string StereotypeOfComposition = "Alea::Composition";
        public const string StereotypeOfSystem = "Alea::System";
        public const string StereotypeOfSoftwareRequirement = "Alea::Software Requirement";
        /// <summary>
        /// Same relation as the software element pair: removing the six-character MdgNamespace
        /// prefix from StereotypeOfSoftwareRequirement leaves this text. The prefixed form is the
        /// one appended to stereotypesForCheck; it is not in stereotypesForExport.
        /// </summary>
        public const string NormalStereotypeOfSoftwareRequirement = "Software Requirement";
        public const string StereotypeOfDataTypeMappingSet = "Alea::Data Mapping Set";
        public const string StereotypeOfDataTypeMap = "Alea::Data Type Map";
        /// <summary>
        /// The file and in-code-defined data type stereotypes, and the port, event and runnable
        /// stereotypes below them, are absent from both stereotypesForExport and
        /// stereotypesForCheck.
        /// </summary>
        public const string StereotypeOfFile = "Alea::File";
        public const string StereotypeOfInCodeDefinedDataType = "Alea::In-Code-Defined Data Type";
        /// <summary>
        /// Eight port stereotypes follow, all distinct, so an exact comparison picks out a single
        /// port kind. Five of them end in "Receiver Port", counting "Sender/Receiver Port", so an
        /// EndsWith test on that text matches all five and not only the plain receiver port.
        /// </summary>
        public const string StereotypeOfSenderPort = "Alea::Sender Port";
        public const string StereotypeOfReceiverPort = "Alea::Receiver Port";
        public const string StereotypeOfSenderReceiverPort = "Alea::Sender/Receiver Port";
        public const string StereotypeOfServerPort = "Alea::Server Port";
        public const string StereotypeOfClientPort = "Alea::Client Port";
        public const string StereotypeOfTriggerReceiverPort = "Alea::Trigger Receiver Port";
        public const string StereotypeOfCalibrationReceiverPort = "Alea::Calibration Receiver Port";
        public const string StereotypeOfNvDataReceiverPort = "Alea::NV Data Receiver Port";
        public const string StereotypeOfTrigger = "Alea::Trigger";
        public const string StereotypeOfRunnable = "Alea::Runnable";
        public const string StereotypeOfDataReceivePoint = "Alea::Data Receive Point";
        public const string StereotypeOfDataSendPoint = "Alea::Data Send Point";
        public const string StereotypeOfServerCallPoint = "Alea::Server Call Point";
        /// <summary>
        /// Five event stereotypes follow. Timing, init, operation-invoked and external-trigger
        /// events are keys of MapEventStereotypeToRunnablePrefix; the data-received event is not.
        /// Looking the data-received event up there with the indexer throws KeyNotFoundException,
        /// and TryGetValue returns false.
        /// </summary>
        public const string StereotypeOfTimingEvent = "Alea::Timing Event";
        public const string StereotypeOfInitEvent = "Alea::Init Event";
        public const string StereotypeOfOperationInvokedEvent = "Alea::Operation Invoked Event";
        public const string StereotypeOfExternalTriggerEvent = "Alea::External Trigger Event";
        public const string StereotypeOfDataReceivedEvent = "Alea::Data Received Event";
        public const string StereotypeOfOsTask = "Alea::Os Task";
        /// <summary>
        /// Unlike the other names, this one has no spaces between its words and must be matched in
        /// exactly that form.
        /// </summary>
        public const string StereotypeOfRteEventToTaskMapping = "Alea::RteEventToTaskMapping";
        #endregion

        #region Activities
        /// <summary>
        /// Activity titles contain no format placeholders, so they can be shown as they are or
        /// passed as the single argument of InformationUserStartedActivity. For example,
        /// string.Format(InformationUserStartedActivity, ActivityCheckProject) yields: Information:
        /// User started the activity "Check project"...
        /// </summary>
        public const string ActivityExportEaElementToArxml = "Export EA-Element to Arxml file";
        public const string ActivityExportEaPackageToArxml = "Export EA-Package to Arxml file";
        public const string ActivityExportToALRteXml = "Export Software Elements to ALRteXml file";
        public const string ActivityExportProjectToArxml = "Export project to Arxml file";
        public const string ActivityExportEaSystemResources = "Export to System Resources (Excel)";
        public const string ActivityImportArxmlFile = "Import Arxml file";
        public const string ActivityImportALRteXmlFile = "Import ALRteXml file";
        public const string ActivityUpdateStereotypes = "Update stereotypes";
        public const string ActivityImportDoorsRequirements = "Import DOORS requirements";
        public const string ActivityExportSwadToDoors = "Export/Sync-out SWAD to DOORS";
        public const string ActivityExportVisio = "Export and synchronize Visio layered architecture";
        public const string ActivityRemoveEmptyEaPackages = "Remove empty EA-Packages";
        public const string ActivityUpdateRteOperations = "Update RTE operations";
        public const string ActivityUpdateSwElementOperations = "Update Software Element operations";
        public const string ActivityAutoCorrectNames = "Correct names automatically";
        public const string ActivityCreateNewModel = "Create new model from template";
        public const string ActivityOpenExampleModel = "Open example/help model";
        /// <summary>
        /// The element, package and project checks use three distinct titles. Each matches the
        /// scope of one menu caption: menuItemCheckEaElement, menuItemCheckEaPackage and
        /// menuItemCheckProject.
        /// </summary>
        public const string ActivityCheckEaElement = "Check EA-Element";
        public const string ActivityCheckEaPackage = "Check EA-Package";
        public const string ActivityCheckProject = "Check project";
        #endregion

        #region previously used in AleaMemoryLib
        public const string ExcelSheetOfMemoryComponentDesign = "Memory Component Design";

        /// <summary>
        /// These hold the same text as TaggedValueValuePartitionTypeTrusted and
        /// TaggedValueValuePartitionTypeUntrusted further down, so a value compared against either
        /// pair gives the same answer. A third partition value, TaggedValueValuePartitionTypeNA,
        /// exists only in that later group.
        /// </summary>
        public const string TrustedPartitionType = "Trusted";
        public const string UnTrustedPartitionType = "Untrusted";
        #endregion

        #region previously used in ActivityExportToMemoryComponentDesignExcel
        public const string FormulaForTotalRom = "=SUM(H{0},I{1})";
        public const string FormulaForTotalRam = "=SUM(K{0},L{1})";
        #endregion

        #region previously used in EaModelItf
        /// <summary>
        /// Begins with MdgNamespace like the interface stereotypes above, but it is not a member of
        /// stereotypesForExport or stereotypesForCheck.
        /// </summary>
        public const string StereotypeOfClientServerOperation = "Alea::C/S Operation";
        #endregion

        #region previously used in EaModelPorts
        /// <summary>
        /// A stereotype, not a connector type: connector types use the plain values under
        /// TypeOfRealisationConnector and the members after it, while this text carries the
        /// namespace prefix. Several checker findings near the end of the class name this connector
        /// kind between events, runnables and server ports.
        /// </summary>
        public const string StereotypeOfAutosarConnector = "Alea::AUTOSAR Connector";
        #endregion

        #region previously used in EaModelConstants
        /// <summary>
        /// Four stereotypes for compu method attributes. The parentheses and hyphens in
        /// "(Scale-)Linear" are part of the stored value and must be matched literally. These names
        /// are distinct from CategoryLinear and CategoryScaleLinear, which name a method's category
        /// rather than an attribute stereotype.
        /// </summary>
        public const string StereotypeOfCompuMethodLinearAttribute = "Alea::Compu Method (Scale-)Linear Attribute";
        public const string StereotypeOfCompuMethodBitfieldAttribute = "Alea::Compu Method Bitfield Attribute";
        public const string StereotypeOfCompuMethodTextTableAttribute = "Alea::Compu Method TextTable Attribute";
        public const string StereotypeOfCompuMethodScaleLinearAndTextTableAttribute = "Alea::Compu Method Scale-LinearAndTextTable";
        #endregion

        #region previously used in EaModelConnectors
        /// <summary>
        /// Connector type values. Provided and realisation share "Realisation", and required and
        /// usage share "Usage", so comparing a connector type against TypeOfProvidedConnector or
        /// TypeOfRealisationConnector gives the same answer. Changing one member of a pair alters
        /// only that member.
        /// </summary>
        public const string TypeOfRealisationConnector = "Realisation";
        public const string TypeOfProvidedConnector = "Realisation";
        public const string TypeOfRequiredConnector = "Usage";
        public const string TypeOfDefaultConnector = "Connector";
        public const string TypeOfUsageConnector = "Usage";
        public const string ConnectorDirectionUnspecified = "Unspecified";
        #endregion

        #region previously used in EaModelRequirements
        /// <summary>
        /// Element type text, not a stereotype. Requirement elements also have
        /// StereotypeOfSoftwareRequirement, which carries the namespace prefix.
        /// </summary>
        public const string TypeOfRequirement = "Requirement";
        #endregion

        #region Messagebox titles
        public const string ExceptionTitle = "Alea Exception occured";

        /// <summary>
        /// Prompt texts for the folder and file dialogs; none contains a format placeholder. The
        /// third prompt spells out the output file name also held in SystemResourcesFileName, so
        /// renaming that file means editing this sentence by hand.
        /// </summary>
        public const string SelectExportFolder = "Select the export folder";
        public const string SpecifyNewAleaModelFilePath = "Specify the directory and file name of the new Alea Model";
        public const string SpecifySystemResourcesFilePath = "Specify the directory and file name of the new SystemResources.xlsx Export";
        #endregion

        #region Progress text
        /// <summary>
        /// Progress captions without placeholders; only the last one ends in an ellipsis.
        /// </summary>
        public const string ProgressSortSoftwareElements = "Sort Software Elements";
        public const string ProgressConnectReceiverToSenderPorts = "Connect Receiver to Sender Ports";
        public const string ProgressWritingArxmlFiles = "Writing arxml files...";
        #endregion

        #region previously used in TemporaryModelFactory
        /// <summary>
        /// Name prefixes for software component types. MapSwElementComponentTypeToPrefix pairs four
        /// of them with component-type values: application, sensor/actuator, calibration and I/O
        /// hardware abstraction. The composition and complex-driver prefixes have no entry there.
        /// </summary>
        public const string ApplicationCompositionTypePrefix = "ctao";
        public const string ApplicationComponentApplicationTypePrefix = "ctaa";
        public const string ApplicationComponentSensorActuatorTypePrefix = "ctas";
        public const string ApplicationComponentCalibrationTypePrefix = "ctac";
        public const string ApplicationComponentIoHwAbstractionTypePrefix = "ctah";
        public const string ApplicationComponentComplexDriverTypePrefix = "ctsd";

        public const string ComponentPrototypePrefix = "cpaa";

        /// <summary>
        /// Eleven runnable prefixes, all two letters long and all starting with "r". Because they
        /// share a length and are distinct, a given name can start with at most one of them.
        /// Testing a name with StartsWith against each therefore gives an unambiguous answer:
        /// "rpSpeed10ms" matches only PeriodicRunnablePrefix.
        /// </summary>
        public const string InitRunnablePrefix = "ri";
        public const string PeriodicRunnablePrefix = "rp";
        public const string DataReceptionRunnablePrefix = "rr";
        public const string DataReceptionErrorRunnablePrefix = "re";
        public const string SendCompletionRunnablePrefix = "rs";
        public const string OperationInvocationRunnablePrefix = "ro";
        public const string OperationCallReturnRunnablePrefix = "rc";
        public const string ModeEntryRunnablePrefix = "ry";
        public const string UserModeExitRunnablePrefix = "rx";
        public const string ModeSwitchAcknowledgeRunnablePrefix = "ra";
        public const string DeInitRunnablePrefix = "rd";

        /// <summary>
        /// Port-interface prefixes, all five letters, in plain and service variants for
        /// sender/receiver and client/server. As with the runnable prefixes, equal length means a
        /// name starts with at most one of them. "ptasrSpeed" matches SenderReceiverInterfacePrefix
        /// but not SenderReceiverServiceInterfacePrefix, which differs in the third letter.
        /// </summary>
        public const string SenderReceiverInterfacePrefix = "ptasr";
        public const string SenderReceiverServiceInterfacePrefix = "ptssr";
        public const string ClientServerPortInterfacePrefix = "ptacs";
        public const string ClientServerServicePortInterfacePrefix = "ptscs";

        /// <summary>
        /// Port prefixes, again five letters each and distinct, so a port name starts with at most
        /// one of them. PrefixMissing and TheHasTheWrongOrNoPrefix have a {0} placeholder for the
        /// expected prefix text when reporting a mismatch.
        /// </summary>
        public const string ServerPortPrefix = "ppasv";
        public const string ClientPortPrefix = "ppacl";
        public const string SenderPortPrefix = "ppase";
        public const string ReceiverPortPrefix = "ppare";

        /// <summary>
        /// Data type prefixes in internal/external pairs. Three-letter and four-letter forms are
        /// mixed, yet none is the start of another: "tiuc" begins with "ti", but no three-letter
        /// prefix is "tiu". The checker messages ImplementationDataType...PrefixMissing spell these
        /// same prefixes inside their literal text, so changing a value here leaves those messages
        /// naming the old prefix.
        /// </summary>
        public const string StructureInternalPrefix = "tis";
        public const string StructureExternalPrefix = "tes";
        public const string ArrayInternalPrefix = "tia";
        public const string ArrayExternalPrefix = "tea";
        public const string EnumerationInternalPrefix = "tie";
        public const string EnumerationExternalPrefix = "tee";
        public const string UnsignedIntegerInternalPrefix = "tiuc";
        public const string UnsignedIntegerExternalPrefix = "teuc";
        public const string SignedIntegerInternalPrefix = "tin";
        public const string SignedIntegerExternalPrefix = "ten";
        #endregion

        #region previously used in AlAdditionalFunctionBlock
        /// <summary>
        /// Short status texts. Like many messages in this class, ProjectNotSelected ends with a
        /// space after its full stop. Appending another sentence directly, as in ProjectNotSelected
        /// + NoProjectFound, therefore still leaves one space between the two.
        /// </summary>
        public const string ActivityAborted = "Activity Aborted";
        public const string ErrorMessage = "Error in Autosar Model";
        public const string ProjectNotSelected = "No Project Selected. ";

        /// <summary>
        /// A failure text and a yes/no question that read as one message when joined.
        /// VisioSynchronizationFailedText + VisioSynchronizationIgnoreErrorsText gives two
        /// sentences separated by the trailing space of the first. The two titles distinguish a
        /// failed export from a failed model check.
        /// </summary>
        public const string VisioSynchronizationFailedText = "Visio synchronization failed. See Alea output window for details. ";
        public const string VisioSynchronizationIgnoreErrorsText = "Ignore errors and continue with Visio synchronization? ";
        public const string VisioSynchronizationFailedTitle = "Visio export failed";
        public const string VisioSynchronizationCheckErrorsTitle = "EA-Model Check failed";
        #endregion

        #region previously used in UserInterfaceStateManager
        public const string OperationAborted = "Operation aborted";
        public const string NoProjectFound = "No project found in EA-Model. ";
        #endregion

        #region previously used in EaModelItf
        public const string AddNewMethods = "Adding new methods...";
        public const string DeleteOldMethods = "Deleting old methods...";
        public const string ProgressGetExistingOperations = "Reading existing operations...";
        #endregion

        #region AlDoorsSyncBatchRunner
        /// <summary>
        /// Log-line templates that put a severity word before one message argument.
        /// string.Format(WarningDoorsScriptFormat, "x missing") gives "Warning: x missing". Most
        /// log templates below also begin with "Information: ", "Warning: " or "Error: ", so
        /// classifying a line by its start treats them all alike.
        /// </summary>
        public const string InformationDoorsScriptFormat = "Information: {0}";
        public const string WarningDoorsScriptFormat = "Warning: {0}";
        public const string ErrorDoorsScriptFormat = "Error: {0}";
        #endregion

        #region AlEvaluateOutputToConsole
        /// <summary>
        /// Two arguments separated by one space: string.Format(InformationStartProcess, "tool.exe",
        /// "-b x") gives "Information: Start tool.exe -b x". ErrorFileIsNotExisting takes only the
        /// file path.
        /// </summary>
        public const string InformationStartProcess = "Information: Start {0} {1}";
        public const string ErrorFileIsNotExisting = "Error: File {0} is not existing. ";
        #endregion

        #region AlFindingBatchRunner
        /// <summary>
        /// Same text as InformationUserStartedActivity below, so either yields identical output for
        /// the same activity title.
        /// </summary>
        public const string InformationStartedTheActivity = "Information: User started the activity \"{0}\"...";
        #endregion

        #region AlFindingGenerator
        /// <summary>
        /// Each of these information lines quotes its single argument. A path containing spaces is
        /// therefore shown as one quoted unit, e.g. Information: Using Csv input file: "D:\In\a
        /// b.csv".
        /// </summary>
        public const string InformationAllocatedToCsvFile = "Information: Using Csv input file: \"{0}\"";
        #endregion

        #region AlRequirementsGenerator
        public const string InformationDoorsScriptFilePath = "Information: Using DOORS script: \"{0}\"";
        #endregion

        #region AlRunBatchArgument
        /// <summary>
        /// Both placeholders sit inside escaped quotation marks.
        /// string.Format(InformationChangeName, "a_b", "aB") shows: Information: Changed name from
        /// "a_b" to "aB". The alias variant works the same way.
        /// </summary>
        public const string InformationChangeName = "Information: Changed name from \"{0}\" to \"{1}\". ";
        public const string InformationChangeAlias = "Information: Changed alias from \"{0}\" to \"{1}\". ";
        #endregion

        #region AlRunBatchArgument + AlRunBatchConverterToArxml
        public const string InformationUserStartedActivity = "Information: User started the activity \"{0}\"...";
        #endregion

        #region AlRunBatchConverterToArxml
        /// <summary>
        /// The composition warnings take the composition name as {0} and the missing port or
        /// component type as {1}; the two port variants differ only in naming a requester or a
        /// provider port. WarningCompositionIgnored takes only {0}. Any format call with fewer
        /// arguments than the highest index used throws FormatException.
        /// </summary>
        public const string WarningCompositionRequesterPortNotExisting = "Warning: The composition \"{0}\" references the requester port \"{1}\", that does not exist. No connector will be added. ";
        public const string WarningCompositionProvidedPortNotExisting = "Warning: The composition \"{0}\" references the provider port \"{1}\", that does not exist. No connector will be added. ";
        public const string WarningCompositionSwComponentTypeNotExisting = "Warning: The composition \"{0}\" references the application sw component type \"{1}\", that does not exist. ";
        public const string WarningCompositionIgnored = "Warning: Alea supports only one composition. The composition \"{0}\" will be ignored. ";
        #endregion

        #region AlAutosarModelInspector
        /// <summary>
        /// Fixed error texts with no placeholders. ErrorMessageForEaElement ends in a space and
        /// reads as the start of a sentence, so appending a name gives, for example, "Error:
        /// EA-Element tiucSpeed".
        /// </summary>
        public const string AutosarRootPackageNotFound = "Error: Autosar Root Package Not Found";
        public const string ErrorSingleAutosarRootPackageFound = "Error: Single Autosar Root Package Found";
        public const string ErrorAutosarRootPackageElementNotFound = "Error: No Autosar Element Found";
        public const string ErrorAutosarStereotypeNotFound = "Error: Invalid Or No Stereotype";

        public const string ErrorMessageForEaElement = "Error: EA-Element ";
        public const string ErrorEmptyProject = "Error: Empty Project, Export Aborted. ";
        #endregion

        #region AlRunBatchConverterFromArxml + AlRunBatchConverterToArxml
        /// <summary>
        /// {0} is the elapsed time and {1} the log path. string.Format(InformationEndLogFileInfo,
        /// 12.5, "out.log") gives: Information: Time spent: 12.5 seconds. Log file written to
        /// "out.log" (double click to open). Numbers are formatted with the current culture unless
        /// a provider is passed, so the decimal separator can differ between machines.
        /// </summary>
        public const string InformationEndLogFileInfo = "Information: Time spent: {0} seconds. Log file written to \"{1}\" (double click to open). ";
        public const string InformationOKMessage = "Information: Autosar Model is OK";
        public const string InformationExportToSystemResources = "Information: Export to {0}...";
        /// <summary>
        /// {0} is the package being sought and {1} the project name.
        /// InformationExportToSystemResources and InformationWriteSuccess each take one argument;
        /// the OK and finished messages take none.
        /// </summary>
        public const string WarningPackageNotFound = "Warning: The {0} package was not found inside project \"{1}\". ";
        public const string InformationSystemResourcesImportFinished = "Information: Export to SystemResources.xlsx successfully finished. ";
        public const string InformationWriteSuccess = "Information: Successfully wrote \"{0}\".";
        #endregion

        #region AlRunBatchConverterToArxml
        public const string InformationSynchronizationFinished = "Information: Synchronization successfully finished. ";
        #endregion

        #region AlRunBatchConverterToArxmlSwad + AlRunBatchConverterToArxml
        public const string InformationFindAllSoftwareElements = "Information: Find all Software Elements...";
        #endregion

        #region AlRunBatchConverterToArxmlVisio
        public const string InformationOpenVisioFile = "Information: Open Visio file {0}...";
        public const string InformationSaveAndCloseVisioFile = "Information: Save and close Visio file {0}...";
        /// <summary>
        /// Three placeholders for error details, separated by spaces. Supplying fewer than three
        /// arguments throws FormatException; extra arguments are ignored by string.Format.
        /// </summary>
        public const string ErrorVisioSynchronizationFailed = "Error: Synchronization failed. Error message: {0} {1} {2}";
        public const string ErrorModelCheckReportGenerationFailed = "Error: Checker report generation failed. Error message: {0} {1} {2}";
        /// <summary>
        /// These quote {0}, so a path containing spaces appears as one quoted unit in the output
        /// window.
        /// </summary>
        public const string InformationExportFinished = "Information: Export successfully finished to \"{0}\" (double click to open).";
        public const string InformationCheckReportSaved = "Information: Saved Checker Report to \"{0}\" (double click to open). ";
        #endregion

        #region AlRunBatchConverterToArxmlInfo
        /// <summary>
        /// One-argument progress templates, where {0} is the file being imported.
        /// InformationPrepareArxmlExport, InformationCreatePackagesAndElements and
        /// InformationCreateALRteXmlFile take no arguments.
        /// </summary>
        public const string InformationPrepareArxmlImport = "Information: Prepare Arxml Import of {0}...";
        public const string InformationPrepareRequirementsImport = "Information: Prepare Import/Sync-in of {0}...";
        public const string InformationPrepareArxmlExport = "Information: Prepare Arxml Export...";
        public const string InformationCreatePackagesAndElements = "Information: Create Arxml-Packages and Arxml-Elements...";
        public const string InformationCreateALRteXmlFile = "Information: Create ALRteXml file...";
        public const string InformationWriteArxmlFilesToDisk = "Information: Write .arxml files to disk (\"{0}\")...";
        /// <summary>
        /// {0} must be a base name only, because the template already contains ".dcf", the same
        /// text as DcfFileEnding. Passing "Ecu.dcf" would show "Ecu.dcf.dcf".
        /// </summary>
        public const string InformationWriteDcfToDisk = "Information: Write {0}.dcf to disk...";
        #endregion

        #region AlFindingGenerator
        /// <summary>
        /// {0} is the kind of element and {1} its name, giving for example: Information: Deleted
        /// Runnable "riInit".
        /// </summary>
        public const string InformationDeletedEaElement = "Information: Deleted {0} \"{1}\". ";
        #endregion

        #region AlSwadDataAdapter
        public const string InformationAddNewSoftwareElement = "Information: Added new SoftwareElement \"{0}\". ";
        #endregion

        #region PortConnectorFactory
        /// <summary>
        /// Five placeholders: the kind and name of each connected element, then the connector kind.
        /// string.Format(InformationConnectedEaElements, "Sender Port", "ppaseA", "Receiver Port",
        /// "ppareA", "Usage") gives: Information: Connected Sender Port "ppaseA" to Receiver Port
        /// "ppareA" by Usage. Fewer than five arguments throws FormatException.
        /// </summary>
        public const string InformationConnectedEaElements = "Information: Connected {0} \"{1}\" to {2} \"{3}\" by {4}. ";
        public const string InformationAddedNewEaElement = "Information: Added new {0} \"{1}\". ";
        /// <summary>
        /// {0} is the data type and {1} the sender port whose primitive-type flag disagrees with
        /// other sender ports of that type.
        /// </summary>
        public const string WarningPrimitiveFlagDiffers = "Warning: The \"PrimitiveType\" flag  of the type {0} in the SenderPort {1} differs from other SenderPorts with the same type. ";
        #endregion

        #region AutosarConnectorFactory
        public const string InformationAddedNewEaElementAndConnectedTo = "Information: Added new {0} and connected it to \"{1}\". ";
        /// <summary>
        /// Four placeholders: the two connected endpoints in quotes, then the connector kind and,
        /// in parentheses, one further detail.
        /// </summary>
        public const string InformationConnectedTo = "Information: Connected \"{0}\" to \"{1}\" by {2} ({3}). ";
        #endregion

        #region AlRunBatchConverterToArxmlInfo
        public const string InformationSaveALRteXmlFile = "Information: Save ALRteXml file to \"{0}\". ";
        #endregion

        #region AlSwadDataAdapter
        public const string InformationUpdateName = "Information: Updated the name from \"{0}\" to \"{1}\". ";
        /// <summary>
        /// Tagged-value change messages. InformationUpdatedTaggedValue takes the tag name and the
        /// old and new values, InformationSetTaggedValue takes the name and the new value, and
        /// InformationClearTaggedValue takes only the name. Unlike the name and alias messages,
        /// these do not quote the values.
        /// </summary>
        public const string InformationUpdatedTaggedValue = "Information: Updated {0} from {1} to {2}. ";
        public const string InformationSetTaggedValue = "Information: Set {0} to {1}. ";
        public const string InformationClearTaggedValue = "Information: Clear {0}. ";
        public const string InformationUpdateAliasOfSoftwareElement = "Information: Updated the Alias of the SoftwareElement \"{0}\" from \"{1}\" to \"{2}\". ";
        /// <summary>
        /// {0} is the runnable's name, and {1} and {2} are the old and new minimum stack sizes.
        /// InformationUpdatePeriodOfTimingEvent takes only the old and new periods, not the event
        /// name.
        /// </summary>
        public const string InformationUpdateMinStackSizeOfSoftwareElement = "Information: Updated the Min. Stack Size of the Runnable \"{0}\" from \"{1}\" to \"{2}\". ";
        public const string InformationUpdatePeriodOfTimingEvent = "Information: Updated the Period[s] of the Timing Event from \"{0}\" to \"{1}\". ";
        public const string InformationUpdatePartitionTypeOfSoftwareElement = "Information: Updated the partition type of the SoftwareElement \"{0}\" from \"{1}\" to \"{2}\". ";
        #endregion

        #region AlSwadDataAdapter + AlLogger
        /// <summary>
        /// The file name appears literally here as well as in ProfileSettingsFileName, so renaming
        /// the file means editing both.
        /// </summary>
        public const string InformationWriteProfileSettingsToDisk = "Information: Write ProfileSettings.xml to disk...";
        #endregion

        #region ArxmlModelWriter
        public const string InformationAddAnUpdateEaPackagesAndEaElements = "Information: Add and update EA-Packages and EA-Elements...";
        #endregion

        #region ConnectorsExtender
        public const string InformationUpdateConnectorsOfEaElements = "Information: Update connectors of EA-Elements...";
        #endregion

        #region AlRunBatchConverterFromArxml
        /// <summary>
        /// InformationImportStatistics takes no arguments. Each InformationImportStatisticsItem
        /// line takes a label and a count: string.Format(InformationImportStatisticsItem, "Units",
        /// 12) gives "Information: Units: 12".
        /// </summary>
        public const string InformationImportFinished = "Information: Import successfully finished.";
        public const string InformationRequirementsImportFinished = "Information: Import/Sync-In successfully finished.";
        public const string InformationImportStatistics = "Information: Import statistics: ";
        public const string InformationImportStatisticsItem = "Information: {0}: {1}";
        #endregion

        #region AlRunBatchConverterFromArxmlInfo
        public const string InformationOpenExamplesModel = "Information: Open Alea Example/Help Model \"{0}\"";
        #endregion

        #region AleaArxmlElement
        /// <summary>
        /// {0} and {1} identify the referring element, and {2} is the ARXML reference path, whose
        /// parts are joined with ArxmlPathSeparator, e.g. /AUTOSAR/DataTypes/tiucSpeed.
        /// </summary>
        public const string WarningElementToBeLinkedNotFound = "Warning: {0} ({1}) refers to an element with the path {2}, that does not exist! The link will not be established. ";
        #endregion

        #region AleaCompuMethodFromArxml
        public const string WarningCompuscaleHasNoName = "Warning: {0} \"{1}\". A compuscale cannot be added because it has no name. ";
        #endregion

        #region AleaDataConstrFromArxml
        /// <summary>
        /// The data-constraint import warnings take the constraint's name as {0};
        /// WarningDataconstrUnitNotSupported also takes the unit reference as {1}.
        /// </summary>
        public const string WarningDataconstrHasNoConstraintsSpecified = "Warning: Data constr. {0} has no constraints specified. ";
        public const string WarningDataconstrHasMoreThanOneConstraintSpecified = "Warning: Data constr. {0} has more than one constraint specified. This is not supported by Alea. ";
        public const string WarningDataconstrUnitNotSupported = "Warning: Data constr. {0} has a reference to a unit ({1}). This is not supported by Alea. ";
        /// <summary>
        /// Takes the compu method name. The text states the rule it reports: for the
        /// BitfieldTextTable category, each COMPU-SCALE is expected to have equal lower and upper
        /// limits.
        /// </summary>
        public const string WarningCompuScaleBitMaskLowerLimitOtherThanUpperLimitNotSupported = "Warning: CompuMethod {0}, which is of type BitfieldTextTable has a COMPU-SCALE with a LOWER-LIMIT different than the UPPER-LIMIT. This is not supported by Alea. ";
        #endregion

        #region AleaDataconstrToArxml
        /// <summary>
        /// The DATA-CONSTR export warnings quote the constraint name as {0}. The upper-case words
        /// in the text are ARXML element names, written as literal text.
        /// </summary>
        public const string WarningDataconstrNeitherPhysicalNorInternal = "Warning: The DATA-CONSTR \"{0}\" has neither physical nor internal constraints specified. ";
        public const string WarningDataconstrScaleConstrsNotSupported = "Warning: The DATA-CONSTR \"{0}\" has SCALE-CONSTRS specified. This is not supported by Alea. ";
        #endregion

        #region AleaApplicationPrimitiveDataTypeToArxml
        public const string WarningApplicationPrimitiveDataTypeStringNotSupported = "Warning: The APPLICATION-PRIMITIVE-DATA-TYPE \"{0}\" has the CATEGORY STRING. This is not supported by Alea. Recommended action: Remove the Arxml Element. ";
        #endregion

        #region AleaUnitFromArxml
        public const string WarningUnitPhysicalDimensionRefNotSupported = "Warning: The UNIT \"{0}\" has a PHYSICAL-DIMENSION-REF specified. This is not supported by Alea. ";
        #endregion

        #region AleaArxmlElement
        /// <summary>
        /// Import warnings that take an element description as {0};
        /// WarningInvalidValueCategoryNotSupported also takes the offending category as {1}.
        /// WarningL2LanguageNotSupported spells FOR-ALL literally, the same text as
        /// ArxmlDescLanguageAll, so changing that constant leaves this sentence naming the old
        /// value.
        /// </summary>
        public const string WarningLongNameNotSupported = "Warning: {0} has LONG-NAME element. This is not supported by Alea. ";
        public const string WarningInvalidValueUnitNotSupported = "Warning: {0} has UNIT-REF element in the INVALID-VALUE element. This is not supported by Alea. ";
        public const string WarningInvalidValueV = "Warning: {0} has V element in the INVALID-VALUE element. This is not supported by Alea.  Recommended action: Rename to VT. ";
        public const string WarningInvalidValueShortLabelNotSupported = "Warning: {0} has SHORT-LABEL element in the INVALID-VALUE element. This is not supported by Alea. ";
        public const string WarningInvalidValueCategoryNotSupported = "Warning: {0} has {1} set as CATEGORY element in the INVALID-VALUE element. This is not supported by Alea. ";
        public const string WarningL2LanguageNotSupported = "Warning: {0} has L-2 element with attribute L other than FOR-ALL. This is not supported by Alea. The text will be converted to FOR-ALL. ";
        #endregion

        #region AleaArxmlTypesFromClientServerPortInterface
        /// <summary>
        /// The type-resolution warnings take the missing type as {0} and the parameter or attribute
        /// as {1}. The TRef warnings in the next group take only the parameter or prototype name.
        /// </summary>
        public const string WarningDataTypeForParameterNotFound = "Warning: Data type {0} not found, thus Parameter {1} has no type. ";
        #endregion

        #region AleaTypesFromStructureDataPrototype
        public const string WarningDataTypeForAttributeNotFound = "Warning: Data type {0} not found, thus Attribute {1} has no type. ";
        #endregion

        #region AleaArxmlTypesFromVariableDataPrototype
        public const string WarningTRefOfParameterMissing = "Warning: TypeTRef of the parameter {0} is missing and therefor has no type. ";
        public const string WarningTRefOfVariableDataPrototypeMissing = "Warning: TypeTRef of the variable data prototype {0} is missing and therefor has no type. ";
        #endregion

        #region AlRunBatchExtender
        public const string InformationCollectExistingEaElements = "Information: Collect existing EA-Elements for update of connectors...";
        #endregion

        #region AlRunBatchChecker
        /// <summary>
        /// Checker progress texts. The count and single-element forms are separate:
        /// string.Format(InformationCheckingNEaElements, 42) gives "Information: Checking 42
        /// EA-Elements...", while the single-element form quotes the element's name instead.
        /// </summary>
        public const string InformationCollectingEaElementsForChecking = "Information: Collecting EA-Elements for checking...";
        public const string InformationCheckingNEaElements = "Information: Checking {0} EA-Elements...";
        public const string InformationCheckingOneEaElement = "Information: Checking one EA-Element (\"{0}\")...";
        public const string InformationCheckingSuccessfullyFinished = "Information: Checking successfully finished without findings. ";
        public const string InformationCheckingSuccessfullyFinishedWithInfoFindings = "Information: Checking successfully finished with {0} information(s). ";
        /// <summary>
        /// Aborting and skipping each have their own message, and the ARXML import has a separate
        /// abort message. The finish texts that report information or warning findings take the
        /// count as {0}, but ErrorCheckingFinishedWithErrors takes no argument.
        /// </summary>
        public const string InformationCheckingAbortedByUser = "Information: EA-Model Checker was aborted by user. ";
        public const string InformationCheckingSkippedByUser = "Information: EA-Model Checker was skipped by user. ";
        public const string InformationArxmlImportAbortedByUser = "Information: Arxml import was aborted by user. ";
        public const string ErrorCheckingFinishedWithErrors = "Error: Checking finished with error(s).";
        public const string WarningCheckingFinishedWithWarnings = "Warning: Checking finished with {0} warning(s).";
        #endregion

        #region AlSwadDataAdapter
        /// <summary>
        /// {0} is the starting point of the search. The operation messages take the operation name,
        /// then the element it is added to or deleted from.
        /// </summary>
        public const string InformationFindingAllEaElements = "Information: Finding all EA-Elements under {0}... ";
        public const string InformationAddingOperationToRte = "Information: Adding the new operation {0} to {1}. ";
        public const string InformationDeleteOperationFromRte = "Information: Delete the outdated operation {0} from {1}. ";
        public const string InformationUserAborted = "Information: The current activity was aborted by user. ";
        public const string InformationActivityAbortedDueToErrors = "Information: The current activity was aborted due to errors in the checked EA-Elements. ";
        #endregion

        #region AlMemoryComponent
        /// <summary>
        /// {0} is the software element's name. The text refers to the tagged value whose key is
        /// TaggedValueNameComponentType.
        /// </summary>
        public const string InformationComponentTypeNotSet = "Information: The software element \"{0}\" Component Type tagged value is not set. ";
        #endregion

        #region AlRunBatchActualizeStereotypes
        /// <summary>
        /// Fixed success text with no arguments, unlike InformationFinishedRemovingEmptyEaPackages,
        /// which reports a count: 3 gives "... (3 removed) successfully finished."
        /// </summary>
        public const string InformationFinishedUpdatingStereotypes = "Information: Updating successfully finished.";
        #endregion

        #region AlRunBatchRemoveEmptyPackages
        public const string InformationFinishedRemovingEmptyEaPackages = "Information: Removing empty EA-Packages ({0} removed) successfully finished.";
        #endregion

        #region DoorsRequirementsImporter
        /// <summary>
        /// Phase captions of the requirement import. The delete, move and add messages report
        /// single steps and take the requirement id; the move also takes the new position, so
        /// ("SWR-12", 3) gives "Information: Move requirement (SWR-12) to position 3."
        /// </summary>
        public const string InformationAddChangeMoveRequirements = "Information: Add/change/move requirements...";
        public const string InformationDeleteOldRequirements = "Information: Delete old requirements...";
        /// <summary>
        /// Four counts in a fixed order: created, updated, moved, deleted.
        /// string.Format(InformationRequirementImportStatistics, 5, 2, 1, 0) gives "Information:
        /// Created: 5, updated: 2, moved: 1 and deleted: 0 requirements."
        /// </summary>
        public const string InformationRequirementImportStatistics = "Information: Created: {0}, updated: {1}, moved: {2} and deleted: {3} requirements. ";
        public const string InformationDeleteRequirement = "Information: Delete requirement {0}. ";
        public const string InformationMoveRequirement = "Information: Move requirement ({0}) to position {1}. ";
        public const string InformationAddRequirement = "Information: Add requirement {0}. ";
        public const string InformationUpdateNameOfRequirement = "Information: Update Name of requirement {0} to \"{1}\". ";
        /// <summary>
        /// Ends with "Affected EA-Elements: " plus a trailing space, so text appended directly
        /// follows after that space. InformationAffectedEaElement takes two identifying values for
        /// an element and then the requirement as {2}.
        /// </summary>
        public const string InformationUpdateNotesOfRequirement = "Information: Update Notes of requirement {0} from \"{1}\" to \"{2}\". Affected EA-Elements: ";
        public const string InformationAffectedEaElement = "Information: {0} ({1}) might be affected by changed or deleted requirement {2}. ";
        #endregion

        #region AlRequirementsGenerator + DoorsRequirementsImporter
        /// <summary>
        /// Progress messages around running the requirements tool as a separate process. In
        /// ErrorFailedToStartDoors, {0} fills the parenthesis after the failure text.
        /// </summary>
        public const string InformationStartingDoors = "Information: Starting DOORS...";
        public const string ErrorFailedToStartDoors = "Error: Failed to start DOORS ({0}).";
        public const string InformationWaitingForDoorsToExit = "Information: Waiting for DOORS to exit...";
        public const string InformationDoorsExited = "Information: DOORS exited. Updating the requirements...";
        #endregion

        #region AlRequirementsGenerator
        /// <summary>
        /// Outcomes of the requirement export. Only the failure texts start with "Error: ", and
        /// none of them takes an argument.
        /// </summary>
        public const string ErrorSynchronizationAborted = "Error: DOORS synchronization aborted.";
        public const string InformationAbortedByUser = "Information: Operation aborted by user. ";
        public const string ErrorDoorsExportFailed = "Error: DOORS export failed. Please double check username, password and path to the DOORS module to be imported and try again. ";
        public const string InformationStartedDoors = "Information: Started DOORS successfully. Waiting for DOORS to exit...";
        #endregion

        #region AlVisioGenerator
        /// <summary>
        /// {0} is the project and {1} the expected stereotype.
        /// WarningVisioExportApplicationPageNotFound takes the page name as its only argument.
        /// </summary>
        public const string ErrorEaPackageBelowProjectNotFound = "Error: The project {0} does not contain an EA-Package with stereotype {1}. ";
        public const string WarningVisioExportApplicationPageNotFound = "Warning: Visio page {0} not found. Skipping synchronization of Application. ";
        #endregion

        #region Default File Names
        /// <summary>
        /// Default output file names. The .arxml ones end with the same text as ArxmlFileEnding, so
        /// Path.GetExtension on any of them returns ".arxml".
        /// </summary>
        public const string DefaultFileNameDataTypes = "DataTypes.arxml";
        public const string DefaultArxmlFile = "Default.arxml";
        public const string DefaultFileNamePortInterfaces = "PortInterfaces.arxml";
        public const string DefaultFileNameSystem = "System.arxml";
        /// <summary>
        /// The settings file name ends with ".xml", the same ending as ALRteXmlFileEnding.
        /// </summary>
        public const string ProfileSettingsFileName = "ProfileSettings.xml";
        public const string PackagesArxmlFile = "Packages.arxml";
        /// <summary>
        /// {0} goes between "SWAD_" and the extension:
        /// string.Format(VisioLayeredArchitectureFileName, "ProjA") gives SWAD_ProjA.vsdx.
        /// </summary>
        public const string VisioLayeredArchitectureFileName = "SWAD_{0}.vsdx";
        #endregion

        #region File Paths (relative)
        /// <summary>
        /// Verbatim literals, so each backslash is a single separator. {0} is a directory without a
        /// trailing separator: string.Format(RelativeFilePathSystemResourcesTemplate, @"D:\Tool")
        /// gives D:\Tool\Resources\SystemResources.xltx. A trailing backslash in {0} would produce
        /// a doubled separator.
        /// </summary>
        public const string RelativeFilePathSystemResourcesTemplate = @"{0}\Resources\SystemResources.xltx";
        public const string RelativeFilePathAleaModelCheckingReportTemplate = @"{0}\Resources\AleaModelCheckingReport.dotx";

        public const string VisioLayeredArchitectureTemplateFilePath = @"{0}\Resources\LayeredSoftwareArchitectureTemplate.vstx";

        /// <summary>
        /// The model template and both example paths end with ".qea", matching QeaFileEnding and
        /// the pattern in FilesFilterQeaFiles. The release example path has no Resources folder,
        /// unlike the template path.
        /// </summary>
        public const string AleaModelTemplateFilePath = @"{0}\Resources\AleaModelTemplate.qea";
        public const string AleaExamplesFilePathRelease = @"{0}\AleaExamples.qea";
        /// <summary>
        /// The debug path climbs three directory levels with ..\ before descending again. It
        /// therefore resolves to the intended file only when {0} sits exactly three levels below
        /// the folder that contains Source.
        /// </summary>
        public const string AleaExamplesFilePathDebug = @"{0}\..\..\..\Source\Alea\Resources\AleaExamples.qea";

        public const string SystemResourcesFileName = "SystemResources.xlsx";
        #endregion

        #region Default values for the paths/exes
        /// <summary>
        /// Absolute default location of the requirements tool's executable, written as a verbatim
        /// literal. Unlike the other paths here, it is a fixed value with no placeholder.
        /// </summary>
        public const string DoorsInstallationPath = @"C:\Program Files\IBM\Rational\DOORS\9.6\bin\doors.exe";
        /// <summary>
        /// {0} is the report's base path; the suffix and the .pdf extension are appended directly,
        /// so "D:\Out\ProjA" becomes D:\Out\ProjA_AleaCheckingReport.pdf.
        /// </summary>
        public const string CheckerReportFilePath = "{0}_AleaCheckingReport.pdf";
        #endregion

        #region previously used in AleaGeneralUtils
        /// <summary>
        /// The two formats differ in how they treat {0}. This one inserts its own backslash after
        /// {0}, so {0} must not end in a separator. LogFilePathFormat, like TempPathFormat, appends
        /// directly and needs {0} to end in one: @"D:\Tool\" gives D:\Tool\Alea.log.
        /// </summary>
        public const string AleaMdgPathFormat = "{0}\\MDG\\AleaMDG.xml";
        public const string LogFilePathFormat = "{0}Alea.log";
        #endregion

        #region File endings
        /// <summary>
        /// The ALRteXml ending is the generic ".xml", shared with ProfileSettingsFileName, so the
        /// extension alone cannot tell an ALRteXml file from other XML files. All endings include
        /// the leading dot, matching what Path.GetExtension returns.
        /// </summary>
        public const string ALRteXmlFileEnding = ".xml";
        public const string ArxmlFileEnding = ".arxml";
        public const string DcfFileEnding = ".dcf";
        public const string QeaFileEnding = ".qea";
        #endregion

        #region previously used in DataTypeMapper
        /// <summary>
        /// The same texts appear again as TaggedValueNameSize, TaggedValueNameEncoding and
        /// TaggedValueNameNativeDeclaration, so each pair addresses the same tagged value.
        /// </summary>
        public const string SizeTagValue                                        = "Size";
        public const string EncodingTagValue                                    = "Encoding";
        public const string NativeDeclarationTagValue                           = "Native Declaration";
        #endregion

        #region Tagged value names
        /// <summary>
        /// Tagged-value names are keys matched by exact text, so spacing, case, punctuation and
        /// bracketed units such as "[byte]", "[s]" and "[ms]" are all part of the name. Several
        /// members share one text: TaggedValueNameArraySize and TaggedValueNameSize are both
        /// "Size", and the Of...IntervalType names repeat the Limit...IntervalType names. Each such
        /// pair reads and writes the same tag.
        /// </summary>
        public const string TaggedValueNameUuid = "Uuid";
        public const string TaggedValueNameUuidPrototype = "Uuid Prototype";
        public const string TaggedValueNameModified = "Modified";
        public const string TaggedValueNameCalibrationAccess = "Calibration Access";
        public const string TaggedNativeTypeQualifier = "Native Type Qualifier";
        public const string TaggedValueNameEncoding = "Encoding";
        public const string TypeEmitter = "Type Emitter";
        public const string TaggedValueNameSymbolShortName = "Symbol Short Name";
        public const string TaggedValueNameCodeSymbol = "Code Symbol";
        public const string TaggedValueNameSize = "Size";
        public const string TaggedValueNameNativeDeclaration = "Native Declaration";
        public const string TaggedValueNamePackage = "Package";
        public const string TaggedValueNameOfImplementationPolicy = "Implementation Policy";
        public const string TaggedValueNameCategory = "Category";
        public const string TaggedValueNamePrimitiveType = "Primitive Type";
        public const string TaggedValueNameLowerLimitValue = "Lower Limit Value";
        public const string TaggedValueNameUpperLimitValue = "Upper Limit Value";
        public const string TaggedValueNameLowerLimitIntervalType = "Lower Limit Interval Type";
        public const string TaggedValueNameUpperLimitIntervalType = "Upper Limit Interval Type";
        public const string TaggedValueNameCompuDefaultValue = "Compu Default Value";
        public const string TaggedValueNameMemoryAlignment = "Memory Alignment";
        public const string TaggedValueNameByteOrder = "Byte Order";
        public const string TaggedValueNameArraySize = "Size";
        public const string TaggedValueNameMinimumStackSize = "Min. Stack Size [byte]";
        public const string TaggedValueRunnableGuid = "Runnable Guid";
        public const string TaggedValueNameArraySizeSemantic = "Size Semantic";
        public const string TaggedValueNameArraySizeHandling = "Size Handling";
        public const string TaggedValueNameCompuMethodExportOption = "Export Option";
        public const string TaggedValueNameOfObjectLocking = "Object Locking";
        public const string TaggedValueNameOfCompuConst = "Compu Const";
        public const string TaggedValueNameOfSymbol = "Symbol";
        public const string TaggedValueNameOfLabel = "Label";
        public const string TaggedValueNameOfScalingFactor = "Scaling Factor";
        public const string TaggedValueNameOfScalingOffset = "Scaling Offset";
        public const string TaggedValueNameOfUpperIntervalType = "Upper Limit Interval Type";
        public const string TaggedValueNameOfLowerIntervalType = "Lower Limit Interval Type";
        public const string TaggedValueNameValue = "Value";
        public const string TaggedValueNameDecimalValue = "Decimal Value";
        public const string TaggedValueNameOfLimit = "Limit";
        public const string TaggedValueNameDynamicArraySizeHandling = "Dynamic Array Size Handling";
        public const string TaggedValueNameDynamicArraySizeProfile = "Dynamic Array Size Profile";
        public const string TaggedValueNameOfDisplayName = "Display Name";
        /// <summary>
        /// The short names "Factor" and "Offset" are tag names. They are distinct from
        /// CompuMethodFactorDefault and CompuMethodOffsetDefault, which hold default values, not
        /// tag names.
        /// </summary>
        public const string TaggedValueNameOfFactorSiToUnit = "Factor";
        public const string TaggedValueNameOfOffsetSiToUnit = "Offset";
        public const string TaggedValueNameDataConstrType = "Type";
        public const string TaggedValueNameInvalidValue = "Invalid Value";
        public const string TaggedValueNameIsService = "Is Service";
        /// <summary>
        /// PossibleErrorSeparator is a comma, and splitting on it does no trimming: "E1,E2" gives
        /// two names, but "E1, E2" gives "E1" and " E2" with a leading space.
        /// </summary>
        public const string TaggedValueNamePossibleErrors = "Possible Errors";
        public const string TaggedValueNameServerArgumentImplPolicy = "Server Arg. Impl. Policy";
        public const string TaggedValueNameInitialMode = "Initial Mode";
        public const string TaggedValueNameOnTransitionValue = "On Transition Value";
        public const string TaggedValueNameUseQueuedCommunication = "Use Queued Communication";
        public const string TaggedValueNameDirection = "Direction";
        public const string TaggedValueNameCanBeInvokedConcurrently = "Can be invoked concurrently";
        public const string TaggedValueNameMinumiumStartInterval = "Minumium start interval";
        public const string TaggedValueNameSupportsMultipleInstantiation = "Supports multiple instantiation";
        /// <summary>
        /// The unit is part of the tag name, so the period is read and written only under exactly
        /// "Period [s]". TimingEventMissingPeriod reports whatever tag name is passed to it as {0}.
        /// </summary>
        public const string TaggedValueNamePeriod = "Period [s]";
        public const string TaggedValueNameAsilLevel = "ASIL Level";
        public const string TaggedValueNameSupplier = "Supplier";
        public const string TaggedValueNameSwcImplementationUuid = "Sw. Impl. Uuid";
        public const string TaggedValueNameSwcInternalBehaviorUuid = "Sw. Int. Behav. Uuid";
        /// <summary>
        /// The tag name here is the same text as TaggedValueValuePartitionTypeTrusted and
        /// TrustedPartitionType, so a name and a value with this text can be told apart only by
        /// where they are used.
        /// </summary>
        public const string TaggedValueNamePartitionType = "Trusted";
        /// <summary>
        /// The consumption tags hold totals for ROM, RAM, NVM and stack. Trusted and untrusted
        /// splits exist only for ROM and RAM.
        /// </summary>
        public const string TaggedValueNameRomConsumption = "ROM Consumption";
        public const string TaggedValueNameRamConsumption = "RAM Consumption";
        public const string TaggedValueNameNvmConsumption = "NVM Consumption";
        public const string TaggedValueNameStackConsumption = "Stack Consumption";
        public const string TaggedValueNameTrustedRomConsumption = "Trusted ROM Consumption";
        public const string TaggedValueNameTrustedRamConsumption = "Trusted RAM Consumption";
        public const string TaggedValueNameUntrustedRomConsumption = "Untrusted ROM Consumption";
        public const string TaggedValueNameUntrustedRamConsumption = "Untrusted RAM Consumption";
        public const string TaggedValueNameSoftwarePart = "Software Part";
        /// <summary>
        /// Values for these two tags are defined further down as the
        /// TaggedValueValueSoftwareLayer... and TaggedValueValueBswLayer... constants.
        /// </summary>
        public const string TaggedValueNameSoftwareLayer = "Software Layer";
        public const string TaggedValueNameBswLayer = "BSW Layer";
        public const string TaggedValueNameBswFunctionalGroup = "BSW Functional Group";
        public const string TaggedValueNameImplementationStrategy = "Implementation Strategy";
        public const string TaggedValueNameComponentType = "Component Type";
        public const string TaggedValueNameDoorsId = "DOORS Id";
        public const string TaggedValueNameModulePath = "DOORS Module Path";
        public const string TaggedValueNameViewName = "DOORS View Name";
        public const string TaggedValueNameFillAllocatedTo = "Fill Allocated to";
        public const string TaggedValueNameLastDoorsImport = "Latest DOORS import";
        public const string TaggedValueNamePositionInTask = "Position in Task";
        public const string TaggedValueNameActivationOffset = "Activation Offset [ms]";
        #endregion

        #region Reference destinations
        /// <summary>
        /// DEST attribute values of ARXML references, written in upper case with hyphens as ARXML
        /// spells element names. The structure member holds APPLICATION-RECORD-DATA-TYPE because
        /// ARXML calls a structured application type a record, so the member name and its value
        /// differ here.
        /// </summary>
        public const string ReferenceDestinationCompuMethod = "COMPU-METHOD";
        public const string ReferenceDestinationDataConstr = "DATA-CONSTR";
        public const string ReferenceDestinationImplementationType = "IMPLEMENTATION-DATA-TYPE";
        public const string ReferenceDestinationSwBaseType = "SW-BASE-TYPE";
        /// <summary>
        /// UNIT and TRIGGER are single words, while the others are hyphenated compound names. All
        /// are matched exactly, including case.
        /// </summary>
        public const string ReferenceDestinationUnit = "UNIT";
        public const string ReferenceDestinationApplicationError = "APPLICATION-ERROR";
        public const string ReferenceDestinationModeDeclaration = "MODE-DECLARATION";
        public const string ReferenceDestinationModeDeclarationGroup = "MODE-DECLARATION-GROUP";
        public const string ReferenceDestinationSenderReceiverInterface = "SENDER-RECEIVER-INTERFACE";
        public const string ReferenceDestinationModeSwitchInterface = "MODE-SWITCH-INTERFACE";
        public const string ReferenceDestinationTriggerInterface = "TRIGGER-INTERFACE";
        public const string ReferenceDestinationParameterInterface = "PARAMETER-INTERFACE";
        public const string ReferenceDestinationNvDataInterface = "NV-DATA-INTERFACE";
        public const string ReferenceDestinationClientServerInterface = "CLIENT-SERVER-INTERFACE";
        /// <summary>
        /// The three port prototype kinds: provided, required, and provided-required.
        /// </summary>
        public const string ReferenceDestinationPPortPrototype = "P-PORT-PROTOTYPE";
        public const string ReferenceDestinationRPortPrototype = "R-PORT-PROTOTYPE";
        public const string ReferenceDestinationPRPortPrototype = "PR-PORT-PROTOTYPE";
        public const string ReferenceDestinationClientServerOperation = "CLIENT-SERVER-OPERATION";
        public const string ReferenceDestinationTrigger = "TRIGGER";
        public const string ReferenceDestinationApplicationArrayDataType = "APPLICATION-ARRAY-DATA-TYPE";
        public const string ReferenceDestinationApplicationPrimitiveDataType = "APPLICATION-PRIMITIVE-DATA-TYPE";
        public const string ReferenceDestinationApplicationStructureDataType = "APPLICATION-RECORD-DATA-TYPE";
        #endregion

        #region ALRteXml names
        /// <summary>
        /// Element and attribute names of the ALRteXml format. XML names are case-sensitive, so
        /// "SoftwareComponent" and "softwareComponent" are different names. Each plural container
        /// name differs from its singular item name only by a final "s".
        /// </summary>
        public const string ALRteXmlElementNameSoftwareComponents = "SoftwareComponents";
        public const string ALRteXmlElementNameSoftwareComponent = "SoftwareComponent";
        public const string ALRteXmlElementNameFiles = "Files";
        public const string ALRteXmlElementNameFile = "File";
        public const string ALRteXmlElementNameInitRunnable = "InitRunnable";
        public const string ALRteXmlElementNameCyclicRunnable = "CyclicRunnable";
        public const string ALRteXmlElementNameEventRunnable = "EventRunnable";
        /// <summary>
        /// ALRteXmlAttributeNamePrimitiveType carries the same word as the PrimitiveType flag named
        /// in WarningPrimitiveFlagDiffers.
        /// </summary>
        public const string ALRteXmlElementNameSenderPort = "SenderPort";
        public const string ALRteXmlElementNameReceiverPort = "ReceiverPort";
        public const string ALRteXmlAttributeNameName = "Name";
        public const string ALRteXmlAttributeNameUuid = "Uuid";
        public const string ALRteXmlAttributeNameCaption = "Caption";
        /// <summary>
        /// The attribute names Trusted and Uuid have the same text as
        /// TaggedValueValuePartitionTypeTrusted and TaggedValueNameUuid. They are separate
        /// constants, so a change to one does not carry over to the other.
        /// </summary>
        public const string ALRteXmlAttributeNameTrusted = "Trusted";
        public const string ALRteXmlAttributeNamePriority = "Priority";
        public const string ALRteXmlAttributeNameOffset = "Offset";
        public const string ALRteXmlAttributeNameMinStackSize = "MinStackSize";
        public const string ALRteXmlAttributeNameType = "Type";
        public const string ALRteXmlAttributeNameCycleTime = "CycleTime";
        public const string ALRteXmlAttributeNamePrimitiveType = "PrimitiveType";
        public const string ALRteXmlAttributeNameTriggerPort = "TriggerPort";
        /// <summary>
        /// Four two-letter priority values. They must be compared exactly, since lower-case forms
        /// are different text.
        /// </summary>
        public const string ALRteXmlAttributeValuePriorityHH = "HH";
        public const string ALRteXmlAttributeValuePriorityHL = "HL";
        public const string ALRteXmlAttributeValuePriorityLH = "LH";
        public const string ALRteXmlAttributeValuePriorityLL = "LL";
        #endregion

        #region Tagged value values
        /// <summary>
        /// Stored tagged-value texts. TaggedValueValueOfIntervalTypeNone and
        /// TaggedValueSwImplPolicyNoExport are both "None", and the two text-table values equal
        /// CategoryTextTable and CategoryBitfieldTextTable.
        /// </summary>
        public const string TaggedValueValueOfIntervalTypeNone = "None";
        public const string TaggedValueValueTextTable = "TextTable";
        public const string TaggedValueValueBitfieldTextTable = "BitfieldTextTable";
        public const string TaggedValueSwImplPolicyNoExport = "None";
        /// <summary>
        /// Marker texts stored in place of a real value. A UUID or modified field holding one of
        /// these fails Guid.Parse or a date parse with FormatException, so it has to be recognised
        /// by text comparison first.
        /// </summary>
        public const string TaggedValueValueUuidNotSet = "Uuid not set";
        public const string TaggedValueValueModifiedNotSet = "Not set";
        public const string TaggedValueValueLocked = "Locked";
        public const string TaggedValueValueInternal = "Internal";
        public const string TaggedValueValuePhysical = "Physical";
        /// <summary>
        /// Same text as BooleanTrue; see there for how it compares with the framework's bool
        /// formatting.
        /// </summary>
        public const string TaggedValueValueQueuedCommunication = "true";
        public const string TaggedValueValueClient = "Client";
        public const string TaggedValueValueServer = "Server";
        public const string TaggedValueValueSender = "Sender";
        public const string TaggedValueValueReceiver = "Receiver";
        /// <summary>
        /// Layer values. The application, library, complex-drivers and ECU-abstraction values are
        /// keys of VisioCategoryShapesSizeAndPositions; the RTE layer value is not, so a lookup
        /// with it finds no entry there.
        /// </summary>
        public const string TaggedValueValueSoftwareLayerApplication = "Application Layer";
        public const string TaggedValueValueSoftwareLayerRuntimeEnvironment = "Runtime Environment (RTE)";
        public const string TaggedValueValueSoftwareLayerLibrary = "Library";
        public const string TaggedValueValueBswLayerComplexDrivers = "Complex Drivers";
        public const string TaggedValueValueBswLayerEcuAbstraction = "ECU Abstraction Layer";
        /// <summary>
        /// Nine component type values. Four of them are keys of MapSwElementComponentTypeToPrefix;
        /// the others, including N/A, have no prefix entry there.
        /// </summary>
        public const string TaggedValueValueComponentTypeApplication = "Application";
        public const string TaggedValueValueComponentTypeCalibration = "Calibration";
        public const string TaggedValueValueComponentTypeComplexDriver = "Complex Driver";
        public const string TaggedValueValueComponentTypeIoHardwareAbstraction = "I/O - Hardware Abstraction";
        public const string TaggedValueValueComponentTypeNa = "N/A";
        public const string TaggedValueValueComponentTypeNonVolatileMemoryBlock = "None-Volatile Memory-Block";
        public const string TaggedValueValueComponentTypeSensorActuator = "Sensor Actuator";
        public const string TaggedValueValueComponentTypeServiceProxy = "Service Proxy";
        public const string TaggedValueValueComponentTypeService = "Service";
        /// <summary>
        /// Encoding texts for signed and unsigned integer base types. "NONE" is upper case and does
        /// not equal the "None" values above.
        /// </summary>
        public const string TaggedValueValueEncodingSignedInteger = "2C";
        public const string TaggedValueValueEncodingUnsignedInteger = "NONE";
        public const string TaggedValueValuePartitionTypeTrusted = "Trusted";
        public const string TaggedValueValuePartitionTypeUntrusted = "Untrusted";
        /// <summary>
        /// "N/A" is also the text of TaggedValueValueComponentTypeNa and SupplierNa, so the text
        /// alone does not show which of these it came from.
        /// </summary>
        public const string TaggedValueValuePartitionTypeNA = "N/A";
        #endregion

        #region Categories
        /// <summary>
        /// Category spellings as stored in the model. The ARXML keywords follow further down, in
        /// upper case with underscores, and MapCategoryFromEaToArxml and MapCategoryFromArxmlToEa
        /// join the two spellings.
        /// </summary>
        public const string CategoryVariableLength = "Variable Length";
        public const string CategoryTextTable = "TextTable";
        public const string CategoryBitfieldTextTable = "BitfieldTextTable";
        /// <summary>
        /// The one ARXML spelling kept in this model-category group. It is the key for
        /// BitfieldTextTable in MapCategoryFromArxmlToEa and the value for it in
        /// MapCategoryFromEaToArxml.
        /// </summary>
        public const string CategoryBitfieldTextTableArxml = "BITFIELD_TEXTTABLE";
        public const string CategoryValue = "Value";
        public const string CategoryDataReference = "Data Reference";
        public const string CategoryTypeReference = "Type Reference";
        public const string CategoryStructure = "Structure";
        public const string CategoryArray = "Array";
        public const string CategoryUnion = "Union";
        public const string CategorySpecificationItem = "Specification Item";
        public const string CategoryFixedLength = "Fixed Length";
        public const string CategoryLinear = "Linear";
        public const string CategoryIdentical = "Identical";
        public const string CategoryScaleLinear = "Scale-Linear";
        public const string CategoryScaleLinearAndTextTable = "Scale-LinearAndTextTable";
        public const string CategoryBoolean = "Boolean";
        public const string CategoryString = "String";
        /// <summary>
        /// Interval limit types in both spellings. Only closed and open have a model spelling and
        /// entries in the interval-type maps; INFINITE has neither. -INF and +INF are limit values,
        /// not interval types.
        /// </summary>
        public const string IntervalTypeClosedInArxml = "CLOSED";
        public const string IntervalTypeClosedInEa = "Closed";
        public const string IntervalTypeOpenInArxml = "OPEN";
        public const string IntervalTypeOpenInEa = "Open";
        public const string IntervalTypeInfinityInArxml = "INFINITE";
        public const string IntervalValueNegativeInfinity = "-INF";
        public const string IntervalValuePositiveInfinity = "+INF";
        public const string ArxmlCategoryLinear = "LINEAR";
        public const string ArxmlCategoryTexttable = "TEXTTABLE";
        public const string ArxmlCategoryIdentical = "IDENTICAL";
        public const string ArxmlCategoryScaleLinear = "SCALE_LINEAR";
        public const string ArxmlCategoryScaleLinearAndTexttable = "SCALE_LINEAR_AND_TEXTTABLE";
        public const string ArxmlCategoryVariableLength = "VARIABLE_LENGTH";
        /// <summary>
        /// ApplicationDataTypeCategoryValue, ImplementationDataTypeCategoryValue and
        /// ApplicationValueSpecificationCategoryValue are all "VALUE", and the structure and array
        /// keywords also repeat between application and implementation types. A dictionary can hold
        /// each such text only once, so MapCategoryFromArxmlToEa lists "VALUE" a single time and
        /// maps it to "Value".
        /// </summary>
        public const string ImplementationDataTypeCategoryValue = "VALUE";
        public const string ImplementationDataTypeCategoryDataReference = "DATA_REFERENCE";
        public const string ImplementationDataTypeCategoryTypeReference = "TYPE_REFERENCE";
        public const string ImplementationDataTypeCategoryStructure = "STRUCTURE";
        public const string ImplementationDataTypeCategoryArray = "ARRAY";
        public const string ImplementationDataTypeCategoryUnion = "UNION";
        public const string ImplementationDataTypeCategorySpecificationItem = "SPECIFICATION_ITEM";
        public const string ImplementationDataTypeCategoryFixedLength = "FIXED_LENGTH";
        public const string ApplicationDataTypeCategoryBoolean = "BOOLEAN";
        public const string ApplicationDataTypeCategoryString = "STRING";
        public const string ApplicationDataTypeCategoryStructure = "STRUCTURE";
        public const string ApplicationDataTypeCategoryArray = "ARRAY";
        public const string ApplicationDataTypeCategoryValue = "VALUE";
        public const string ApplicationValueSpecificationCategoryValue = "VALUE";
        public const string ApplicationValueSpecificationCategoryString = "STRING";
        #endregion

        #region File filters and file paths
        /// <summary>
        /// File dialog filters in the .NET "description|pattern" form. Filters combine through
        /// FilesFilterConcatenator: FilesFilterArxml + FilesFilterConcatenator +
        /// FilesFilterAllFiles gives a four-part string that offers both choices. Joining them
        /// without the separator breaks the description/pattern pairing.
        /// </summary>
        public const string FilesFilterExcelWorkbook = "Excel Workbook (*.xlsx)|*.xlsx";
        public const string FilesFilterHtml = "HTML Document (*.html)|*.html";
        public const string FilesFilterArxml = "AUTOSAR System Description File (*.arxml)|*.arxml";
        public const string FilesFilterALRteXml = "ALRteXml File (*.xml)|*.xml";
        public const string FilesFilterDxl = "Rational DOORS Script File (*.dxl)|*.dxl";
        public const string FilesFilterCsv = "CSV (Comma delimited) (*.csv)|*.csv";
        public const string FilesFilterAllFiles = "All files (*.*)|*.*";
        public const string FilesFilterQeaFiles = "Enterprise Architect Project (*.qea)|*.qea";
        public const string FilesFilterConcatenator = "|";
        /// <summary>
        /// {0} is a directory that must already end in a separator, because the file name is
        /// appended directly: @"D:\Tmp\" gives D:\Tmp\SyncEaDataToDoors.dxl. Both CSV paths follow
        /// the same rule.
        /// </summary>
        public const string FilePathSwadDoorsScript = "{0}SyncEaDataToDoors.dxl";
        public const string FilePathCsvData = "{0}DOORSData.csv";
        public const string FilePathCsvSwadData = "{0}AllocatedTo.csv";
        public const string FileTitleDoorsScriptLog = "AleaDoorsScript";
        /// <summary>
        /// Wildcard pattern for directory searches, such as Directory.GetFiles. It matches file
        /// names that begin with FileTitleDoorsScriptLog, whatever follows.
        /// </summary>
        public const string FileNameDoorsScriptLogPattern = "AleaDoorsScript*.*";
        /// <summary>
        /// A verbatim literal like the Resources paths, but under a Templates folder; here too {0}
        /// must not end in a separator.
        /// </summary>
        public const string RelativeFilePathSWDDTemplate = @"{0}\Templates\SWDD.dotx";
        public const string BackSlashSeparator = "\\";
        public const string ComponentTypesFolder = "ComponentTypes";
        #endregion

        #region Menu
        public const string LocationMainMenu = "MainMenu";
        public const string LocationTreeView = "TreeView";
        public const string LocationDiagram = "Diagram";
        public const string pluginName = "-&Alea";
        public const string menuItemCreateNewModel = "Create a new Alea Model...";
        public const string menuItemSyncSoftwareRequirements = "Sync DOORS Software Requirements...";
        public const string menuItemRemoveEmptyPackages = "Remove Empty Packages";
        public const string menuItemFixUnderscores = "Fix Underscores in Element Names";
        public const string menuItemOpenExampleModel = "Open the Example/Help Model";
        public const string menuItemAddNewProject = "Add new Project Package";
        public const string menuItemAddAutosarRoot = "Add AUTOSAR Root Package";
        public const string menuItemAddApplicationPackage = "Add Application Package";
        public const string menuItemAddBootloaderPackage = "Add Bootloader Package";
        public const string menuItemCheckEaElement = "Check Element";
        public const string menuItemCheckEaPackage = "Check Package";
        public const string menuItemCheckProject = "Check Project...";
        public const string menuItemExportEaElementToArxml = "Export to Arxml File(s)...";
        public const string menuItemUpdateRteSRportOperations = "Update RTE's S/R port operations...";
        public const string menuItemUpdateSwElemOperations = "Update Software Element's operations...";
        public const string menuItemArrangePorts = "Arrange ports";
        public const string menuItemGenerateArxmlFilesFromEaPackage = "Generate Arxml File(s) of this Package...";
        public const string menuItemGenerateArxmlFilesFromProject = "Generate Project Arxml File(s)...";
        public const string menuItemGenerateSystemResources = "Generate SystemResources.xlsx...";
        public const string menuItemSynchronizeVisio = "Synchronize Visio Layered Architecture...";
        public const string menuItemImportArxmlFile = "Import Arxml File...";
        public const string menuItemImportALRteXmlFile = "Import ALRteXml File...";
        public const string menuItemExportALRteXmlFile = "Export ALRteXml File...";
        /// <summary>
        /// This caption ends with a space, so any exact comparison with it must include that space.
        /// </summary>
        public const string menuItemUpdateStereotypes = "Update EA-Element Tagged Values ";
        public const string menuItemOptions = "Options...";
        public const string menuItemAbout = "About...";
        #endregion

        #region Miscellaneous
        /// <summary>
        /// Marker texts matched literally, colons and underscores included. DvReadOnlyTrue is the
        /// text "1", not a number, so it has to be compared as a string.
        /// </summary>
        public const string GIDDVDEV = "DV:DEV";
        public const string GIDDVReadOnly = "DV_ReadOnly";
        public const string DvReadOnlyTrue = "1";
        public const string GIDImportModePreset = "DV:ImportModePreset";
        public const string SdKeep = "Keep";
        public const string SystemSdText = "System";
        public const string ShortName = "ShortName";
        public const string GidSdgEcuProject = "DV_SDG:ECUProject";
        public const string GidDvSdg = "DV_SDG";
        public const string DoorsScriptLgFileInfo = " INFO ";
        public const string DoorsScriptLgFileWarn = " WARN ";
        public const string DoorsScriptLgFileError = " ERROR ";
        public const string PasswordDummy = "******";
        /// <summary>
        /// Angle-bracket markers rather than {n} placeholders. string.Format interprets only
        /// braces, so a format call leaves these markers unchanged, and they must be replaced by
        /// text search.
        /// </summary>
        public const string ModulePathInDoorsPlaceholder = "<ModulePathInDOORS>";
        public const string InputFilePathFromEaDoorsPlaceholder = "<PathSyncToDoors>";
        public const string OutputFilePathPlaceholder = "<PathSyncToEa>";
        public const string OutputViewNamePlaceholder = "<ViewName>";
        public const string AleaDoorsScriptFilePathPlaceholder = "<PathLogFile>";
        /// <summary>
        /// Command-line template with three placeholders. {0} sits inside escaped quotation marks,
        /// so a path with spaces stays one argument, and {1} and {2} follow the user and password
        /// switches. The doubled backslashes in the literal become single backslashes in the value.
        /// </summary>
        public const string DoorsStartArgumentFormat = "-b \"{0}\" -user {1} -password {2} -a \\\\doors-server.example\\Globals\\Menu\\ -o READ_ONLY -O READ_ONLY";
        /// <summary>
        /// Manifest resource names join the default namespace, the folder and the file name with
        /// dots. Assembly.GetManifestResourceStream returns null when the name does not match
        /// exactly, so moving or renaming the script file requires changing this text too.
        /// </summary>
        public const string SyncDoorsScriptEmbeddedResourceFile = "Alea.Resources.SyncEaDataToDoors.dxl";
        public const string SoftwareElementsListFormat = "{0} {1}";
        /// <summary>
        /// One CSV line per call: string.Format(CsvSwadLineFormat, "SWR-1", "ctaaX") gives
        /// "SWR-1,ctaaX," followed by CR LF, with a comma after each value.
        /// </summary>
        public const string CsvSwadLineFormat = "{0},{1},\r\n";
        public const string PerformanceTimerOutputFormat = "{0} {1}";
        /// <summary>
        /// "D3" is a standard numeric format that pads integers to at least three digits:
        /// 7.ToString("D3") gives "007", 1234 stays "1234", and -5 gives "-005".
        /// DataMappingIndexFormat and CompuScaleAttributeNameAnonymousCounter hold the same text.
        /// </summary>
        public const string StringFormatAtLeastThreeDigits = "D3";
        public const string ArxmlDescLanguageAll = "FOR-ALL";
        public const string ListViewDummy = "0";
        public const string AbortModeSkip = "Skip";
        /// <summary>
        /// DefaultParameterName and AttributeDefaultName both hold "data". This is the same word
        /// used as the second part of the example at RteCallWriteFormatter.
        /// </summary>
        public const string DefaultParameterName = "data";
        /// <summary>
        /// A property name held as text. Any lookup by name, such as Type.GetProperty, returns null
        /// if this does not match the property's exact, case-sensitive name.
        /// </summary>
        public const string DoubleBufferedProperty = "DoubleBuffered";
        public const string DoorsSyncFindAllSwrs = "Find all Software Requirements";
        public const string SetProgressBarMaximum = "SetProgressBarMaximum";
        public const string SetProgressBarMarquee = "SetProgressBarMarquee";
        public const string SetProgressBarBlocks = "SetProgressBarBlocks";
        /// <summary>
        /// Query template in which {0} goes between single quotes in the WHERE clause.
        /// string.Format(SqlQueryElementsByStereotypeFormat, "Runnable") gives: select Object_ID
        /// from t_object where Stereotype='Runnable'.
        /// </summary>
        public const string SqlQueryElementsByStereotypeFormat = "select Object_ID from t_object where Stereotype='{0}'";
        /// <summary>
        /// Name templates that add no separator, so the parts run together.
        /// string.Format(EventNameFormat, "Init") gives EvInit, and
        /// string.Format(RteEventToTaskMappingNameFormat, "EvInit", "TaskA") gives
        /// EvInitToTaskAMapping.
        /// </summary>
        public const string RteEventToTaskMappingNameFormat = "{0}To{1}Mapping";
        public const string EventNameFormat = "Ev{0}";
        public const string AttributeDefaultName = "data";
        public const string PortInterfacesPackageName = "PortInterfaces";
        public const string DataTypesPackageName = "DataTypes";
        public const string TasksPackageName = "Tasks";
        public const string DefaultRteCfgInclude = "RteCommonTypes.h";
        public const string ParameterDirectionOut = "out";
        /// <summary>
        /// Each formatter starts with its prefix, so a name built by RteCallWriteFormatter always
        /// satisfies StartsWith(RteCallWritePrefix). string.Format(RteCallWriteFormatter,
        /// "ppaseSpeed", "data") gives Rte_Write_ppaseSpeed_data. Read names are built the same way
        /// with the read pair.
        /// </summary>
        public const string RteCallWritePrefix = "Rte_Write_";
        public const string RteCallWriteFormatter = "Rte_Write_{0}_{1}";
        public const string RteCallReadPrefix = "Rte_Read_";
        public const string RteCallReadFormatter = "Rte_Read_{0}_{1}";
        public const string DataMappingIndexFormat = "D3";
        /// <summary>
        /// Default scaling of a linear compu method, held as text. With factor 1 and offset 0, a
        /// raw value maps to itself: 42 * 1 + 0 = 42.
        /// </summary>
        public const string CompuMethodOffsetDefault = "0";
        public const string CompuMethodFactorDefault = "1";
        /// <summary>
        /// Range text for a compu scale: string.Format(CompuScaleInitialValueFormatRange, 0, 255)
        /// gives "0 to 255". Splitting that on CompuScaleLowerUpperLimitSeparator, the text "to",
        /// gives "0 " and " 255", so both parts need trimming before they can be parsed.
        /// </summary>
        public const string CompuScaleInitialValueFormatRange = "{0} to {1}";
        /// <summary>
        /// Names for compu scale attributes that have none of their own.
        /// string.Format(CompuScaleAttributeNameAnonymousFormat,
        /// 7.ToString(CompuScaleAttributeNameAnonymousCounter)) gives "_anonymous007". The bare
        /// "_anonymous" is the same start, so StartsWith(CompuScaleAttributeNameAnonymous) matches
        /// every numbered form.
        /// </summary>
        public const string CompuScaleAttributeNameAnonymous = "_anonymous";
        public const string CompuScaleAttributeNameAnonymousFormat = "_anonymous{0}";
        public const string CompuScaleAttributeNameAnonymousCounter = "D3";
        /// <summary>
        /// These equal ApplicationPackageDefaultName, BootloaderRootPackageDefaultName,
        /// StereotypeOfApplicationPackage and StereotypeOfBootloaderPackage in text, but each is a
        /// separate constant, so changing one leaves the others as they were.
        /// </summary>
        public const string SoftwarePartApplicationName = "Application";
        public const string SoftwarePartBootloaderName = "Bootloader";
        public const string PredefinedDevPath = "Predefined_DEV";
        public const string MicrosarPath = "MICROSAR";
        public const string AutosarPlatformPath = "AUTOSAR_Platform";
        public const string DataReceivePointByArguments = "DATA-RECEIVE-POINT-BY-ARGUMENTS";
        public const string DataSendPoints = "DATA-SEND-POINTS";
        /// <summary>
        /// Each mask is a single set bit: 2^28, 2^29, 2^30 and 2^24. The four bits differ, so the
        /// masks can be combined with | and tested with &amp; without interfering. All fit in int,
        /// whose largest positive power of two is 2^30.
        /// </summary>
        public const int EaConsoleElementMask = 268435456;
        public const int EaConsoleMethodMask = 536870912;
        public const int EaConsoleAttributeMask = 1073741824;
        public const int EaConsolePackageMask = 16777216;
        /// <summary>
        /// Separator of ARXML reference paths: string.Format(TargetPPortRefFormat, "/Comp/SwcA",
        /// "ppaseSpeed") gives /Comp/SwcA/ppaseSpeed.
        /// </summary>
        public const string ArxmlPathSeparator = "/";
        public const string ProductName = "Alea";
        public const string TempPathFormat = "{0}AleaTemp\\";
        /// <summary>
        /// The namespace that begins the qualified stereotype names. Its length of 6 is exactly
        /// what separates StereotypeOfSoftwareElement from NormalStereotypeOfSoftwareElement.
        /// </summary>
        public const string MdgNamespace = "Alea::";
        public const string AutosarRootPackageDefaultName = "AUTOSAR";
        public const string ApplicationPackageDefaultName = "Application";
        public const string BootloaderRootPackageDefaultName = "Bootloader";
        /// <summary>
        /// Array size semantics in both spellings. The two array-size-semantics maps use these
        /// members for their variable-size entries, while their fixed-size entries are written as
        /// literals.
        /// </summary>
        public const string ArraySizeSemanticsVariableSizeInArxml = "VARIABLE-SIZE";
        public const string ArraySizeSemanticsVariableSizeInEa = "Variable Size";
        public const string CompuScaleLowerUpperLimitSeparator = "to";
        public const string Space = " ";
        public const string Empty = "";
        /// <summary>
        /// Colon plus backslash. It occurs in drive-letter paths such as D:\Tool but not in
        /// relative ones such as Resources\File, and a path that starts with two backslashes also
        /// lacks it.
        /// </summary>
        public const string AbsolutePathDistinctiveMark = ":\\";
        public const string Backslash = "\\";
        /// <summary>
        /// Backslash holds one backslash character and DoubleBackslash holds two. In the source
        /// each is written doubled because these literals are not verbatim.
        /// </summary>
        public const string DoubleBackslash = "\\\\";
        /// <summary>
        /// CrLf is a two-character string, while Lf and Cr are single chars suited to String.Split
        /// and TrimEnd. "a\r\nb".Split(Lf) gives "a\r" and "b", and trimming Cr then removes the
        /// leftover carriage return.
        /// </summary>
        public const string CrLf = "\r\n";
        public const char Lf = '\n';
        public const char Cr = '\r';
        public const char Comma = ',';
        /// <summary>
        /// Two quotation marks in a row: the CSV form of one quotation mark inside a quoted field.
        /// DoubleQuotationMark is the single char.
        /// </summary>
        public const string TwoDoubleQuotationMarks = "\"\"";
        public const string Underscore = "_";
        public const char PossibleErrorSeparator = ',';
        public const char DoubleQuotationMark = '"';
        public const string CalibrationAccessNotAccessibleArxml = "NOT-ACCESSIBLE";
        public const string OpenBracket = "(";
        public const string ClosedBracket = ")";
        public const string AlphabetS = "s";
        public const char FullStop = '.';
        /// <summary>
        /// The leading space lets this follow a word directly: "Underscore" + InName gives
        /// "Underscore in name".
        /// </summary>
        public const string InName = " in name";
        /// <summary>
        /// Same text as the QUEUED value in MapEaSoftwareImplementationPolicyToArxml. That map
        /// holds its own literal, so changing one does not change the other.
        /// </summary>
        public const string QueuedInArxml = "QUEUED";
        public const string AdminDataGidRunnables = "edve:RunnableKind";
        public const string AdminDataSdInitRunnables = "InitRunnable";
        /// <summary>
        /// Lower-case texts. bool.Parse accepts them because it ignores case, but bool.ToString()
        /// returns "True" and "False", which do not equal these under ordinal comparison.
        /// </summary>
        public const string BooleanTrue = "true";
        public const string BooleanFalse = "false";
        public const string NewProjectName = "My new project";
        #endregion

        #region Visio
        /// <summary>
        /// Shape names are built by prefixing: VisioSoftwareElementShapeNamePrefix + "CanIf" gives
        /// Swe_CanIf, and string.Format(VisioLegendShapeNameFormat, VisioLegendShapeNamePrefix,
        /// "Own") gives Legend_Own.
        /// </summary>
        public const string VisioSoftwareElementShapeNamePrefix = "Swe_";
        public const string VisioLegendShapeNamePrefix = "Legend_";
        public const string VisioLegendBoxShapeName = "LegendBox";
        public const string VisioLegendShapeNameFormat = "{0}{1}";
        /// <summary>
        /// Formula texts evaluated by the diagram application: Width*0 gives the left edge of a
        /// shape, and Height*1 gives its top edge.
        /// </summary>
        public const string VisioPinLeftFormula = "Width*0";
        public const string VisioPinTopFormula = "Height*1";
        /// <summary>
        /// string.Format(VisioFontSizeFormulaFormat, VisioDefaultFontSize) gives "14 pt".
        /// </summary>
        public const string VisioFontSizeFormulaFormat = "{0} pt";
        public const string DefaultInitValue = "0";
        /// <summary>
        /// Four parts joined with underscores: string.Format(PortConnectionNameFormat, "SwcA",
        /// "ppaseSpeed", "SwcB", "ppareSpeed") gives SwcA_ppaseSpeed_SwcB_ppareSpeed. Parts that
        /// contain underscores themselves cannot be separated again by splitting on Underscore.
        /// </summary>
        public const string PortConnectionNameFormat = "{0}_{1}_{2}_{3}";
        public const string ContextComponentRefFormat = "{0}/{1}/{2}";
        public const string TargetPPortRefFormat = "{0}/{1}";
        /// <summary>
        /// Suffix templates: "SwcA" becomes SwcA_Implementation here, and SwcA_InternalBehavior
        /// through SwcInternalBehaviorShortNameFormat.
        /// </summary>
        public const string SwImplementationNameFormat = "{0}_Implementation";
        /// <summary>
        /// {1} appears twice, so one argument fills both places: string.Format(BehaviorRefFormat,
        /// "/Pkg", "SwcA") gives /Pkg/SwcA/SwcA_InternalBehavior. Its last segment equals
        /// SwcInternalBehaviorShortNameFormat applied to "SwcA".
        /// </summary>
        public const string BehaviorRefFormat = "{0}/{1}/{1}_InternalBehavior";
        public const string NameOfVisioPage = "Layered Software Architecture";
        /// <summary>
        /// Point names join a fixed tag and two parts with underscores:
        /// string.Format(DataSendPointNameFormat, "ppaseSpeed", "data") gives SEND_ppaseSpeed_data.
        /// </summary>
        public const string ServerCallPointNameFormat = "SC_{0}_{1}";
        public const string DataSendPointNameFormat = "SEND_{0}_{1}";
        public const string DataReceivePointNameFormat = "REC_{0}_{1}";
        public const string SwcInternalBehaviorShortNameFormat = "{0}_InternalBehavior";
        public const string StartOnEventFormat = "{0}/{1}/{2}";
        public const string InitRunnablePostfix = "Init";
        public const string NameOfRootSwComposition = "RootSwComposition";
        public const string ExcelApplicationName = "Excel";
        public const string DefaultColor = "RGB(220,220,220)";
        public const int VisioDefaultFontSize = 14;
        public const int LegendBoxXPos = 25;
        public const int LegendBoxYPos = 30;
        public const int LegendBoxHorizontalPadding = 10;
        public const int LegendBoxHorizontalSpacing = 2;
        public const int LegendItemWidth = 30;
        public const int LegendBoxHeight = 22;
        public const int VisioShapeDefaultAngle = 0;
        public const string Ellipsis = "...";
        public const int RequirementNameMaxLength = 75;
        /// <summary>
        /// Three parts: {0} and {1} on the first line, separated by a comma, and {2} on a second
        /// line after CR LF.
        /// </summary>
        public const string AboutBoxVersionFormat = "Version {0}, {1}\r\n{2}";
        /// <summary>
        /// FindingOutputFormat puts one value before a colon, then "The" followed by three parts;
        /// CheckerReportMessageFormat is the same sentence without that leading value. A checker
        /// message, which starts in lower case, fits as the last part, e.g. "The Runnable rpSpeed
        /// does not have ...".
        /// </summary>
        public const string FindingOutputFormat = "{0}: The {1} {2} {3}";
        public const string DataMapFormat = "DataMap{0}";
        public const string VisioNoLine = "0";
        public const string VisioTitle = "Layered Software Architecture for {0}";
        public const string VisioShapeNameTitle = "Title";
        public const string VisioDateFormat = "Date: {0}";
        public const string VisioShapeNameDate = "Date";
        /// <summary>
        /// Unit-suffix formats: string.Format(VisioFormatMillimeter, 25) gives "25 mm", and
        /// VisioFormatDegrees with 90 gives "90 deg".
        /// </summary>
        public const string VisioFormatMillimeter = "{0} mm";
        public const string VisioFormatDegrees = "{0} deg";
        #endregion

        #region Checker report
        /// <summary>
        /// Markers in the report template. Replacement works on exact text, so each marker must
        /// appear in the template spelled character for character as it is here.
        /// </summary>
        public const string CheckerReportErrorsPlaceholder = "<Errors>";
        public const string CheckerReportWarningsPlaceholder = "<Warnings>";
        public const string CheckerReportInformationsPlaceholder = "<Informations>";
        public const string CheckerReportDatePlaceholder = "<Date>";
        public const string CheckerReportProjectNamePlaceholder = "<ProjectName>";
        /// <summary>
        /// {0} and {1} are joined by a comma and a space.
        /// </summary>
        public const string CheckerReportDateTimeFormat = "{0}, {1}";
        public const string CheckerReportCheckedElementsPlaceholder = "<NumberOfCheckedElements>";
        public const string CheckerReportNoErrorsPlaceholder = "<NumberOfErrors>";
        public const string CheckerReportNoWarningsPlaceholder = "<NumerOfWarnings>";
        public const string CheckerReportNoInformationsPlaceholder = "<NumerOfInformations>";
        public const string CheckerReportNoErrors = "No error findings. ";
        public const string CheckerReportNoWarnings = "No warning findings. ";
        public const string CheckerReportNoInformations = "No information findings. ";
        public const string CheckerReportMessageFormat = "The {0} {1} {2}";
        #endregion

        #region Suppliers and colors
        /// <summary>
        /// Every supplier value is a key of MapSupplierColors, and four of them also make up
        /// OwnSuppliers.
        /// </summary>
        public const string SupplierAL = "AL";
        public const string SupplierAL_Platform = "AL_Platform";
        public const string SupplierAL_Specific = "AL_Specific";
        public const string SupplierAudi = "Audi";
        public const string SupplierBmw = "BMW";
        public const string SupplierBsw = "BSW";
        public const string SupplierKpit = "KPIT";
        public const string SupplierMicrocontroller = "Microcontroller";
        public const string SupplierOther = "Other";
        public const string SupplierOem = "Oem";
        public const string SupplierOwn = "Own";
        public const string SupplierRenesas = "Renesas";
        public const string SupplierVector = "Vector";
        public const string SupplierNa = "N/A";
        /// <summary>
        /// Colour texts in RGB(r,g,b) form. The black value has spaces after its commas, so it
        /// equals "RGB(0,0,0)" only once the spaces are removed.
        /// </summary>
        public const string RgbColorWhite = "RGB(255,255,255)";
        public const string RgbColorBlack = "RGB(0, 0, 0)";
        #endregion

        #region previously used in AleaDataConstrFromArxml
        /// <summary>
        /// Model-to-ARXML category map with 17 entries; its keys and values are the constants
        /// above, copied in at compile time. Keys are compared ordinally and case-sensitively, so
        /// "Value" finds VALUE while "value" finds nothing. The indexer throws KeyNotFoundException
        /// for a missing key, whereas TryGetValue returns false. Each entry is the exact inverse of
        /// one in MapCategoryFromArxmlToEa: Scale-Linear goes to SCALE_LINEAR and back.
        /// </summary>
        public static readonly Dictionary<string, string> MapCategoryFromEaToArxml = new Dictionary<string, string>()
                                                                                     {
                                                                                         { CategoryBoolean, ApplicationDataTypeCategoryBoolean },
                                                                                         { CategoryString, ApplicationDataTypeCategoryString },
                                                                                         { CategoryVariableLength, ArxmlCategoryVariableLength },
                                                                                         { CategoryTextTable, ArxmlCategoryTexttable },
                                                                                         { CategoryBitfieldTextTable, CategoryBitfieldTextTableArxml },
                                                                                         { CategoryLinear, ArxmlCategoryLinear },
                                                                                         { CategoryIdentical, ArxmlCategoryIdentical },
                                                                                         { CategoryScaleLinear, ArxmlCategoryScaleLinear },
                                                                                         { CategoryScaleLinearAndTextTable, ArxmlCategoryScaleLinearAndTexttable },
                                                                                         { CategoryValue, ImplementationDataTypeCategoryValue },
                                                                                         { CategoryDataReference, ImplementationDataTypeCategoryDataReference },
                                                                                         { CategoryTypeReference, ImplementationDataTypeCategoryTypeReference },
                                                                                         { CategoryStructure, ImplementationDataTypeCategoryStructure },
                                                                                         { CategoryArray, ImplementationDataTypeCategoryArray },
                                                                                         { CategoryUnion, ImplementationDataTypeCategoryUnion },
                                                                                         { CategorySpecificationItem, ImplementationDataTypeCategorySpecificationItem },
                                                                                         { CategoryFixedLength, ImplementationDataTypeCategoryFixedLength }
                                                                                     };
        #endregion

        #region previously used in AxmlDataConstrFromArxml + AxmlTypesFromImplementationDatatype
        /// <summary>
        /// ARXML-to-model category map. Keywords shared by application and implementation types
        /// appear once each. A second entry with a key already present would make the collection
        /// initializer throw ArgumentException during type initialization, which surfaces as
        /// TypeInitializationException on first use of the class.
        /// </summary>
        public static readonly Dictionary<string, string> MapCategoryFromArxmlToEa = new Dictionary<string, string>()
                                                                                     {
                                                                                         { ApplicationDataTypeCategoryBoolean, CategoryBoolean },
                                                                                         { ApplicationDataTypeCategoryString, CategoryString },
                                                                                         { ArxmlCategoryVariableLength, CategoryVariableLength },
                                                                                         { ArxmlCategoryTexttable, CategoryTextTable },
                                                                                         { CategoryBitfieldTextTableArxml, CategoryBitfieldTextTable },
                                                                                         { ArxmlCategoryLinear, CategoryLinear },
                                                                                         { ArxmlCategoryIdentical, CategoryIdentical },
                                                                                         { ArxmlCategoryScaleLinear, CategoryScaleLinear },
                                                                                         { ArxmlCategoryScaleLinearAndTexttable, CategoryScaleLinearAndTextTable },

                                                                                         { ApplicationDataTypeCategoryValue, CategoryValue },

                                                                                         { ImplementationDataTypeCategoryDataReference, CategoryDataReference },
                                                                                         { ImplementationDataTypeCategoryTypeReference, CategoryTypeReference },
                                                                                         { ImplementationDataTypeCategoryStructure, CategoryStructure },
                                                                                         { ImplementationDataTypeCategoryArray, CategoryArray },
                                                                                         { ImplementationDataTypeCategoryUnion, CategoryUnion },
                                                                                         { ImplementationDataTypeCategorySpecificationItem, CategorySpecificationItem },
                                                                                         { ImplementationDataTypeCategoryFixedLength, CategoryFixedLength }
                                                                                     };
        #endregion

        #region previously used in EaSoftwareImplementationPolicy + DbSoftwareImplementationPolicy + AleaImplementationDatatypeFromArxml + AleaImplementationPolicyFromArxml
        /// <summary>
        /// Written with literals rather than constants; QUEUED matches QueuedInArxml, but the two
        /// are not linked. The reverse map below mirrors these two entries, so both maps must
        /// change together for round trips to stay exact.
        /// </summary>
        public static readonly Dictionary<string, string> MapEaSoftwareImplementationPolicyToArxml = new Dictionary<string, string>()
                                                                                                      {
                                                                                                          { "Standard", "STANDARD" },
                                                                                                          { "Queued", "QUEUED" }
                                                                                                      };

        public static readonly Dictionary<string, string> MapArxmlSoftwareImplementationPolicyToEa = new Dictionary<string, string>()
                                                                                                      {
                                                                                                          { "STANDARD", "Standard" },
                                                                                                          { "QUEUED", "Queued" }
                                                                                                      };
        #endregion

        #region previously used in AleaArxmlTypesFromClientServerPortInterface + AleaApplicationDataTypeToArxml + AleaDataConstrToArxml
        /// <summary>
        /// Closed maps to CLOSED and Open to OPEN, and the reverse map mirrors both. INFINITE, held
        /// in IntervalTypeInfinityInArxml, is not a key of the ARXML-to-model map, so reading it
        /// there with the indexer throws KeyNotFoundException.
        /// </summary>
        public static readonly Dictionary<string, string> MapEaDataConstrLimitIntervalTypeToArxml = new Dictionary<string, string>()
                                                                                                    {
                                                                                                        { IntervalTypeClosedInEa, IntervalTypeClosedInArxml },
                                                                                                        { IntervalTypeOpenInEa, IntervalTypeOpenInArxml }
                                                                                                    };

        public static readonly Dictionary<string, string> MapArxmlDataConstrLimitIntervalTypeToEa = new Dictionary<string, string>()
                                                                                                    {
                                                                                                        { IntervalTypeClosedInArxml, IntervalTypeClosedInEa },
                                                                                                        { IntervalTypeOpenInArxml, IntervalTypeOpenInEa }
                                                                                                    };
        #endregion

        #region previously used in AlGeneralUtils
        /// <summary>
        /// Four calibration access values. NOT-ACCESSIBLE reuses
        /// CalibrationAccessNotAccessibleArxml, the others are literals, and the reverse map
        /// mirrors all four.
        /// </summary>
        public static readonly Dictionary<string, string> MapCalibrationAccessFromEaToArxml = new Dictionary<string, string>()
                                                                                              {
                                                                                                  { "NotAccessible", CalibrationAccessNotAccessibleArxml },
                                                                                                  { "ReadOnly", "READ-ONLY" },
                                                                                                  { "ReadWrite", "READ-WRITE" },
                                                                                                  { "NotSpecified", "NOT-SPECIFIED" }
                                                                                              };

        public static readonly Dictionary<string, string> MapCalibrationAccessFromArxmlToEa = new Dictionary<string, string>()
                                                                                              {
                                                                                                  { CalibrationAccessNotAccessibleArxml, "NotAccessible" },
                                                                                                  { "READ-ONLY", "ReadOnly" },
                                                                                                  { "READ-WRITE", "ReadWrite" },
                                                                                                  { "NOT-SPECIFIED", "NotSpecified" }
                                                                                              };
        #endregion

        #region previously used in Ea/DbImplementationPolicyMapper + AleaImplementationDatatypeFromArxml
        /// <summary>
        /// Implementation policies None and Const, mirrored in the reverse map. Case differs
        /// between the two sides, so "Const" finds nothing in the reverse map and "CONST" finds
        /// nothing here.
        /// </summary>
        public static readonly Dictionary<string, string> MapImplementationPolicyFromEaToArxml = new Dictionary<string, string>()
                                                                                                 {
                                                                                                     { "None", "NONE" },
                                                                                                     { "Const", "CONST" }
                                                                                                 };

        public static readonly Dictionary<string, string> MapImplementationPolicyFromArxmlToEa = new Dictionary<string, string>()
                                                                                                 {
                                                                                                     { "NONE", "None" },
                                                                                                     { "CONST", "Const" }
                                                                                                 };
        #endregion

        #region previously used in AleaImplementationDatatypeFromArxml
        /// <summary>
        /// Three byte orders: the two vendor-named options map to most-significant-byte first and
        /// most-significant-byte last, and Opaque maps to OPAQUE. The reverse map restores the
        /// model names.
        /// </summary>
        public static readonly Dictionary<string, string> MapByteOrderFromEaToArxml = new Dictionary<string, string>()
                                                                                      {
                                                                                          { "Motorola", "MOST-SIGNIFICANT-BYTE-FIRST" },
                                                                                          { "Intel", "MOST-SIGNIFICANT-BYTE-LAST" },
                                                                                          { "Opaque", "OPAQUE" }
                                                                                      };

        public static readonly Dictionary<string, string> MapByteOrderFromArxmlToEa = new Dictionary<string, string>()
                                                                                      {
                                                                                          { "MOST-SIGNIFICANT-BYTE-FIRST", "Motorola" },
                                                                                          { "MOST-SIGNIFICANT-BYTE-LAST", "Intel" },
                                                                                          { "OPAQUE", "Opaque" }
                                                                                      };
        #endregion

        #region previously used in AleaImplementationDatatypeFromArxml + AleaTypesFromStructureDataPrototype + AleaTypesFromVariableDataPrototype
        public static readonly Dictionary<string, string> MapArraySizeSemanticsFromEaToArxml = new Dictionary<string, string>()
                                                                                               {
                                                                                                   { "Fixed Size", "FIXED-SIZE" },
                                                                                                   { ArraySizeSemanticsVariableSizeInEa, ArraySizeSemanticsVariableSizeInArxml }
                                                                                               };

        public static readonly Dictionary<string, string> MapArraySizeSemanticsFromArxmlToEa = new Dictionary<string, string>()
                                                                                               {
                                                                                                   { "FIXED-SIZE", "Fixed Size" },
                                                                                                   { ArraySizeSemanticsVariableSizeInArxml, ArraySizeSemanticsVariableSizeInEa }
                                                                                               };
        #endregion

        #region previously used in AleaImplementationDatatypeFromArxml + AleaTypesFromStructureDataPrototype
        /// <summary>
        /// Four array size handling options, mirrored by the reverse map. One model spelling does
        /// not echo its keyword word for word: "Inherited From Array Type Size" pairs with
        /// INHERITED-FROM-ARRAY-ELEMENT-TYPE-SIZE. The tables, not a spelling rule, decide the
        /// conversion.
        /// </summary>
        public static readonly Dictionary<string, string> MapArraySizeHandlingFromEaToArxml = new Dictionary<string, string>()
                                                                                              {
                                                                                                  { "None", "" },
                                                                                                  { "All Indices Same Array Size", "ALL-INDICES-SAME-ARRAY-SIZE" },
                                                                                                  { "All Indices Different Array Size", "ALL-INDICES-DIFFERENT-ARRAY-SIZE" },
                                                                                                  { "Inherited From Array Type Size", "INHERITED-FROM-ARRAY-ELEMENT-TYPE-SIZE" }
                                                                                              };

        public static readonly Dictionary<string, string> MapArraySizeHandlingFromArxmlToEa = new Dictionary<string, string>()
                                                                                              {
                                                                                                  { "", "None" },
                                                                                                  { "ALL-INDICES-SAME-ARRAY-SIZE", "All Indices Same Array Size" },
                                                                                                  { "ALL-INDICES-DIFFERENT-ARRAY-SIZE", "All Indices Different Array Size" },
                                                                                                  { "INHERITED-FROM-ARRAY-ELEMENT-TYPE-SIZE", "Inherited From Array Type Size" }
                                                                                              };
        #endregion

        #region previously used in Ea/DbCompuMethodExportOptionMapper
        /// <summary>
        /// Maps the three export options Default, ConstOnly and LabelOnly to their stored texts;
        /// the reverse map below is its exact inverse.
        /// </summary>
        public static readonly Dictionary<CompuMethodExportOption, string> MapCompuMethodExportOption = new Dictionary<CompuMethodExportOption, string>()
                                                                                                        {
                                                                                                            { CompuMethodExportOption.Default, "Default" },
                                                                                                            { CompuMethodExportOption.ConstOnly, "Const Only" },
                                                                                                            { CompuMethodExportOption.LabelOnly, "Label Only" }
                                                                                                        };

        /// <summary>
        /// The key texts contain spaces, so "Const Only" finds ConstOnly, but "ConstOnly" finds
        /// nothing.
        /// </summary>
        public static readonly Dictionary<string, CompuMethodExportOption> MapCompuMethodExportOptionReverse = new Dictionary<string, CompuMethodExportOption>()
                                                                                                               {
                                                                                                                   { "Default", CompuMethodExportOption.Default },
                                                                                                                   { "Const Only", CompuMethodExportOption.ConstOnly },
                                                                                                                   { "Label Only", CompuMethodExportOption.LabelOnly }
                                                                                                               };
        #endregion

        #region previously used in AleaImplementationDatatypeToArxml + AleaTypesFromStructureDataPrototype + AleaTypesFromVariableDataPrototype
        /// <summary>
        /// Dynamic array size profiles: Linear and Fully Flexible map to their VSA_ keywords, and
        /// back again through the reverse map.
        /// </summary>
        public static readonly Dictionary<string, string> MapDynamicArraySizeProfileFromEaToArxml = new Dictionary<string, string>()
                                                                                                    {
                                                                                                        { "Linear", "VSA_LINEAR" },
                                                                                                        { "Fully Flexible", "VSA_FULLY_FLEXIBLE" }
                                                                                                    };

        public static readonly Dictionary<string, string> MapDynamicArraySizeProfileFromArxmlToEa = new Dictionary<string, string>()
                                                                                                    {
                                                                                                        { "VSA_LINEAR", "Linear" },
                                                                                                        { "VSA_FULLY_FLEXIBLE", "Fully Flexible" }
                                                                                                    };
        #endregion

        #region previously used in AleaTypesFromArgumentDataPrototype
        /// <summary>
        /// Argument directions, lower case in the model and upper case in ARXML.
        /// ParameterDirectionOut holds the same "out" text as the model side.
        /// </summary>
        public static readonly Dictionary<string, string> MapDirectionFromEaToArxml = new Dictionary<string, string>()
                                                                                      {
                                                                                          { "in", "IN" },
                                                                                          { "out", "OUT" },
                                                                                          { "inout", "INOUT" }
                                                                                      };

        public static readonly Dictionary<string, string> MapDirectionFromArxmlToEa = new Dictionary<string, string>()
                                                                                      {
                                                                                          { "IN", "in" },
                                                                                          { "OUT", "out" },
                                                                                          { "INOUT", "inout" }
                                                                                      };
        #endregion

        #region previously used in AleaArxmlTypesFromClientServerPortInterface
        /// <summary>
        /// Server argument implementation policies, mirrored in the reverse map, with spaced title
        /// case on the model side and hyphenated upper case in ARXML.
        /// </summary>
        public static readonly Dictionary<string, string> MapServerArgImplPolicyFromEaToArxml = new Dictionary<string, string>()
                                                                                                {
                                                                                                    { "Use Argument Type", "USE-ARGUMENT-TYPE" },
                                                                                                    { "Use Array Base Type", "USE-ARRAY-BASE-TYPE" }
                                                                                                };

        public static readonly Dictionary<string, string> MapServerArgImplPolicyFromArxmlToEa = new Dictionary<string, string>()
                                                                                                {
                                                                                                    { "USE-ARGUMENT-TYPE", "Use Argument Type" },
                                                                                                    { "USE-ARRAY-BASE-TYPE", "Use Array Base Type" }
                                                                                                };
        #endregion

        #region previously used in AddSoftwareElementNodesToVisio
        /// <summary>
        /// Fixed diagram placement for each software element, looked up by the element's exact
        /// name; the match is case-sensitive, so "CANIF" does not find "CanIf". Each entry gives x
        /// and y position, width, height and an angle of either 0 or 90. static readonly fixes only
        /// the field's reference, so entries added or removed at run time are seen by every later
        /// user of the table.
        /// </summary>
        public static readonly Dictionary<string, VisioShapeSizeAndPosition> DefaultVisioShapesSizeAndPositions = new Dictionary<string, VisioShapeSizeAndPosition>()
                                                                                                                  {
                                                                                                                      { "Mcu", new VisioShapeSizeAndPosition() { xPos = 41, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Wdg", new VisioShapeSizeAndPosition() { xPos = 81, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Gpt", new VisioShapeSizeAndPosition() { xPos = 51, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Fls", new VisioShapeSizeAndPosition() { xPos = 126, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Fee", new VisioShapeSizeAndPosition() { xPos = 116, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Eth", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 72, width = 42, height = 18, angle = 0 } },
                                                                                                                      { "Spi", new VisioShapeSizeAndPosition() { xPos = 287, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "Adc", new VisioShapeSizeAndPosition() { xPos = 296, yPos = 72, width = 14, height = 8, angle = 0 } },
                                                                                                                      { "Dio", new VisioShapeSizeAndPosition() { xPos = 296, yPos = 62, width = 14, height = 8, angle = 0 } },
                                                                                                                      { "Port", new VisioShapeSizeAndPosition() { xPos = 330, yPos = 72, width = 14, height = 8, angle = 0 } },
                                                                                                                      { "Pwm", new VisioShapeSizeAndPosition() { xPos = 330, yPos = 62, width = 14, height = 8, angle = 0 } },
                                                                                                                      { "Can", new VisioShapeSizeAndPosition() { xPos = 212, yPos = 66, width = 14, height = 8, angle = 0 } },
                                                                                                                      { "veHSM", new VisioShapeSizeAndPosition() { xPos = 162, yPos = 54, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "veRtm", new VisioShapeSizeAndPosition() { xPos = 6, yPos = 123, width = 14, height = 18, angle = 0 } },
                                                                                                                      { "Crc", new VisioShapeSizeAndPosition() { xPos = 6, yPos = 92, width = 14, height = 18, angle = 0 } },
                                                                                                                      { "E2e", new VisioShapeSizeAndPosition() { xPos = 6, yPos = 72, width = 14, height = 18, angle = 0 } },
                                                                                                                      { "AlUtil", new VisioShapeSizeAndPosition() { xPos = 6, yPos = 228, width = 14, height = 18, angle = 0 } },

                                                                                                                      { "Os", new VisioShapeSizeAndPosition() { xPos = 27, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "EcuM", new VisioShapeSizeAndPosition() { xPos = 36, yPos = 78, width = 130, height = 7, angle = 90 } },
                                                                                                                      { "BswM", new VisioShapeSizeAndPosition() { xPos = 45, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "Dem", new VisioShapeSizeAndPosition() { xPos = 54, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "FiM", new VisioShapeSizeAndPosition() { xPos = 63, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "Det", new VisioShapeSizeAndPosition() { xPos = 72, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "WdgM", new VisioShapeSizeAndPosition() { xPos = 81, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "StbM", new VisioShapeSizeAndPosition() { xPos = 90, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "Dbg", new VisioShapeSizeAndPosition() { xPos = 99, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "Dlt", new VisioShapeSizeAndPosition() { xPos = 108, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "NvM", new VisioShapeSizeAndPosition() { xPos = 117, yPos = 208, width = 16, height = 78, angle = 0 } },
                                                                                                                      { "KeyM", new VisioShapeSizeAndPosition() { xPos = 153, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "Csm", new VisioShapeSizeAndPosition() { xPos = 162, yPos = 130, width = 78, height = 7, angle = 90 } },
                                                                                                                      { "SecOC", new VisioShapeSizeAndPosition() { xPos = 171, yPos = 130, width = 58, height = 7, angle = 90 } },
                                                                                                                      { "E2EXf", new VisioShapeSizeAndPosition() { xPos = 171, yPos = 190, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "CanTSyn", new VisioShapeSizeAndPosition() { xPos = 171, yPos = 130, width = 58, height = 7, angle = 90 } },
                                                                                                                      { "IpduM", new VisioShapeSizeAndPosition() { xPos = 180, yPos = 130, width = 58, height = 7, angle = 90 } },
                                                                                                                      { "PduR", new VisioShapeSizeAndPosition() { xPos = 189, yPos = 188, width = 55, height = 8, angle = 0 } },
                                                                                                                      { "CanTp", new VisioShapeSizeAndPosition() { xPos = 189, yPos = 178, width = 55, height = 8, angle = 0 } },
                                                                                                                      { "Dcm", new VisioShapeSizeAndPosition() { xPos = 189, yPos = 208, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "ComXf", new VisioShapeSizeAndPosition() { xPos = 207, yPos = 208, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "Com", new VisioShapeSizeAndPosition() { xPos = 207, yPos = 198, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "ComM", new VisioShapeSizeAndPosition() { xPos = 225, yPos = 208, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "Nm", new VisioShapeSizeAndPosition() { xPos = 225, yPos = 198, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "CanSM", new VisioShapeSizeAndPosition() { xPos = 245, yPos = 130, width = 44, height = 7, angle = 90 } },
                                                                                                                      { "CanNm", new VisioShapeSizeAndPosition() { xPos = 245, yPos = 175, width = 34, height = 7, angle = 90 } },
                                                                                                                      { "CanXcp", new VisioShapeSizeAndPosition() { xPos = 255, yPos = 130, width = 44, height = 7, angle = 90 } },
                                                                                                                      { "DoIp", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 208, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "Sd", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 198, width = 16, height = 8, angle = 0 } },
                                                                                                                      { "SomeIpXf", new VisioShapeSizeAndPosition() { xPos = 261, yPos = 208, width = 24, height = 8, angle = 0 } },
                                                                                                                      { "LdCom", new VisioShapeSizeAndPosition() { xPos = 261, yPos = 198, width = 24, height = 8, angle = 0 } },
                                                                                                                      { "SomeIpTp", new VisioShapeSizeAndPosition() { xPos = 287, yPos = 190, width = 18, height = 7, angle = 90 } },
                                                                                                                      { "SoAd", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 178, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "TcpIp", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 168, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "EthSM", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 158, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "UpdNm", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 148, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "EthTSyn", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 138, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "EthXcp", new VisioShapeSizeAndPosition() { xPos = 287, yPos = 130, width = 48, height = 7, angle = 90 } },
                                                                                                                      { "EthSwt", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 87, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "WdgIf", new VisioShapeSizeAndPosition() { xPos = 81, yPos = 79, width = 44, height = 7, angle = 90 } },
                                                                                                                      { "MemIf", new VisioShapeSizeAndPosition() { xPos = 117, yPos = 123, width = 16, height = 7, angle = 0 } },
                                                                                                                      { "IoHwAb", new VisioShapeSizeAndPosition() { xPos = 296, yPos = 123, width = 48, height = 44, angle = 0 } },
                                                                                                                      { "CanIf", new VisioShapeSizeAndPosition() { xPos = 171, yPos = 117, width = 92, height = 7, angle = 0 } },
                                                                                                                      { "CryIf", new VisioShapeSizeAndPosition() { xPos = 162, yPos = 79, width = 44, height = 7, angle = 90 } },
                                                                                                                      { "EthIf", new VisioShapeSizeAndPosition() { xPos = 243, yPos = 123, width = 42, height = 8, angle = 0 } },
                                                                                                                      { "Rte", new VisioShapeSizeAndPosition() { xPos = 27, yPos = 223, width = 140, height = 8, angle = 0 } },

                                                                                                                      { "CddLed", new VisioShapeSizeAndPosition() { xPos = 350, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CdduLed", new VisioShapeSizeAndPosition() { xPos = 360, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddGfxM", new VisioShapeSizeAndPosition() { xPos = 370, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddEft", new VisioShapeSizeAndPosition() { xPos = 380, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddFlsCheck", new VisioShapeSizeAndPosition() { xPos = 390, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddSwi", new VisioShapeSizeAndPosition() { xPos = 400, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddExtFLash", new VisioShapeSizeAndPosition() { xPos = 410, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                      { "CddPsaModeManager", new VisioShapeSizeAndPosition() { xPos = 420, yPos = 54, width = 154, height = 7, angle = 90 } },

                                                                                                                      { "SigPrep", new VisioShapeSizeAndPosition() { xPos = 26, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "AFS", new VisioShapeSizeAndPosition() { xPos = 54, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "DBL", new VisioShapeSizeAndPosition() { xPos = 84, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "HdrAdapter", new VisioShapeSizeAndPosition() { xPos = 114, yPos = 240, width = 35, height = 8, angle = 0 } },
                                                                                                                      { "AdbMxb_Adapter", new VisioShapeSizeAndPosition() { xPos = 156, yPos = 240, width = 48, height = 8, angle = 0 } },
                                                                                                                      { "Hdr2", new VisioShapeSizeAndPosition() { xPos = 255, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "RSens", new VisioShapeSizeAndPosition() { xPos = 282, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "SysVolt", new VisioShapeSizeAndPosition() { xPos = 314, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "uLedM", new VisioShapeSizeAndPosition() { xPos = 342, yPos = 240, width = 22, height = 8, angle = 0 } },
                                                                                                                      { "LrManager", new VisioShapeSizeAndPosition() { xPos = 368, yPos = 240, width = 36, height = 8, angle = 0 } },
                                                                                                                      { "DiagFaultManager", new VisioShapeSizeAndPosition() { xPos = 50, yPos = 258, width = 50, height = 8, angle = 0 } },
                                                                                                                      { "DiagServiceManager", new VisioShapeSizeAndPosition() { xPos = 112, yPos = 258, width = 51, height = 8, angle = 0 } },
                                                                                                                      { "CPM", new VisioShapeSizeAndPosition() { xPos = 282, yPos = 258, width = 40, height = 8, angle = 0 } },
                                                                                                                      { "CtrlHss", new VisioShapeSizeAndPosition() { xPos = 328, yPos = 258, width = 40, height = 8, angle = 0 } }
                                                                                                                  };
        #endregion

        #region previously used in VisioGenerator
        /// <summary>
        /// Placements keyed by layer values rather than by element names, covering four layers. The
        /// complex-drivers entry has the same numbers as the CddSwi entry in the table above.
        /// </summary>
        public static readonly Dictionary<string, VisioShapeSizeAndPosition> VisioCategoryShapesSizeAndPositions = new Dictionary<string, VisioShapeSizeAndPosition>()
                                                                                                                    {
                                                                                                                        { TaggedValueValueSoftwareLayerApplication, new VisioShapeSizeAndPosition() { xPos = 26, yPos = 260, width = 22, height = 8, angle = 0 } },
                                                                                                                        { TaggedValueValueSoftwareLayerLibrary, new VisioShapeSizeAndPosition() { xPos = 6, yPos = 270, width = 14, height = 18, angle = 0 } },
                                                                                                                        { TaggedValueValueBswLayerComplexDrivers, new VisioShapeSizeAndPosition() { xPos = 400, yPos = 54, width = 154, height = 7, angle = 90 } },
                                                                                                                        { TaggedValueValueBswLayerEcuAbstraction, new VisioShapeSizeAndPosition() { xPos = 51, yPos = 123, width = 22, height = 7, angle = 0 } }
                                                                                                                    };
        public static readonly VisioShapeSizeAndPosition VisioDefaultShapesSizeAndPosition = new VisioShapeSizeAndPosition() { xPos = 0, yPos = 8, width = 22, height = 7, angle = 0 };
        #endregion

        #region previously used in AddSoftwareElementNodesToVisio
        /// <summary>
        /// Background and text colour for each supplier value: 14 entries, one per Supplier
        /// constant. Colours are RGB(r,g,b) texts; RgbColorWhite and RgbColorBlack are reused where
        /// they fit, and some suppliers share identical colour pairs.
        /// </summary>
        public static readonly Dictionary<string, ShapeColors> MapSupplierColors = new Dictionary<string, ShapeColors>()
                                                                                   {
                                                                                       { SupplierAL, new ShapeColors { BackgroundColor = "RGB(250,186,4)", TextColor = RgbColorBlack } },
                                                                                       { SupplierAL_Platform, new ShapeColors { BackgroundColor = "RGB(250,186,4)", TextColor = RgbColorBlack } },
                                                                                       { SupplierAL_Specific, new ShapeColors { BackgroundColor = "RGB(0,177,177)", TextColor = RgbColorBlack } },
                                                                                       { SupplierAudi, new ShapeColors { BackgroundColor = "RGB(245,4,55)", TextColor = RgbColorBlack } },
                                                                                       { SupplierBmw, new ShapeColors { BackgroundColor = "RGB(0,102,177)", TextColor = RgbColorWhite } },
                                                                                       { SupplierBsw, new ShapeColors { BackgroundColor = "RGB(218,223,225)", TextColor = RgbColorBlack } },
                                                                                       { SupplierKpit, new ShapeColors { BackgroundColor = "RGB(176,255,68)", TextColor = RgbColorBlack } },
                                                                                       { SupplierMicrocontroller, new ShapeColors { BackgroundColor = "RGB(146,208,80)", TextColor = RgbColorBlack } },
                                                                                       { SupplierOther, new ShapeColors { BackgroundColor = RgbColorWhite, TextColor = RgbColorBlack } },
                                                                                       { SupplierOem, new ShapeColors { BackgroundColor = "RGB(0,102,177)", TextColor = RgbColorWhite } },
                                                                                       { SupplierOwn, new ShapeColors { BackgroundColor = "RGB(255,242,204)", TextColor = RgbColorBlack } },
                                                                                       { SupplierRenesas, new ShapeColors { BackgroundColor = "RGB(42,40,157)", TextColor = RgbColorBlack } },
                                                                                       { SupplierVector, new ShapeColors { BackgroundColor = "RGB(242,0,67)", TextColor = RgbColorBlack } },
                                                                                       { SupplierNa, new ShapeColors { BackgroundColor = RgbColorWhite, TextColor = RgbColorBlack } }
                                                                                   };
        #endregion

        #region previously used in ALClientServerInterfaceFromArxml
        /// <summary>
        /// Plain labels with no placeholders for the element kinds an ARXML import updates. Some
        /// equal other texts in this class; for example, UpdateComponentType is the same text as
        /// TaggedValueNameComponentType.
        /// </summary>
        public const string UpdateApplicationArrayDataType = "Application Array Data Type";
        public const string UpdateApplicationStructureDataType = "Application Structure Data Type";
        public const string UpdateApplicationValueDataType = "Application Primitive Data Type";
        #endregion

        #region previously used in ALClientServerInterfaceFromArxml
        public const string UpdateClientServerInterface = "Client Server Interface";
        #endregion

        #region previously used in ALArxmlCompuMethodFromArxml
        public const string UpdateCompuMethod = "Compu Method";
        #endregion

        #region previously used in ALDataConstrFromArxml
        public const string UpdateDataConstr = "Data Constr";
        #endregion

        #region previously used in ALArxmlImplementationDatatypeFromArxml
        public const string UpdateImplementationDataType = "Implementation DataT ype";
        #endregion

        #region previously used in ALModeDeclarationGroupFromArxml
        public const string UpdateModeDeclarationGroup = "Mode Declaration Group";
        #endregion

        #region previously used in ALModeSwitchInterfaceFromArxml
        public const string UpdateModeSwitchInterface = "Mode Switch Interface";
        #endregion

        #region previously used in ALSenderReceiverInterfaceFromArxml
        public const string UpdateSenderReceiverInterface = "Sender Receiver Interface";
        #endregion

        #region previously used in ALArxmlSwBaseTypeFromArxml
        public const string UpdateBaseType = "Base Type";
        #endregion

        #region previously used in ALSwComponentTypeFromArxml
        public const string UpdateComponentType = "Component Type";
        #endregion

        #region previously used in ALArxmlTriggerInterfaceFromArxml
        public const string UpdateTriggerInterface = "Trigger Interface";
        #endregion

        #region previously used in ALUnitFromArxml
        public const string UpdateUnit = "Unit";
        #endregion

        #region previously used in ALArxmlDataTypeMappingSetFromArxml
        public const string UpdateDataMappingSet = "Data Mapping Set";
        #endregion

        #region previously used in VisioGenerator
        /// <summary>
        /// Maps a component type value to its name prefix. Looking up a type with no entry, such as
        /// TaggedValueValueComponentTypeNa, throws KeyNotFoundException with the indexer.
        /// </summary>
        public static readonly Dictionary<string, string> MapSwElementComponentTypeToPrefix = new Dictionary<string, string>()
                                                                                              {
                                                                                                  { TaggedValueValueComponentTypeApplication, ApplicationComponentApplicationTypePrefix },
                                                                                                  { TaggedValueValueComponentTypeSensorActuator, ApplicationComponentSensorActuatorTypePrefix },
                                                                                                  { TaggedValueValueComponentTypeCalibration, ApplicationComponentCalibrationTypePrefix },
                                                                                                  { TaggedValueValueComponentTypeIoHardwareAbstraction, ApplicationComponentIoHwAbstractionTypePrefix }
                                                                                              };
        #endregion

        #region previously used in VisioGenerator
        /// <summary>
        /// Maps four event stereotypes to runnable prefixes. The keys are the full prefixed
        /// stereotype names, so a bare name without "Alea::" finds nothing. The external-trigger
        /// event is paired with DeInitRunnablePrefix.
        /// </summary>
        public static readonly Dictionary<string, string> MapEventStereotypeToRunnablePrefix = new Dictionary<string, string>()
                                                                                               {
                                                                                                   { StereotypeOfExternalTriggerEvent, DeInitRunnablePrefix },
                                                                                                   { StereotypeOfInitEvent, InitRunnablePrefix },
                                                                                                   { StereotypeOfOperationInvokedEvent, OperationInvocationRunnablePrefix },
                                                                                                   { StereotypeOfTimingEvent, PeriodicRunnablePrefix }
                                                                                               };
        #endregion

        /// <summary>
        /// Seventeen stereotypes, in the order written. This is a static readonly List, so readonly
        /// protects only the reference; the list's contents can still be changed at run time.
        /// </summary>
        public static readonly List<string> stereotypesForExport =
            new List<string>()
            {
                StereotypeOfBaseType,
                StereotypeOfCompuMethod,
                StereotypeOfDataConstraint,
                StereotypeOfImplementationDataType,
                StereotypeOfApplicationArrayDataType,
                StereotypeOfApplicationStructureDataType,
                StereotypeOfApplicationPrimitiveDataType,
                StereotypeOfUnit,
                StereotypeOfDataTypeMappingSet,
                StereotypeOfClientServerPortInterface,
                StereotypeOfModeDeclarationGroup,
                StereotypeOfModeSwitchInterface,
                StereotypeOfSenderReceiverPortInterface,
                StereotypeOfTriggerInterface,
                StereotypeOfSoftwareElement,
                StereotypeOfComposition,
                StereotypeOfSystem
            };

        /// <summary>
        /// Copies stereotypesForExport at initialization and appends
        /// StereotypeOfSoftwareRequirement, giving 18 entries with the requirement last. The List
        /// constructor copies its source, so later changes to stereotypesForExport do not reach
        /// this list. This field must stay declared after stereotypesForExport: static fields
        /// initialize in textual order, and an earlier position would pass null and throw
        /// ArgumentNullException.
        /// </summary>
        public static readonly List<string> stereotypesForCheck =
            new List<string>(stereotypesForExport)
                {
                    StereotypeOfSoftwareRequirement
                };

        #region checker findings as static constants
        /// <summary>
        /// Each checker finding pairs a Severity with a message that starts in lower case or with a
        /// full stop, so it reads as the end of a sentence that names the element. Placeholders
        /// such as {0} stay in the text until a format call fills them; NoFileName's {0} takes the
        /// export file name.
        /// </summary>
        public static readonly CheckerFinding NoFileName = new CheckerFinding { Severity = Severity.Warning, Message = "does not contain filename. It will be exported to {0}. " };
        /// <summary>
        /// ContainsCharacterError and ContainsCharacterWarning share their text and differ only in
        /// Severity; {0} is the character found.
        /// </summary>
        public static readonly CheckerFinding ContainsCharacterError = new CheckerFinding { Severity = Severity.Error, Message = "does contain a \"{0}\". " };
        public static readonly CheckerFinding NoAttributesAllowed = new CheckerFinding { Severity = Severity.Error, Message = "must not contain any attribute." };
        /// <summary>
        /// One placeholder, for the attribute name, which appears in quotes.
        /// </summary>
        public static readonly CheckerFinding InitialValueMustNotBeEmpty = new CheckerFinding { Severity = Severity.Error, Message = "'s attribute \"{0}\" has an emtpy initial value. This is not allowed. " };
        public static readonly CheckerFinding MustUseOneUnit = new CheckerFinding { Severity = Severity.Error, Message = "must use exactly one Unit." };
        public static readonly CheckerFinding MustNotUseUnit = new CheckerFinding { Severity = Severity.Error, Message = "must not use Unit(s)." };
        public static readonly CheckerFinding ExactlyOneAttributesAllowed = new CheckerFinding { Severity = Severity.Error, Message = "does not contain exactly one  Attribute. " };
        public static readonly CheckerFinding ContainsCharacterWarning = new CheckerFinding { Severity = Severity.Warning, Message = "does contain a \"{0}\". " };
        public static readonly CheckerFinding ImplementationDataTypeCategoryMissing = new CheckerFinding { Severity = Severity.Error, Message = "is missing a category (tagged value). " };
        public static readonly CheckerFinding ImplementationDataTypeElementMissing = new CheckerFinding { Severity = Severity.Error, Message = "is missing an Impl. Data Type Element. " };
        /// <summary>
        /// These four prefix warnings write the prefixes as literal text instead of using
        /// StructureInternalPrefix and its siblings, so their wording stays fixed if those
        /// constants change.
        /// </summary>
        public static readonly CheckerFinding ImplementationDataTypeStructurePrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "is of category structure and must start with prefix \"tis\" or \"tes\". Also supplier or parents supplier is AL..." };
        public static readonly CheckerFinding ImplementationDataTypeArrayPrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "is of category array and must start with prefix \"tia\" or \"tea\". Also supplier or parents supplier is AL..." };
        public static readonly CheckerFinding ImplementationDataTypeSupplierMissing = new CheckerFinding { Severity = Severity.Warning, Message = "or its parents does not have the supplier tagged value set. Please set the supplier. " };
        public static readonly CheckerFinding ImplementationDataTypeEnumerationPrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "is a enumeration (because it's base type is uint and it is using a compu method) and must start with prefix \"tie\" or \"tee\". Also supplier or parents supplier is AL..." };
        public static readonly CheckerFinding ImplementationDataTypeSignedIntegerPrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "is a of original type integer and must start with prefix \"tin\" or \"ten\". Also supplier or parents supplier is AL..." };
        public static readonly CheckerFinding ImplementationDataTypeUnsignedIntegerPrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "is a of original type unsigned integer and must start with prefix \"tiuc\" or \"teuc\". Also supplier or parents supplier is AL..." };
        public static readonly CheckerFinding ImplementationDataTypeBaseTypeMissing = new CheckerFinding { Severity = Severity.Error, Message = "is missing a usage connector to a Base Data Type. " };
        public static readonly CheckerFinding ImplementationDataTypeElementHasAnInvalidSize = new CheckerFinding { Severity = Severity.Error, Message = "has an invalid size. It's parent (Impl. Data Type) is set to category Array. " };
        public static readonly CheckerFinding ImplementationDataTypeElementCategoryMissing = new CheckerFinding { Severity = Severity.Error, Message = "is missing a category (tagged value). " };
        public static readonly CheckerFinding ImplementationDataTypeCategoryTypeReferenceMissingUsage = new CheckerFinding { Severity = Severity.Error, Message = "is missing a usage connector towards an Impl. Data Type. " };
        /// <summary>
        /// Mapping findings come in pairs, one for mapping to more than one type and one for
        /// mapping to none, for application and for implementation data types.
        /// </summary>
        public static readonly CheckerFinding MapsToMoreThanOneApplicationDataType = new CheckerFinding { Severity = Severity.Error, Message = "maps to more than one Application Data Type. This is not allowed. " };
        public static readonly CheckerFinding NotMapAnyApplicationDataType = new CheckerFinding { Severity = Severity.Error, Message = "does not map any Application Data Type. This is not allowed. " };
        public static readonly CheckerFinding MapsToMoreThanOneImplementationDataType = new CheckerFinding { Severity = Severity.Error, Message = "maps to more than one Implementation Data Type. This is not allowed. " };
        public static readonly CheckerFinding NotMapAnyImplementationDataType = new CheckerFinding { Severity = Severity.Error, Message = "does not map any Implementation Data Type. This is not allowed. " };
        public static readonly CheckerFinding PrefixMissing = new CheckerFinding { Severity = Severity.Warning, Message = "does not have the recommended prefix (\"{0}\"). " };
        public static readonly CheckerFinding AttributeMissing = new CheckerFinding { Severity = Severity.Warning, Message = "does not have at at least one attribute. " };
        public static readonly CheckerFinding AttributeDataTypeMissing = new CheckerFinding { Severity = Severity.Warning, Message = "does have an attribute (\"{0}\") without a data type. " };
        /// <summary>
        /// Operation-invoked events have two separate link findings, one for the runnable and one
        /// for the server port; both are errors.
        /// </summary>
        public static readonly CheckerFinding OperationInvokedEventMissingLinkToRunnable = new CheckerFinding { Severity = Severity.Error, Message = "does not have an AUTOSAR Connector to a Runnable. " };
        public static readonly CheckerFinding OperationInvokedEventMissingLinkToServerPort = new CheckerFinding { Severity = Severity.Error, Message = "does not have an AUTOSAR Connector to a Server Port. " };
        /// <summary>
        /// {0} names the kind of element the usage connector is expected to reach.
        /// </summary>
        public static readonly CheckerFinding TheIsMissingAUsageConnectorTo = new CheckerFinding { Severity = Severity.Error, Message = "is missing a usage connector to a {0}. " };
        public static readonly CheckerFinding TheIsMissingAUsageAnAutosarConnectorFromAnEvent = new CheckerFinding { Severity = Severity.Error, Message = "is missing an AUTOSAR connector from some kind of Event (e.g: Timing Event). " };
        public static readonly CheckerFinding TheHasMoreThanOneAutosarConnectorFromEvents = new CheckerFinding { Severity = Severity.Error, Message = "has more than one AUTOSAR connector from Events. " };
        /// <summary>
        /// Takes the correct prefix as {0}, unlike the literal prefix messages above.
        /// </summary>
        public static readonly CheckerFinding TheHasTheWrongOrNoPrefix = new CheckerFinding { Severity = Severity.Warning, Message = "has the wrong or no prefix. The correct prefix is {0}. " };
        /// <summary>
        /// Three findings with the same message and different severities, so the severity depends
        /// only on which member is used; {0} is the tag name.
        /// </summary>
        public static readonly CheckerFinding TheIsMissingATaggedValueInformation = new CheckerFinding { Severity = Severity.Information, Message = "is missing a value for tagged value {0}. " };
        public static readonly CheckerFinding TheIsMissingATaggedValueWarning = new CheckerFinding { Severity = Severity.Warning, Message = "is missing a value for tagged value {0}. " };
        public static readonly CheckerFinding TheIsMissingATaggedValueError = new CheckerFinding { Severity = Severity.Error, Message = "is missing a value for tagged value {0}. " };
        /// <summary>
        /// Init and timing events carry the same text and severity as
        /// OperationInvokedEventMissingLinkToRunnable, so their output is identical and only the
        /// field used shows which event kind was checked.
        /// </summary>
        public static readonly CheckerFinding InitEventMissingLinkToRunnable = new CheckerFinding { Severity = Severity.Error, Message = "does not have an AUTOSAR Connector to a Runnable. " };
        public static readonly CheckerFinding TimingEventMissingLinkToRunnable = new CheckerFinding { Severity = Severity.Error, Message = "does not have an AUTOSAR Connector to a Runnable. " };
        /// <summary>
        /// {0} is the tagged value name, such as TaggedValueNamePeriod.
        /// </summary>
        public static readonly CheckerFinding TimingEventMissingPeriod = new CheckerFinding { Severity = Severity.Error, Message = "does not have an the tagged value {0} set to a valid value. " };
        public static readonly CheckerFinding ServerPortMissingRealisationToCSInterface = new CheckerFinding { Severity = Severity.Error, Message = "does not have an Realisation to a C/S Interface. " };
        /// <summary>
        /// Four placeholders, {0} to {3}. The message starts with a full stop, so it closes the
        /// sentence before it. Passing fewer than four arguments to string.Format throws
        /// FormatException.
        /// </summary>
        public static readonly CheckerFinding ConnectorNameNotMatchingOperation = new CheckerFinding { Severity = Severity.Error, Message = ". The name \"{0}\" of the AUTOSAR Connector beween the Operation Invoked Event \"{1}\" and the Server Port \"{2}\" does not match one of the Operations in the C/S Port Interface \"{3}\". " };
        /// <summary>
        /// Seven placeholders, {0} to {6}: the connector name, then the kind and name of each end,
        /// then the kind and name of the interface searched. Both usage variants need all seven
        /// arguments.
        /// </summary>
        public static readonly CheckerFinding UsageConnectorNameNotMatchingOperation = new CheckerFinding { Severity = Severity.Error, Message = ". The name \"{0}\" of the usage connector beween the {1} \"{2}\" and the {3} \"{4}\" does not match one of the Operations in the {5} \"{6}\". " };
        public static readonly CheckerFinding UsageConnectorNameNotMatchingDataElement = new CheckerFinding { Severity = Severity.Error, Message = ". The name \"{0}\" of the usage connector beween the {1} \"{2}\" and the {3} \"{4}\" does not match one of the Data Elements in the {5} \"{6}\". " };
        public static readonly CheckerFinding RequirementNotRealized = new CheckerFinding { Severity = Severity.Error, Message = "is not realized. " };
        #endregion

        /// <summary>
        /// Four supplier values, all present in MapSupplierColors. List.Contains uses default
        /// string equality, so the check is case-sensitive.
        /// </summary>
        public static readonly List<string> OwnSuppliers = new List<string>() { SupplierAL, SupplierAL_Platform, SupplierAL_Specific, SupplierOwn };
    }
}
