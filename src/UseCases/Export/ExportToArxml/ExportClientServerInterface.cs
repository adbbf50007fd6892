/*
 * Builds an ARXML client-server interface from one EA element: an optional is-service flag from a
 * tag, one operation per EA method and one application error per EA attribute.
 * CreateClientServerInterface runs these three steps in order on a fresh interface object and
 * returns it. Each operation gets its arguments from the method's parameters. It also gets
 * possible-error references from a comma-separated tag, with paths built from the element's
 * package path plus the element's own name, so they point at errors under the same interface.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using Alea.Common.EaTools;
  using Alea.Common.Other;
  using System.Collections.Generic;

  public abstract class ExportClientServerInterface
  {
    internal static ArXml.ClientServerInterface CreateClientServerInterface(EA.Element eaElement, EA.Repository eaRepository)
    {
      ArXml.ClientServerInterface clientServerInterface = new ArXml.ClientServerInterface();

      AddIsService(clientServerInterface, eaElement);
      AddOperations(clientServerInterface, eaElement, eaRepository);
      AddPossibleErrors(clientServerInterface, eaElement);

      return clientServerInterface;
    }

    /// <summary>
    /// Sets IsService only when the "Is Service" tag has a non-empty value; otherwise the property
    /// keeps whatever the new interface object starts with.
    /// </summary>
    private static void AddIsService(ArXml.ClientServerInterface clientServerInterface, EA.Element eaElement)
    {
      string isService = EaElementTools.GetTaggedValueValue(eaElement, "Is Service");
      if (!string.IsNullOrEmpty(isService))
      {
        clientServerInterface.IsService = isService;
      }
    }

    /// <summary>
    /// Leaves Operations unset when the element has no methods, so no empty operations list is
    /// created. The interface path is computed once here as the package path plus the element name,
    /// e.g. "Pkg/Ifc", and every operation's error references share it.
    /// </summary>
    private static void AddOperations(ArXml.ClientServerInterface clientServerInterface, EA.Element eaElement, EA.Repository eaRepository)
    {
      if (eaElement.Methods.Count > 0)
      {
        string eaElementPath = EaElementTools.GetElementPath(eaElement, eaRepository);
        eaElementPath = eaElementPath + "/" + eaElement.Name;

        clientServerInterface.Operations = new List<ArXml.ClientServerOperation>();
        for (short i = 0; i < eaElement.Methods.Count; i++)
        {
          EA.Method eaMethod = eaElement.Methods.GetAt(i);
          ArXml.ClientServerOperation clientServerOperation = new ArXml.ClientServerOperation()
          {
            UUID = EaMethodTools.GetUuid(eaMethod),
          };
          clientServerInterface.Operations.Add(clientServerOperation);

          // Short name
          clientServerOperation.ShortName = eaMethod.Name;

          // Desc
          if (!string.IsNullOrEmpty(eaMethod.Notes))
          {
            clientServerOperation.Desc = new ArXml.Desc();
            clientServerOperation.Desc.L2.Text = eaMethod.Notes;
          }

          // Arguments
          AddArguments(eaMethod, clientServerOperation, eaRepository);

          // Possibly error refs
          AddPossibleErrorRefs(eaMethod, eaElementPath, clientServerOperation);
        }
      }
    }

    /// <summary>
    /// Creates one ApplicationError per EA attribute, in attribute order; PossibleErrors stays
    /// unset when there are none.
    /// </summary>
    private static void AddPossibleErrors(ArXml.ClientServerInterface clientServerInterface, EA.Element eaElement)
    {
      if (eaElement.Attributes.Count > 0)
      {
        clientServerInterface.PossibleErrors = new List<ArXml.ApplicationError>();
        for (short i = 0; i < eaElement.Attributes.Count; i++)
        {
          EA.Attribute eaAttribute = eaElement.Attributes.GetAt(i);
          // The attribute's default value holds the error code: "5" gives 5, while empty or
          // non-numeric text such as "0x10" gives 0.
          ArXml.ApplicationError applicationError = new ArXml.ApplicationError();
          clientServerInterface.PossibleErrors.Add(applicationError);

          // Short name
          applicationError.ShortName = eaAttribute.Name;

          // Desc
          if (!string.IsNullOrEmpty(eaAttribute.Notes))
          {
            applicationError.Desc = new ArXml.Desc();
            applicationError.Desc.L2.Text = eaAttribute.Notes;
          }

          // Error code.
          applicationError.ErrorCode = int.TryParse(eaAttribute.Default, out int errorCode) ? errorCode : 0;

          // UUID
          applicationError.UUID = EaAttributeTools.GetUuid(eaAttribute);
        }
      }
    }

    /// <summary>
    /// Splits the "Possible Errors" tag on commas and trims each name, so "E_A, E_B" with path
    /// "Pkg/Ifc" yields two APPLICATION-ERROR references, "Pkg/Ifc/E_A" and "Pkg/Ifc/E_B". Without
    /// the tag the operation gets no reference list.
    /// </summary>
    private static void AddPossibleErrorRefs(EA.Method eaMethod, string eaElementPath, ArXml.ClientServerOperation clientServerOperation)
    {
      string possibleErrors = EaMethodTools.GetTaggedValueValue(eaMethod, "Possible Errors");
      if (!string.IsNullOrEmpty(possibleErrors))
      {
        clientServerOperation.PossibleErrorRefs = new List<ArXml.Reference>();
        foreach (string possibleError in possibleErrors.Split(','))
        {
          ArXml.Reference possibleErrorRef = new ArXml.Reference();
          clientServerOperation.PossibleErrorRefs.Add(possibleErrorRef);
          possibleErrorRef.Dest = "APPLICATION-ERROR";
          possibleErrorRef.Text = eaElementPath + "/" + possibleError.Trim();
        }
      }
    }

    /// <summary>
    /// Each EA parameter becomes one argument. Its direction, and its server implementation policy
    /// when that tag is set, are translated through the Constants lookup tables keyed by the EA
    /// values.
    /// </summary>
    private static void AddArguments(EA.Method eaMethod, ArXml.ClientServerOperation clientServerOperation, EA.Repository eaRepository)
    {
      if (eaMethod.Parameters.Count > 0)
      {
        clientServerOperation.Arguments = new List<ArXml.ArgumentDataPrototype>();

        foreach (EA.Parameter eaParameter in eaMethod.Parameters)
        {
          ArXml.ArgumentDataPrototype argument = new ArXml.ArgumentDataPrototype();
          clientServerOperation.Arguments.Add(argument);
          argument.ShortName = eaParameter.Name;
          argument.Direction = Constants.MapDirectionFromEaToArxml[eaParameter.Kind];
          argument.UUID = EaParameterTools.GetUuid(eaParameter);

          // Sw data def props
          ArXml.SwDataDefPropsConditional swDataDefPropsConditional = new ArXml.SwDataDefPropsConditional();
          argument.SwDataDefProps.SwDataDefPropsVariants.Add(swDataDefPropsConditional);
          // Every argument gets exactly one conditional variant marked NOT-ACCESSIBLE, whatever
          // its type or direction.
          swDataDefPropsConditional.SwCalibrationAccess = "NOT-ACCESSIBLE";

          // Desc
          if(!string.IsNullOrEmpty(eaParameter.Notes))
          {
            argument.Desc = new ArXml.Desc();
            argument.Desc.L2.Text = eaParameter.Notes;
          }

          // Server argument implementation policy
          string serverArgImplPolicy = EaParameterTools.GetTaggedValueValue(eaParameter, "Server Arg. Impl. Policy");
          if (!string.IsNullOrEmpty(serverArgImplPolicy))
          {
            argument.ServerArgumentImplPolicy = Constants.MapServerArgImplPolicyFromEaToArxml[serverArgImplPolicy];
          }

          // Type
          if (int.TryParse(eaParameter.ClassifierID, out int classifierID) && classifierID > 0)
          {
            // Reached only when ClassifierID parses to a positive number; a "0" or non-numeric
            // classifier leaves the argument without a type reference.
            ArXml.Reference typeRef = new ArXml.Reference();
            argument.TypeTref = typeRef;

            EA.Element eaTypeElement = eaRepository.GetElementByID(classifierID);
            string pkgPath = EaElementTools.GetElementPath(eaTypeElement, eaRepository);

            typeRef.Dest = "IMPLEMENTATION-DATA-TYPE";
            // The type reference is the classifier element's package path plus its name, e.g.
            // "Types/MyType".
            typeRef.Text = pkgPath + "/" + eaTypeElement.Name;
          }
        }
      }
    }
  }
}
