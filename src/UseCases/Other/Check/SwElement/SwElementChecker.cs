/*
 * Checks a software element and its direct children. The filename and four informational tagged
 * values are always checked, while general naming rules apply only when the element's supplier is
 * one of OwnSuppliers. Each child is dispatched by stereotype to EventsChecker, to a port prefix
 * check in NamingConventionChecks, or to RunnablesChecker, which receives the same name-check
 * decision. Port prefix checks are not tied to that decision.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using Alea.UseCases.Other.Check.CommonChecks;
using EA;

namespace Alea.UseCases.Other.Check.SwElement;

public abstract class SwElementChecker
{

    #region Methods: internal

    internal static void Check(EA.Element eaElement, EA.Repository eaRepository)
    {
        FilenameChecks.CheckFileName(eaElement);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Component Type", Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "BSW Layer", Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "BSW Functional Group", Severity.Information);
        TaggedValueChecks.CheckIfTaggedValueIsSet(eaElement, "Software Layer", Severity.Information);

        // DoNameCheck is called once because it can record a missing-supplier finding, which
        // per-child calls would duplicate.
        bool doNameCheck = DoNameCheck(eaElement, eaRepository);

        if (doNameCheck)
        {
            NamingConventionChecks.CheckNamingConventions(eaElement, eaRepository);
            CheckPrefix(eaElement, eaRepository);
        }


        foreach (EA.Element eaSoftwareElementChild in eaElement.Elements)
        {
            if (doNameCheck)
            {
                // Children follow the parent's decision. CheckNamingConventions then also consults
                // each child's own Supplier tagged value.
                NamingConventionChecks.CheckNamingConventions(eaSoftwareElementChild, eaRepository);
            }

            // Events
            if (eaSoftwareElementChild.FQStereotype == "Alea::External Trigger Event")
            {
                EventsChecker.CheckExternalTriggerEvent(eaSoftwareElementChild, eaRepository);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Init Event")
            {
                EventsChecker.CheckInitEvent(eaSoftwareElementChild, eaRepository);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Operation Invoked Event")
            {
                EventsChecker.CheckOperationInvokedEvent(eaSoftwareElementChild, eaRepository);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Timing Event")
            {
                EventsChecker.CheckTimingEvent(eaSoftwareElementChild, eaRepository);
            }


            // Ports
            if (eaSoftwareElementChild.FQStereotype == "Alea::Server Port")
            {
                NamingConventionChecks.CheckServerPort(eaSoftwareElementChild);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Client Port")
            {
                NamingConventionChecks.CheckClientPort(eaSoftwareElementChild);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Sender Port")
            {
                NamingConventionChecks.CheckSenderPort(eaSoftwareElementChild);
            }

            if (eaSoftwareElementChild.FQStereotype == "Alea::Receiver Port")
            {
                NamingConventionChecks.CheckReceiverPort(eaSoftwareElementChild);
            }

            // Runnables
            if (eaSoftwareElementChild.FQStereotype == "Alea::Runnable")
            {
                RunnablesChecker.CheckRunnable(eaSoftwareElementChild, eaRepository, doNameCheck);
            }
        }

    }
    #endregion

    #region Methods: private

    /// <summary>
    /// The supplier comes from EaElementTools.GetSupplier, not straight from a tagged value. An
    /// empty result records a finding and disables all name checks; an unknown supplier disables
    /// them silently.
    /// </summary>
    private static bool DoNameCheck(EA.Element eaElement, EA.Repository eaRepository)
    {
        string supplier = EaElementTools.GetSupplier(eaElement, eaRepository);

        if (string.IsNullOrEmpty(supplier))
        {
            FindingManager.AddFinding(Constants.ImplementationDataTypeSupplierMissing, eaElement);
            return false;
        }

        if (!IsSelfSupplier(supplier))
        {
            return false;
        }

        return true;
    }

    private static void CheckPrefix(EA.Element eaElement, EA.Repository eaRepository)
    {
        string componentType = EaElementTools.GetTaggedValueValue(eaElement, "Component Type");

        // Component types that have no entry in MapSwElementComponentTypeToPrefix get no prefix
        // check at all.
        if (Constants.MapSwElementComponentTypeToPrefix.ContainsKey(componentType))
        {
            var expectedPrefix = Constants.MapSwElementComponentTypeToPrefix[componentType];
            if (!eaElement.Name.StartsWith(expectedPrefix))
            {
                FindingManager.AddFinding(Constants.PrefixMissing, eaElement, expectedPrefix);
            }
        }
    }

    private static bool IsSelfSupplier(string supplier)
    {
        return Constants.OwnSuppliers.Contains(supplier);
    }
    #endregion

}
