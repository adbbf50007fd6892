/*
 * Builds an ARXML sender-receiver interface from an EA element, copying Is Service and turning
 * each attribute into one variable data prototype in attribute order. Each prototype takes the
 * attribute's name, UUID and notes, optional calibration and queuing settings from its tagged
 * values, and a type reference to its classifier element when one is set.
 */
using System;
using System.Collections.Generic;
using Alea.Common;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;

namespace Alea.UseCases.Export.ExportToArxml
{
    public abstract class ExportSenderReceiverInterface
    {
        public static ArXml.SenderReceiverInterface Create(Element eaElement, Repository eaRepository)
        {
            var senderReceiverInterface = new ArXml.SenderReceiverInterface();

            var isService = eaElement.GetTaggedValueValue("Is Service");
            if (!string.IsNullOrEmpty(isService))
                senderReceiverInterface.IsService = isService;

            AddDataElements(senderReceiverInterface, eaElement, eaRepository);

            return senderReceiverInterface;
        }

        private static void AddDataElements(ArXml.SenderReceiverInterface senderReceiverInterface, Element eaElement, Repository eaRepository)
        {
            // With no attributes DataElements is left unset rather than set to an empty list.
            if (eaElement.Attributes.Count > 0)
            {
                senderReceiverInterface.DataElements = new List<ArXml.VariableDataPrototype>();
                foreach (EA.Attribute eaAttr in eaElement.Attributes)
                {
                    var prototype = new ArXml.VariableDataPrototype();
                    senderReceiverInterface.DataElements.Add(prototype);
                    prototype.ShortName = eaAttr.Name;
                    prototype.UUID = eaAttr.GetUuid();
                    if (!string.IsNullOrEmpty(eaAttr.Notes))
                    {
                        prototype.Desc = new ArXml.Desc();
                        prototype.Desc.L2.Text = eaAttr.Notes;
                    }
                    var calibAccessEa = eaAttr.GetTaggedValueValue("Calibration Access");
                    var queuedComEa = eaAttr.GetTaggedValueValue("Use Queued Communication");
                    // Either setting alone is enough to create one props variant; with neither,
                    // the prototype gets no SwDataDefProps.
                    if (!string.IsNullOrEmpty(calibAccessEa) || !string.IsNullOrEmpty(queuedComEa))
                    {
                        prototype.SwDataDefProps = new ArXml.SwDataDefProps();
                        var swDataDefPropsConditional = new ArXml.SwDataDefPropsConditional();
                        prototype.SwDataDefProps.SwDataDefPropsVariants.Add(swDataDefPropsConditional);
                        // When only queued communication is given, calibration access falls back
                        // to NOT-ACCESSIBLE, so a created variant always carries a calibration
                        // access.
                        if (!string.IsNullOrEmpty(calibAccessEa))
                            swDataDefPropsConditional.SwCalibrationAccess = Constants.MapCalibrationAccessFromEaToArxml[calibAccessEa];
                        else
                            swDataDefPropsConditional.SwCalibrationAccess = "NOT-ACCESSIBLE";
                        // Only the exact string true turns on the QUEUED policy; values such as
                        // True or false leave SwImplPolicy unset.
                        if (!string.IsNullOrEmpty(queuedComEa) && queuedComEa == "true")
                            swDataDefPropsConditional.SwImplPolicy = "QUEUED";
                    }
                    // The reference text joins the classifier's element path and its name with a
                    // slash, so a path /Types and a name Speed give /Types/Speed.
                    if (eaAttr.ClassifierID > 0)
                    {
                        Element dataTypeEa = eaRepository.GetElementByID(eaAttr.ClassifierID);
                        string dataTypePath = dataTypeEa.GetElementPath(eaRepository);
                        prototype.TypeTref = new ArXml.Reference
                        {
                            Dest = "IMPLEMENTATION-DATA-TYPE",
                            Text = dataTypePath + "/" + dataTypeEa.Name
                        };
                    }
                }
            }
        }
    }
}
