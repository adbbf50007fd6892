/*
 * Builds an ARXML data constraint with a single rule from an EA element's tags. The "Type" tag
 * chooses internal or physical constraints, and both limits take their value text and their mapped
 * interval type from tags. The interval-type tags are translated through the Constants map before
 * the type is checked.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using ArXml;
  using Common.EaTools;
  using System;
  using Alea.Common.Other;

  public abstract class ExportDataConstr
  {
    public static ArXml.DataConstr CreateDataConstr(EA.Element eaElement, EA.Repository eaRepository)
    {
      ArXml.DataConstr dataConstr = new ArXml.DataConstr();
      ArXml.DataConstrRule dataConstrRule = new ArXml.DataConstrRule();
      // Exactly one rule is added, and the remaining code fills only this rule.
      dataConstr.DataConstrRules.Add(dataConstrRule);

      string eaDataConstrType = EaElementTools.GetTaggedValueValue(eaElement, "Type");
      string eaDataConstrRuleLowerLimitIntervalType = EaElementTools.GetTaggedValueValue(eaElement, "Lower Limit Interval Type");
      string eaDataConstrRuleUpperLimitIntervalType = EaElementTools.GetTaggedValueValue(eaElement, "Upper Limit Interval Type");
      // Both lookups run for every element, including one whose Type is rejected below.
      eaDataConstrRuleLowerLimitIntervalType = Constants.MapEaDataConstrLimitIntervalTypeToArxml[eaDataConstrRuleLowerLimitIntervalType];
      eaDataConstrRuleUpperLimitIntervalType = Constants.MapEaDataConstrLimitIntervalTypeToArxml[eaDataConstrRuleUpperLimitIntervalType];

      switch (eaDataConstrType)
      {
        // Limit values are copied as raw tag text without parsing, e.g. "0" and "100".
        case "Internal":
          dataConstrRule.InternalConstrs = new InternalConstrs();
          dataConstrRule.InternalConstrs.LowerLimit = new Limit();
          dataConstrRule.InternalConstrs.LowerLimit.Text = EaElementTools.GetTaggedValueValue(eaElement, "Lower Limit Value");
          dataConstrRule.InternalConstrs.LowerLimit.IntervalType = eaDataConstrRuleLowerLimitIntervalType;
          dataConstrRule.InternalConstrs.UpperLimit = new Limit();
          dataConstrRule.InternalConstrs.UpperLimit.Text = EaElementTools.GetTaggedValueValue(eaElement, "Upper Limit Value");
          dataConstrRule.InternalConstrs.UpperLimit.IntervalType = eaDataConstrRuleUpperLimitIntervalType;
          break;
        // The same fields as Internal, but placed under PhysConstrs.
        case "Physical":
          dataConstrRule.PhysConstrs = new PhysConstrs();
          dataConstrRule.PhysConstrs.LowerLimit = new Limit();
          dataConstrRule.PhysConstrs.LowerLimit.Text = EaElementTools.GetTaggedValueValue(eaElement, "Lower Limit Value");
          dataConstrRule.PhysConstrs.LowerLimit.IntervalType = eaDataConstrRuleLowerLimitIntervalType;
          dataConstrRule.PhysConstrs.UpperLimit = new Limit();
          dataConstrRule.PhysConstrs.UpperLimit.Text = EaElementTools.GetTaggedValueValue(eaElement, "Upper Limit Value");
          dataConstrRule.PhysConstrs.UpperLimit.IntervalType = eaDataConstrRuleUpperLimitIntervalType;
          break;
        default:
          // Any other Type, an empty tag included, ends the call with NotImplementedException, so
          // no constraint is returned.
          throw new NotImplementedException();
      }

      return dataConstr;
    }
  }
}
