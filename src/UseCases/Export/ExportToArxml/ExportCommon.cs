/*
 * Copies the common ARXML base properties from an EA element: UUID, modification time, short name,
 * description, category and a read-only admin marker. AddBaseProperties applies them in a fixed
 * order. Each helper sets a property only when the EA side has a usable value, so absent tags
 * leave the target untouched.
 */
namespace Alea.UseCases.Export.ExportToArxml
{
  using ArXml;
  using Alea.Common.EaTools;
  using Alea.Common.Other;

  public abstract class ExportCommon
  {
    public static void AddBaseProperties(Element element, EA.Element eaElement)
    {
      AddUuid(element, eaElement);
      AddT(element, eaElement);
      AddShortName(element, eaElement);
      AddDesc(element, eaElement);
      AddCategory(element, eaElement);
      AddAdminData(element, eaElement);
    }

    private static void AddT(Element element, EA.Element eaElement)
    {
      string t = EaElementTools.GetTaggedValueValue(eaElement, "Modified");
      // The "Not set" text is treated like an empty tag, so no timestamp is written.
      if (!string.IsNullOrEmpty(t) && t != "Not set")
      {
        element.T = t;
      }
    }

    public static void AddUuid(Element element, EA.Element eaElement)
    {
      string uuid = EaElementTools.GetUuid(eaElement);
      // A null UUID or the "Uuid not set" text leaves UUID unset.
      if (uuid != null && uuid != "Uuid not set")
      {
        element.UUID = uuid;
      }
    }

    private static void AddShortName(Element element, EA.Element eaElement)
    {
      element.ShortName = eaElement.Name;
    }

    private static void AddDesc(Element element, EA.Element eaElement)
    {
      string notes = eaElement.Notes;
      if (!string.IsNullOrEmpty(notes))
      {
        element.Desc = new Desc();
        element.Desc.L2.Text = notes;
      }
    }

    private static void AddCategory(Element element, EA.Element eaElement)
    {
      string category = EaElementTools.GetTaggedValueValue(eaElement, "Category");
      if (!string.IsNullOrEmpty(category))
      {
        // Known categories are translated through the map; any other non-empty value is written
        // through unchanged.
        if (Constants.MapCategoryFromEaToArxml.ContainsKey(category))
        {
          element.Category = Constants.MapCategoryFromEaToArxml[category];
        }
        else
        {
          element.Category = category;
        }
      }
    }

    private static void AddAdminData(Element element, EA.Element eaElement)
    {
      string objectLocking = EaElementTools.GetTaggedValueValue(eaElement, "Object Locking");
      // Only a "Locked" object gets the DV_SDG group with DV_ReadOnly set to 1. Existing AdminData
      // is reused, and each call appends another such group.
      if (!string.IsNullOrEmpty(objectLocking) && objectLocking == "Locked")
      {
        if (element.AdminData == null)
        {
          element.AdminData = new AdminData();
        }

        Sdg sdg = new Sdg()
        {
          Gid = "DV_SDG",
        };
        element.AdminData.Sdgs.Add(sdg);
        Sd sd = new Sd()
        {
          Gid = "DV_ReadOnly",
          Text = "1",
        };
        sdg.Sds.Add(sd);
      }
    }
  }
}
