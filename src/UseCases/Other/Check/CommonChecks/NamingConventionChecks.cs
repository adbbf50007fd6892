/*
 * Checks element, interface and port names against naming rules and records each violation through
 * FindingManager. CheckNamingConventions applies the general rules: spaces are forbidden and
 * underscores draw a warning. The other methods each require one fixed name prefix for a kind of
 * interface or port. The IgnoreNamingConventions setting switches off the prefix checks and the
 * underscore check, but not the space check.
 */
using System;
using Alea.Common.EaTools;
using Alea.Common.Other;
using EA;
using Alea.Properties; 



namespace Alea.UseCases.Other.Check.CommonChecks;

internal abstract class NamingConventionChecks
{

    #region Methods: public

    public static void CheckNamingConventions(EA.Element eaElement, EA.Repository eaRepository)
    {
        string supplier = EaElementTools.GetTaggedValueValue(eaElement, "Supplier");

        // Only elements whose Supplier tagged value names a supplier outside OwnSuppliers are
        // skipped. An empty or missing supplier falls through and is checked.
        if (!string.IsNullOrEmpty(supplier) && !Alea.Common.Other.Constants.OwnSuppliers.Contains(supplier))
        {
            return;
        }

        // The space check ignores IgnoreNamingConventions and ends the method. A name such as
        // "my_type x" therefore yields only the space error and no underscore warning.
        if (eaElement.Name.Contains(" "))
        {
            FindingManager.AddFinding(Constants.ContainsCharacterError, eaElement, " ");
            return;
        }

        // Elements in a predefined package are exempt from the underscore warning below, though
        // they can still have received the space error above.
        if (EaElementTools.IsPlacedInPredefinedPackage(eaElement, eaRepository))
        {
            return;
        }

        // The underscore warning needs all three conditions: the setting is off, the name contains
        // "_", and IsSelfSupplier confirms the element belongs to an own supplier.
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions && eaElement.Name.Contains("_") &&
            EaElementTools.IsSelfSupplier(eaElement, eaRepository))
        {
            FindingManager.AddFinding(Constants.ContainsCharacterWarning, eaElement, "_");
        }
    }
    #endregion

    #region Methods: internal

    /// <summary>
    /// Unlike the port prefix checks, this one also exempts interfaces placed in a predefined
    /// package. "ptasrSpeed" passes, while "Speed" outside such a package gets PrefixMissing with
    /// "ptasr".
    /// </summary>
    internal static void CheckSenderReceiverPortInterfacePrefix(EA.Element eaSenderReceiverPortInterface,
        EA.Repository eaRepository)
    {
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions &&
            !eaSenderReceiverPortInterface.Name.StartsWith("ptasr"))
        {
            if (!EaElementTools.IsPlacedInPredefinedPackage(eaSenderReceiverPortInterface, eaRepository))
            {
                FindingManager.AddFinding(Constants.PrefixMissing, eaSenderReceiverPortInterface, "ptasr");
            }
        }
    }

    /// <summary>
    /// StartsWith is case-sensitive here, so a name like "PPAREspeed" still lacks the "ppare"
    /// prefix.
    /// </summary>
    internal static void CheckReceiverPort(EA.Element eaReceiverPort)
    {
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions && !eaReceiverPort.Name.StartsWith("ppare"))
        {
            FindingManager.AddFinding(Constants.PrefixMissing, eaReceiverPort, "ppare");
        }
    }

    internal static void CheckSenderPort(EA.Element eaSenderPort)
    {
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions && !eaSenderPort.Name.StartsWith("ppase"))
        {
            FindingManager.AddFinding(Constants.PrefixMissing, eaSenderPort, "ppase");
        }
    }

    internal static void CheckClientPort(EA.Element eaClientPort)
    {
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions && !eaClientPort.Name.StartsWith("ppacl"))
        {
            FindingManager.AddFinding(Constants.PrefixMissing, eaClientPort, "ppacl");
        }
    }

    internal static void CheckServerPort(EA.Element eaServerPort)
    {
        if (!Alea.Properties.Settings.Default.IgnoreNamingConventions && !eaServerPort.Name.StartsWith("ppasv"))
        {
            FindingManager.AddFinding(Constants.PrefixMissing, eaServerPort, "ppasv");
        }
    }
    #endregion

}
