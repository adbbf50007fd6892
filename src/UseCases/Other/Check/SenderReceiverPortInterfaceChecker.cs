/*
 * Validates a sender/receiver port interface element. It runs the shared naming and filename
 * checks, then a prefix rule that depends on the "Is Service" tagged value. It then requires at
 * least one attribute and a resolvable data type on every attribute.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;

namespace Alea.UseCases.Other.Check
{
    internal abstract class SenderReceiverPortInterfaceChecker
    {
        internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
        {
            NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
            FilenameChecks.CheckFileName(eaElement);

            // Only the exact string "true" marks a service. "True", an empty value or a missing
            // tag all take the non-service prefix path.
            var isService = EaElementTools.GetTaggedValueValue(eaElement, "Is Service");
            if (isService == "true")
            {
                // If it's a service the prefix has to be 'ptssr', unless the element is a service already available in EA.
                if (!eaElement.Name.StartsWith("ptssr") && !EaElementTools.IsPlacedInPredefinedPackage(eaElement, eaRepository))
                    FindingManager.AddFinding(Constants.PrefixMissing, eaElement, "ptssr");
            }
            else
            {
                NamingConventionChecks.CheckSenderReceiverPortInterfacePrefix(eaElement, eaRepository);
            }

            // These run whatever the prefix outcome, so one element can collect several findings.
            HasAtLeastOneAttribute(eaElement);
            AllAttributesHaveDataType(eaElement, eaRepository);
        }

        private static void HasAtLeastOneAttribute(EA.Element eaSenderReceiverPortInterface)
        {
            if (eaSenderReceiverPortInterface.Attributes.Count <= 0)
                FindingManager.AddFinding(Constants.AttributeMissing, eaSenderReceiverPortInterface);
        }

        /// <summary>
        /// Reports an attribute when its ClassifierID is 0, meaning no type is set, or when the
        /// repository cannot resolve that id. Both cases use the same message with the attribute
        /// name as argument.
        /// </summary>
        private static void AllAttributesHaveDataType(EA.Element eaSenderReceiverPortInterface, EA.Repository eaRepository)
        {
            foreach (EA.Attribute eaAttribute in eaSenderReceiverPortInterface.Attributes)
            {
                var attributeName = eaAttribute.Name;
                var dataTypeId = eaAttribute.ClassifierID;

                if (dataTypeId == 0)
                {
                    FindingManager.AddFinding(Constants.AttributeDataTypeMissing, eaSenderReceiverPortInterface, attributeName);
                }
                else
                {
                    var eaDataType = eaRepository.GetElementByID(eaAttribute.ClassifierID);
                    if (eaDataType == null)
                    {
                        FindingManager.AddFinding(Constants.AttributeDataTypeMissing, eaSenderReceiverPortInterface, attributeName);
                    }
                }
            }
        }
    }
}
