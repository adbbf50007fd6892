/*
 * Builds an ARXML mode declaration group from an EA element: an optional initial-mode reference
 * from a tag, one mode declaration per EA attribute, and an optional on-transition value. The
 * initial mode is referenced by path and name only and is not checked against the declared modes.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using ArXml;
  using System;
  using System.Collections.Generic;
  using Common.EaTools;

  public abstract class ExportModeDeclarationGroup
  {
    public static ArXml.ModeDeclarationGroup Create(EA.Element eaElement, EA.Repository eaRepository)
    {
      ArXml.ModeDeclarationGroup modeDeclarationGroup = new ArXml.ModeDeclarationGroup();

      AddInitialMode(eaElement, modeDeclarationGroup, eaRepository);
      AddModeDeclarations(eaElement, modeDeclarationGroup);
      AddOnTransitionValue(eaElement, modeDeclarationGroup);

      return modeDeclarationGroup;
    }

    private static void AddOnTransitionValue(EA.Element eaElement, ArXml.ModeDeclarationGroup modeDeclarationGroup)
    {
      string onTransitionValue = EaElementTools.GetTaggedValueValue(eaElement, "On Transition Value");
      // An empty tag leaves OnTransitionValue unset.
      if (!string.IsNullOrEmpty(onTransitionValue))
      {
        modeDeclarationGroup.OnTransitionValue = onTransitionValue;
      }
    }

    private static void AddModeDeclarations(EA.Element eaElement, ArXml.ModeDeclarationGroup modeDeclarationGroup)
    {
      if (eaElement.Attributes.Count > 0)
      {
        // Declarations keep attribute order, and an attribute's default becomes the mode value
        // only when it is non-empty. Without attributes the group gets no list.
        modeDeclarationGroup.ModeDeclarations = new List<ArXml.ModeDeclaration>();
        foreach (EA.Attribute attribute in eaElement.Attributes)
        {
          ArXml.ModeDeclaration modeDeclaration = new ArXml.ModeDeclaration();
          modeDeclarationGroup.ModeDeclarations.Add(modeDeclaration);
          modeDeclaration.ShortName = attribute.Name;
          if (!string.IsNullOrEmpty(attribute.Default))
          {
            modeDeclaration.Value = attribute.Default;
          }
          modeDeclaration.UUID = EaAttributeTools.GetUuid(attribute);
        }
      }
    }

    private static void AddInitialMode(EA.Element eaElement, ArXml.ModeDeclarationGroup modeDeclarationGroup, EA.Repository eaRepository)
    {
      string initialModeName = EaElementTools.GetTaggedValueValue(eaElement, "Initial Mode");
      if (!string.IsNullOrEmpty(initialModeName))
      {
        modeDeclarationGroup.InitialModeRef = new ArXml.Reference()
        { 
          Dest = "MODE-DECLARATION",
        };
        string eaElementPath = EaElementTools.GetElementPath(eaElement, eaRepository);
        // The path is the package path, then the group name, then the mode name, e.g.
        // "Pkg/Modes/Run" for group "Modes" with initial mode "Run".
        modeDeclarationGroup.InitialModeRef.Text = eaElementPath + "/" + eaElement.Name + "/" + initialModeName;
      }
    }
  }
}
