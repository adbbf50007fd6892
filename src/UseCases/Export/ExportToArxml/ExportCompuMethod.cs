/*
 * Builds an ARXML compu method from an EA data element: a default value from a tag, one compu
 * scale per EA attribute, an optional unit reference, and the default value again. The element's
 * "Category" tag decides how each attribute fills its scale: short label versus symbol, const and
 * label tags, and range limits versus a bitfield mask. Interval types are set after the limits
 * because they read the limit text. Whichever step first needs CompuInternalToPhys creates it, and
 * it stays null when there are neither attributes nor a default value.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using System.Collections.Generic;
  using ArXml;
  using Alea.Common.EaTools;

  public abstract class ExportCompuMethod
  {
    public static ArXml.CompuMethod CreateSwCompuMethodType(EA.Element eaElement, EA.Repository eaRepository)
    {
      ArXml.CompuMethod compuMethod = new ArXml.CompuMethod();

      AddCompuDefaultValue(eaElement, compuMethod);
      AddCompuScales(eaElement, compuMethod);
      AddUnitRef(compuMethod, eaElement, eaRepository);
      AddDefaultValue(eaElement, compuMethod);

      return compuMethod;
    }

    private static void AddCompuScales(EA.Element eaElement, ArXml.CompuMethod compuMethod)
    {
      string category = EaElementTools.GetTaggedValueValue(eaElement, "Category");

      // Add compu scales
      foreach (EA.Attribute eaAttribute in eaElement.Attributes)
      {
        // Created on the first attribute, so an element without attributes adds no scales.
        if (compuMethod.CompuInternalToPhys == null)
        {
          compuMethod.CompuInternalToPhys = new CompuInternalToPhys();
        }
        CompuScale compuScale = new CompuScale();
        compuMethod.CompuInternalToPhys.CompuScales.Add(compuScale);

        SetSymbolCompuConstAndShortLabel(eaAttribute, compuScale, category);
        SetMaskUpperAndLowerLimit(eaAttribute, compuScale, category);
        SetIntervalTypes(eaAttribute, compuScale, category);
        AddRationalCoeffs(eaAttribute, compuScale);
        AddNote(compuScale, eaAttribute);
      }
    }

    /// <summary>
    /// Linear categories use the attribute name as short label unless it is exactly "_anonymous".
    /// Every other category, unknown or empty ones included, takes Symbol, Compu Const and Label
    /// from tags. Only when all three are empty does it fall back to the attribute name as symbol,
    /// skipping names that contain "_anonymous".
    /// </summary>
    private static void SetSymbolCompuConstAndShortLabel(EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
    {
      switch (category)
      {
        case "Linear":
        case "Scale-Linear":
          if (eaAttribute.Name != "_anonymous")
          {
            compuScale.ShortLabel = eaAttribute.Name;
          }
          break;

        case "Identical":
        case "TextTable":
        case "Scale-LinearAndTextTable":
        case "BitfieldTextTable":
        default:
          string eaSymbol = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Symbol");
          if (!string.IsNullOrEmpty(eaSymbol))
          {
            compuScale.Symbol = eaSymbol;
          }

          string eaCompuConst = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Compu Const");
          if (!string.IsNullOrEmpty(eaCompuConst))
          {
            compuScale.CompuConst = new CompuConst()
            {
              Vt = eaCompuConst,
            };
          }

          string label = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Label");
          if (!string.IsNullOrEmpty(label))
          {
            compuScale.ShortLabel = label;
          }

          if (string.IsNullOrEmpty(eaSymbol) && string.IsNullOrEmpty(eaCompuConst) && string.IsNullOrEmpty(label) &&
            !eaAttribute.Name.Contains("_anonymous"))
          {
            compuScale.Symbol = eaAttribute.Name;
          }

          break;
      }
    }

    private static void SetMaskUpperAndLowerLimit(EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
    {
      string eaDefault = eaAttribute.Default;

      switch (category)
      {
        case "Identical":
        case "Linear":
        case "Scale-Linear":
        case "TextTable":
        case "Scale-LinearAndTextTable":

          compuScale.LowerLimit = new Limit();
          compuScale.UpperLimit = new Limit();

          // A default containing "to" is treated as a range and split on it: "0 to 255" gives
          // lower "0" and upper "255", and only the first two pieces are used. Without "to" both
          // limits take the whole default, e.g. "3" gives 3 to 3.
          if (eaDefault.Contains("to"))
          {
            // range
            string[] range = eaDefault.Split(new string[] { "to" }, global::System.StringSplitOptions.None);
            compuScale.LowerLimit.Text = range[0].Trim();
            compuScale.UpperLimit.Text = range[1].Trim();
          }
          else
          {
            compuScale.LowerLimit.Text = eaAttribute.Default;
            compuScale.UpperLimit.Text = eaAttribute.Default;
          }

          break;

        // For bitfields the default is the mask, and both limits are the "Decimal Value" tag.
        // Categories not listed here leave both limits null, which makes SetIntervalTypes skip the
        // scale.
        case "BitfieldTextTable":

          compuScale.LowerLimit = new Limit();
          compuScale.UpperLimit = new Limit();

          compuScale.Mask = eaDefault;

          compuScale.LowerLimit.Text = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Decimal Value");
          compuScale.UpperLimit.Text = compuScale.LowerLimit.Text;

          break;
      }
    }

    /// <summary>
    /// Each limit with text gets an interval type. "-INF" or "+INF" gives INFINITE whatever the tag
    /// says, a "None" tag removes the type, "Open" gives OPEN, and any other tag value, empty
    /// included, gives CLOSED.
    /// </summary>
    private static void SetIntervalTypes(EA.Attribute eaAttribute, ArXml.CompuScale compuScale, string category)
    {
      if (compuScale.LowerLimit != null && !string.IsNullOrEmpty(compuScale.LowerLimit.Text))
      {
        string lowerLimitIntervalType = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Lower Limit Interval Type");
        if (compuScale.LowerLimit.Text == "-INF" || compuScale.LowerLimit.Text == "+INF")
        {
          compuScale.LowerLimit.IntervalType = "INFINITE";
        }
        else if (lowerLimitIntervalType == "None")
        {
          compuScale.LowerLimit.IntervalType = null;
        }
        else
        {
          compuScale.LowerLimit.IntervalType = lowerLimitIntervalType == "Open" ? "OPEN" : "CLOSED";
        }
      }

      if (compuScale.UpperLimit != null && !string.IsNullOrEmpty(compuScale.UpperLimit.Text))
      {
        string upperLimitIntervalType = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Upper Limit Interval Type");
        if (compuScale.UpperLimit.Text == "-INF" || compuScale.UpperLimit.Text == "+INF")
        {
          compuScale.UpperLimit.IntervalType = "INFINITE";
        }
        else if (upperLimitIntervalType == "None")
        {
          compuScale.UpperLimit.IntervalType = null;
        }
        else
        {
          compuScale.UpperLimit.IntervalType = upperLimitIntervalType == "Open" ? "OPEN" : "CLOSED";
        }
      }
    }

    private static void AddRationalCoeffs(EA.Attribute eaAttribute, ArXml.CompuScale compuScale)
    {
      string scalingOffset = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Scaling Offset");
      string scalingFactor = EaAttributeTools.GetTaggedValueValue(eaAttribute, "Scaling Factor");

      // Coefficients are written when either tag is set, always as the pair offset then factor.
      // For example, offset "0" and factor "0.5" give values "0", "0.5", and a missing tag keeps
      // its raw value in its slot.
      if (!string.IsNullOrEmpty(scalingOffset) || !string.IsNullOrEmpty(scalingFactor))
      {
        CompuRationalCoeffs compuRationalCoeffs = new CompuRationalCoeffs();
        compuScale.CompuRationalCoeffs = compuRationalCoeffs;
        compuRationalCoeffs.Values = new List<string>() { scalingOffset, scalingFactor };
      }
    }

    private static void AddNote(ArXml.CompuScale compuScale, EA.Attribute eaAttribute)
    {
      if (!string.IsNullOrEmpty(eaAttribute.Notes))
      {
        compuScale.Desc = new Desc();
        compuScale.Desc.L2.Text = eaAttribute.Notes;
      }
    }

    /// <summary>
    /// Creates CompuInternalToPhys if needed, since this step runs before any scale is added.
    /// </summary>
    private static void AddCompuDefaultValue(EA.Element eaElement, ArXml.CompuMethod compuMethod)
    {
      string compuDefaultValue = EaElementTools.GetTaggedValueValue(eaElement, "Compu Default Value");
      if (!string.IsNullOrEmpty(compuDefaultValue))
      {
        if (compuMethod.CompuInternalToPhys == null)
        {
          compuMethod.CompuInternalToPhys = new CompuInternalToPhys();
        }
        compuMethod.CompuInternalToPhys.CompuDefaultValue = new CompuDefaultValue()
        {
          V = compuDefaultValue,
        };
      }
    }

    private static void AddUnitRef(ArXml.CompuMethod compuMethod, EA.Element eaElement, EA.Repository eaRepository)
    {
      List<LinkedEaElementInfo> eaLinkedUnits = EaElementLink.GetUsedUnitsInfos(eaElement, eaRepository);
      if (eaLinkedUnits.Count > 0)
      {
        // We only create one unit.
        compuMethod.UnitRef = new Reference();
        // The reference uses the full path reported by the first entry of the link info list.
        compuMethod.UnitRef.Dest = "UNIT";
        compuMethod.UnitRef.Text = eaLinkedUnits[0].FullPath;
      }
    }

    /// <summary>
    /// Reads the same "Compu Default Value" tag as AddCompuDefaultValue and reuses the object
    /// created there, so V ends with that tag value. An empty tag leaves everything as it was.
    /// </summary>
    private static void AddDefaultValue(EA.Element eaElement, ArXml.CompuMethod compuMethod)
    {
      string defaultValue = EaElementTools.GetTaggedValueValue(eaElement, "Compu Default Value");
      if (string.IsNullOrEmpty(defaultValue))
      {
        return;
      }

      if (compuMethod.CompuInternalToPhys == null)
      {
        compuMethod.CompuInternalToPhys = new ArXml.CompuInternalToPhys();
      }
      if (compuMethod.CompuInternalToPhys.CompuDefaultValue == null)
      {
        compuMethod.CompuInternalToPhys.CompuDefaultValue = new ArXml.CompuDefaultValue();
      }
      compuMethod.CompuInternalToPhys.CompuDefaultValue.V = defaultValue;
    }
  }
}
