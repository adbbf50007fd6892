/*
 * Builds an ARXML composition from a composition element and a list of software component
 * elements. It adds content only when there are two or more software elements: one component
 * prototype per element, plus assembly connectors made from that element's provider-side AUTOSAR
 * connectors, all on one shared Connectors list. Prototype names and connector context references
 * rename a leading "ctaa" to "cpaa", while type references keep the element's own name. With zero
 * or one software element the composition is returned without components or connectors.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using System.Collections.Generic;
  using Alea.Common.EaTools;
  using Alea.Common.Other;

  /// <summary>
  /// Alea shall export composition sw component type for a specific dictionary element type.
  /// </summary>
  internal class ExportCompositionSwComponentType
  {
    internal static ArXml.Element Create(EA.Element eaCompositionElement, List<EA.Element> eaSoftwareElements, EA.Repository eaRepository)
    {
      ArXml.CompositionSwComponentType compositionSwComponentType = new ArXml.CompositionSwComponentType();

      if (eaSoftwareElements.Count > 1)
      {
        // We have more than 1 component types, so we need to create a composition
        compositionSwComponentType.Components = new List<ArXml.SwComponentPrototype>();
        foreach (EA.Element eaSoftwareElement in eaSoftwareElements)
        {
          ArXml.SwComponentPrototype swComponentPrototype = new ArXml.SwComponentPrototype();
          compositionSwComponentType.Components.Add(swComponentPrototype);
          SetComponentPrototypeProperties(swComponentPrototype, eaSoftwareElement, eaRepository);
          // Connectors are gathered only from each element's provider ports, so a link between two
          // listed components is collected once, from its provider side.
          List<ConnectorInfo> eaConnectorInfos = CollectConnectorInfos(eaSoftwareElement, eaRepository);
          AddAssemblySwConnectors(compositionSwComponentType, eaConnectorInfos, eaCompositionElement, eaRepository);
        }
      }

      return compositionSwComponentType;
    }

    private static void SetComponentPrototypeProperties(ArXml.SwComponentPrototype swComponentPrototype, EA.Element eaSoftwareElement, EA.Repository eaRepository)
    {
      swComponentPrototype.ShortName = eaSoftwareElement.Name;
      swComponentPrototype.ShortName = ReplaceComponentTypePrefix(swComponentPrototype.ShortName);
      string uuidPrototype = EaElementTools.GetTaggedValueValue(eaSoftwareElement, "Uuid Prototype");
      // A missing prototype UUID is generated as an upper-case GUID and written back to the
      // element's "Uuid Prototype" tag, so the next read of that tag finds the stored value
      // instead of an empty one.
      if (string.IsNullOrEmpty(uuidPrototype))
      {
        // Uuid prototype is mandatory. We set a uuid here.
        uuidPrototype = System.Guid.NewGuid().ToString().ToUpper();
        EaElementTools.SetTaggedValue(eaSoftwareElement, "Uuid Prototype", uuidPrototype, ReportMode.DontReport);
      }
      swComponentPrototype.UUID = uuidPrototype;

      // Mandatory
      if (swComponentPrototype.AdminData == null)
      {
        swComponentPrototype.AdminData = new ArXml.AdminData();
      }
      // Each call appends a DV:DEV group with ImportModePreset set to Keep to the prototype's
      // admin data.
      ArXml.Sdg sdg = new ArXml.Sdg();
      swComponentPrototype.AdminData.Sdgs.Add(sdg);
      sdg.Gid = "DV:DEV";
      ArXml.Sd sd = new ArXml.Sd();
      sdg.Sds.Add(sd);
      sd.Gid = "DV:ImportModePreset";
      sd.Text = "Keep";

      // Type ref
      swComponentPrototype.TypeRef.Text = EaElementTools.GetElementPath(eaSoftwareElement, eaRepository) + "/" + eaSoftwareElement.Name;
    }

    /// <summary>
    /// Walks the element's child elements and keeps only Sender and Server ports. For each AUTOSAR
    /// Connector on those ports it looks up the port at the other end. A connector is kept only
    /// when that other port is a Receiver or Client port, and the other port's parent element is
    /// taken as the requester component.
    /// </summary>
    private static List<ConnectorInfo> CollectConnectorInfos(EA.Element eaSoftwareElement, EA.Repository eaRepository)
    {
      List<ConnectorInfo> connectorInfos = new List<ConnectorInfo>();
      foreach (EA.Element eaPortElement in eaSoftwareElement.Elements)
      {
        if(eaPortElement.FQStereotype != "Alea::Sender Port" &&
          eaPortElement.FQStereotype != "Alea::Server Port")
        {
          continue;
        }

        // This is a provider port
        foreach (EA.Connector eaConnector in eaPortElement.Connectors)
        {
          // Check if this is an AUTOSAR connector
          if (eaConnector.FQStereotype != "Alea::AUTOSAR Connector")
          {
            // No: continue with other connectors
            continue;
          }

          // Get port of other component to check which port is the provider port
          EA.Element eaRequesterPort = null;
          // The connector may point either way, so whichever end is not this port becomes the
          // requester. For example, port 7 on a connector with supplier 7 and client 12 resolves
          // element 12.
          if (eaPortElement.ElementID != eaConnector.SupplierID)
          {
            eaRequesterPort = eaRepository.GetElementByID(eaConnector.SupplierID);
          }
          else
          {
            eaRequesterPort = eaRepository.GetElementByID(eaConnector.ClientID);
          }

          // Find parent element of other port
          EA.Element eaRequesterSoftwareElement = eaRepository.GetElementByID(eaRequesterPort.ParentID);

          // Check the port that is related from a provider port to the other component: different components?
          if (eaRequesterPort.FQStereotype == "Alea::Receiver Port" ||
            eaRequesterPort.FQStereotype == "Alea::Client Port")
          {
            // Yes: add this to list
            ConnectorInfo connectorInfo = new ConnectorInfo()
            {
              EaProviderPort = eaPortElement,
              EaProviderSoftwareElement = eaSoftwareElement,
              EaRequesterPort = eaRequesterPort,
              EaRequesterSoftwareElement = eaRequesterSoftwareElement,
              Uuid = EaConnectorTools.GetUuid(eaConnector),
            };
            connectorInfos.Add(connectorInfo);
          }
        }
      }

      return connectorInfos;
    }

    private static void AddAssemblySwConnectors(
      ArXml.CompositionSwComponentType compositionSwComponentType,
      List<ConnectorInfo> eaConnectorInfos,
      EA.Element eaCompositionElement,
      EA.Repository eaRepository)
    {
      // The Connectors list is created on first use and reused on later calls for the other
      // software elements, so connectors from every element accumulate in it.
      if (eaConnectorInfos.Count > 0)
      {
        if (compositionSwComponentType.Connectors == null)
        {
          compositionSwComponentType.Connectors = new List<ArXml.AssemblySwConnector>();
        }
        foreach (ConnectorInfo eaConnectorInfo in eaConnectorInfos)
        {
          ArXml.AssemblySwConnector swConnector = new ArXml.AssemblySwConnector();
          compositionSwComponentType.Connectors.Add(swConnector);
          // The short name joins the renamed provider component, provider port, renamed requester
          // component and requester port, e.g. "cpaaA_PPort_cpaaB_RPort".
          string name = string.Format(
            "{0}_{1}_{2}_{3}",
            ReplaceComponentTypePrefix(eaConnectorInfo.EaProviderSoftwareElement.Name),
            eaConnectorInfo.EaProviderPort.Name,
            ReplaceComponentTypePrefix(eaConnectorInfo.EaRequesterSoftwareElement.Name),
            eaConnectorInfo.EaRequesterPort.Name);
          swConnector.ShortName = name;
          swConnector.UUID = eaConnectorInfo.Uuid;
          // Context references are the component element's package path, then the composition
          // name, then the renamed prototype name, e.g. "Pkg/Comp/cpaaA". Port references are the
          // port's package path plus the port name.
          swConnector.ProviderIRef.ContextComponentRef.Text = string.Format(
            "{0}/{1}/{2}",
            EaElementTools.GetElementPath(eaConnectorInfo.EaProviderSoftwareElement, eaRepository),
            eaCompositionElement.Name,
            ReplaceComponentTypePrefix(eaConnectorInfo.EaProviderSoftwareElement.Name));
          swConnector.ProviderIRef.TargetPPortRef.Text = string.Format(
            "{0}/{1}",
            EaElementTools.GetElementPath(eaConnectorInfo.EaProviderPort, eaRepository),
            eaConnectorInfo.EaProviderPort.Name);
          swConnector.RequesterIRef.ContextComponentRef.Text = string.Format(
            "{0}/{1}/{2}",
            EaElementTools.GetElementPath(eaConnectorInfo.EaRequesterSoftwareElement, eaRepository),
            eaCompositionElement.Name,
            ReplaceComponentTypePrefix(eaConnectorInfo.EaRequesterSoftwareElement.Name));
          swConnector.RequesterIRef.TargetRPortRef.Text = string.Format(
            "{0}/{1}",
            EaElementTools.GetElementPath(eaConnectorInfo.EaRequesterPort, eaRepository),
            eaConnectorInfo.EaRequesterPort.Name);
        }
      }
    }

    /// <summary>
    /// Only a leading "ctaa" is swapped, e.g. "ctaaSpeed" becomes "cpaaSpeed"; other names,
    /// including ones with "ctaa" elsewhere, come back unchanged.
    /// </summary>
    private static string ReplaceComponentTypePrefix(string name)
    {
      // All application component type names must start with 'cpaa'.
      if (name.StartsWith("ctaa"))
      {
        name = name.Remove(0, "ctaa".Length);
        name = name.Insert(0, "cpaa");
      }

      return name;
    }

    /// <summary>
    /// Holds one collected connector: both ports, their owning software elements, and the EA
    /// connector's UUID, which is reused as the assembly connector's UUID.
    /// </summary>
    private class ConnectorInfo
    {
      public EA.Element EaProviderPort { get; set; }

      public EA.Element EaProviderSoftwareElement { get; set; }

      public EA.Element EaRequesterPort { get; set; }

      public EA.Element EaRequesterSoftwareElement { get; set; }

      public string Uuid { get; set; }
    }
  }
}
