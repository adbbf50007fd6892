/*
 * Copies the first rule of an ARXML data constraint onto EA tagged values. These record whether
 * the rule is internal or physical, plus the lower and upper limit values with their interval
 * types. Further rules, a unit reference and scale constraints are not stored; they are only
 * reported as console warnings.
 */
namespace Alea.UseCases.Import.ImportArxml.ElementUpdaters
{
    using Alea.Common.Other;

    using ArXml;

    using EA;

    internal class UpdateDataConstr : UpdateBase
    {
        internal override void Update(EA.Element eaElement, ArXml.Element arxmlElement, EA.Repository eaRepository)
        {
            var dataConstr = arxmlElement as ArXml.DataConstr;
            ArXml.Limit lowerLimit = null;
            ArXml.Limit upperLimit = null;

            // With no rules, the element gets a warning and none of its tagged values change.
            if (dataConstr.DataConstrRules.Count == 0)
            {
                Alea.Common.EaTools.EaConsole.Output(
                    string.Format(
                        "Warning: Data constr. {0} has no constraints specified. ",
                        eaElement.Name),
                    eaElement);
                return;
            }

            // Extra rules are reported and then ignored; only the first rule is read below.
            if (dataConstr.DataConstrRules.Count > 1)
            {
                Alea.Common.EaTools.EaConsole.Output(
                    string.Format(
                        "Warning: Data constr. {0} has more than one constraint specified. This is not supported by Alea. ",
                        eaElement.Name),
                    eaElement);
            }

            var dataConstrRule = dataConstr.DataConstrRules[0];
            // Internal constraints take precedence when a rule has both kinds; the physical branch
            // is then not read at all.
            if (dataConstrRule.InternalConstrs != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Type", "Internal", Alea.Common.EaTools.ReportMode.DontReport);

                lowerLimit = dataConstrRule.InternalConstrs.LowerLimit;
                upperLimit = dataConstrRule.InternalConstrs.UpperLimit;
            }
            else if (dataConstrRule.PhysConstrs != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Type", "Physical", Alea.Common.EaTools.ReportMode.DontReport);

                lowerLimit = dataConstrRule.PhysConstrs.LowerLimit;
                upperLimit = dataConstrRule.PhysConstrs.UpperLimit;

                if (dataConstrRule.PhysConstrs.UnitRef != null)
                {
                    Alea.Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: Data constr. {0} has a reference to a unit ({1}). This is not supported by Alea. ",
                            eaElement.Name,
                            dataConstrRule.PhysConstrs.UnitRef.Text),
                        eaElement);
                }
            }
            else
            {
                // With neither kind present, the Type tag is not written and both limits stay
                // null, so no limit tags are written either.
                Alea.Common.EaTools.EaConsole.Output(
                        string.Format(
                            "Warning: The DATA-CONSTR \"{0}\" has neither physical nor internal constraints specified. ",
                            eaElement.Name),
                        eaElement);
            }

            // The interval type must be a key of MapArxmlDataConstrLimitIntervalTypeToEa or the
            // indexer throws; unlike the compu method code, there is no fallback to the raw value.
            if (lowerLimit != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Lower Limit Interval Type", Constants.MapArxmlDataConstrLimitIntervalTypeToEa[lowerLimit.IntervalType], Alea.Common.EaTools.ReportMode.DontReport);
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Lower Limit Value", lowerLimit.Text, Alea.Common.EaTools.ReportMode.DontReport);
            }

            if (upperLimit != null)
            {
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Upper Limit Interval Type", Constants.MapArxmlDataConstrLimitIntervalTypeToEa[upperLimit.IntervalType], Alea.Common.EaTools.ReportMode.DontReport);
                Alea.Common.EaTools.EaElementTools.SetTaggedValue(eaElement, "Upper Limit Value", upperLimit.Text, Alea.Common.EaTools.ReportMode.DontReport);
            }

            // Checked after the limits are stored, so a rule with scale constraints still gets its
            // limits written.
            if (dataConstrRule.PhysConstrs != null && dataConstrRule.PhysConstrs.ScaleConstrs != null)
            {
                Alea.Common.EaTools.EaConsole.Output(
                    string.Format(
                    "Warning: The DATA-CONSTR \"{0}\" has SCALE-CONSTRS specified. This is not supported by Alea. ",
                    eaElement.Name),
                    eaElement);
            }
        }
    }
}
