/*
 * Locates EA packages by stereotype, name or GUID, either by searching down from a parent package
 * or by climbing parent IDs through the repository. Deep searches go depth-first and return the
 * first match or null, while FindByGuid and FindByName look only at direct children. StereotypeEx
 * is the stereotype property compared throughout.
 */
namespace  Alea.Common.EaTools.Finders
{
#pragma warning disable SA1203 //  elements should be one after the other
using System.Collections.Generic;
using EA;
using Package = EA.Package;
#pragma warning restore SA1203

  /// <summary>
  /// Interface class to handle finding of packages
  /// </summary>
  internal abstract class FindPackage
  {
    /// <summary>
    /// A matching package is collected but not searched further, so any matches nested inside it
    /// are left out.
    /// </summary>
    private static List<Package> FindAllByStereotype(string stereotype, Package parent)
    {
      var result = new List<Package>();

      foreach (Package p in parent.Packages)
      {
        if (p.StereotypeEx == stereotype)
        {
          result.Add(p);
        }
        else
        {
          result.AddRange(FindAllByStereotype(stereotype, p));
        }
      }

      return result;
    }

    /// <summary>
    /// Each child is checked and then its whole subtree before the next sibling, so a deeper match
    /// in an earlier branch wins over a shallower one in a later branch.
    /// </summary>
    public static Package FindByStereotype(string stereotype, Package parent)
    {
      foreach (Package p in parent.Packages)
      {
        if (p.StereotypeEx == stereotype)
        {
          return p;
        }

        Package ret = FindByStereotype(stereotype, p);
        if (ret != null)
        {
          return ret;
        }
      }

      return null;
    }

    private static Package Find(string name, Package parent)
    {
      foreach (Package p in parent.Packages)
      {
        if (p.Name == name)
        {
          return p;
        }

        Package p2 = Find(name, p);
        if (p2 != null)
        {
          return p2;
        }
      }

      return null;
    }

    public static List<Package> FindAllByStereotype(string stereotype, Repository Repository)
    {
      var result = new List<Package>();

      // Runs the package search on each root model in turn and appends the results in model order.
      foreach (Package eaModel in Repository.Models)
      {
        result.AddRange(FindAllByStereotype(stereotype, eaModel));
      }

      return result;
    }

    private static Package FindByNameAndStereotype(string name, string stereotype, Package parent)
    {
      foreach (Package p in parent.Packages)
      {
        if ((p.Name == name) && (p.StereotypeEx == stereotype))
        {
          return p;
        }

        Package ret = FindByNameAndStereotype(name, stereotype, p);
        if (ret != null)
        {
          return ret;
        }
      }

      return null;
    }

    public static Package FindByGuid(Package eaParentPackage, string guid)
    {
      foreach (Package eaPackage in eaParentPackage.Packages)
      {
        // Compares the GUID returned by EaPackageTools.GetUuid with exact string equality.
        if (EaPackageTools.GetUuid(eaPackage) == guid)
        {
          return eaPackage;
        }
      }

      return null;
    }

    public static Package FindByName(Package eaParentPackage, string name)
    {
      foreach (Package eaPackage in eaParentPackage.Packages)
      {
        if (eaPackage.Name == name)
        {
          return eaPackage;
        }
      }

      return null;
    }

    /// <summary>
    /// Example: with a GUID that no direct child has, the name is tried next; with a null or empty
    /// GUID, only the name is used.
    /// </summary>
    public static Package FindByGuidOrName(Package eaParentPackage, string guid, string name)
    {
      Package eaFindPackage = null;
      if (!string.IsNullOrEmpty(guid))
      {
        eaFindPackage = FindByGuid(eaParentPackage, guid);
      }

      if (eaFindPackage == null)
      {
        eaFindPackage = FindByName(eaParentPackage, name);
      }

      return eaFindPackage;
    }

    public static Package FindParent(Package eaChildPackage, string parentStereotype, EA.Repository eaRepository)
    {
      // The starting package itself counts, so a package that already carries the stereotype is
      // returned as is.
      if (eaChildPackage.StereotypeEx == parentStereotype)
      {
        return eaChildPackage;
      }
      else if (eaChildPackage.ParentID == 0)
      {
        // A ParentID of 0 means the root was reached without a match.
        return null;
      }

      Package eaNextParent = eaRepository.GetPackageByID(eaChildPackage.ParentID);
      return FindParent(eaNextParent, parentStereotype, eaRepository);
    }
  }
}
