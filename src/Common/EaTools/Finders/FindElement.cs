/*
 * Searches an EA model tree for elements by stereotype or name. Single-result finders walk
 * depth-first, testing a package's own elements before its subpackages, and return the first hit
 * or null; the FindAll overloads gather every hit in that same order. The export and check
 * collectors pass a fixed stereotype list to the package overload of FindAll, which also descends
 * into elements nested under elements. A separate path queries the repository with SQL instead of
 * walking the tree.
 */
using System.Collections.Generic;
using EA;

namespace  Alea.Common.EaTools.Finders
{
  #pragma warning disable SA1203 //  elements should be one after the other
  using Element = EA.Element;
  using Package = EA.Package;
  #pragma warning restore SA1203

  /// <summary>
  /// Interface class for finding elements
  /// </summary>
  internal abstract class FindElement
  {
    /// <summary>
    /// Matched against FQStereotype with exact, case-sensitive List.Contains; the check set is this
    /// list plus one more entry.
    /// </summary>
    private static readonly List<string> stereotypesForExport = new List<string>()
    {
      "Alea::Base Type",
      "Alea::Compu Method",
      "Alea::Data Constr.",
      "Alea::Impl. Data Type",
      "Alea::Application Array Data Type",
      "Alea::Application Structure Data Type",
      "Alea::Application Primitive Data Type",
      "Alea::Unit",
      "Alea::C/S Port Itf.",
      "Alea::Mode Decl. Grp.",
      "Alea::Mode Sw. Itf.",
      "Alea::S/R Port Itf.",
      "Alea::Trigger Itf.",
      "Alea::Software Element",
      "Alea::Composition",
      "Alea::System",
    };

    /// <summary>
    /// Returns a list of all elements with the stereotypes to be exported, i.e.
    /// FindAll(project, new List&lt;string&gt;()
    ///   {
    ///     "Alea::Base Type",
    ///     "Alea::Compu Method",
    ///     "Alea::Data Constr.",
    ///     "Alea::Impl. Data Type",
    ///     "Alea::Application Array Data Type",
    ///     "Alea::Application Structure Data Type",
    ///     "Alea::Application Primitive Data Type" ,
    ///     "Alea::Unit" ,
    ///     "Alea::C/S Port Itf.",
    ///     "Alea::Mode Decl. Grp.",
    ///     "Alea::Mode Sw. Itf.",
    ///     "Alea::S/R Port Itf.",
    ///     "Alea::Trigger Itf.",
    ///     "Alea::Software Element" ,
    ///     "Alea::Composition",
    ///     "Alea::System",
    ///   }).
    /// </summary>
    /// <param name="project"> EA project. </param>
    /// <returns> List of Elements. </returns>
    public static List<Element> CollectEaElementsForExport(Package project)
    {
      return FindAll(project, stereotypesForExport);
    }

    public static List<Element> CollectEaElementsForCheck(Package project)
    {
      // A fresh list leaves the shared export list unchanged by the Add below.
      var stereotypes = new List<string>();
      stereotypes.AddRange(stereotypesForExport);
      stereotypes.Add("Alea::Software Requirement");
      return FindAll(project, stereotypes);
    }

    /// <summary>
    /// Compares the plain Stereotype property, unlike the FindAll overloads, which use
    /// FQStereotype.
    /// </summary>
    public static Element Find(Package package, string stereotype)
    {
      foreach (Element e in package.Elements)
      {
        if (e.Stereotype == stereotype)
        {
          return e;
        }
      }

      foreach (Package p in package.Packages)
      {
        Element ret = Find(p, stereotype);
        if (ret != null)
        {
          return ret;
        }
      }

      return null;
    }

    /// <summary>
    /// The name must match exactly; with duplicate names, the first one met in the depth-first walk
    /// wins.
    /// </summary>
    public static Element Find(string name, Package parent)
    {
      foreach (Element e in parent.Elements)
      {
        if (e.Name == name)
        {
          return e;
        }
      }

      foreach (Package p in parent.Packages)
      {
        Element ele = Find(name, p);
        if (ele != null)
        {
          return ele;
        }
      }

      return null;
    }

    /// <summary>
    /// Descends only into subpackages, not into elements nested under elements, unlike the list
    /// overload.
    /// </summary>
    public static List<Element> FindAll(Package package, string stereotype)
    {
      var result = new List<Element>();
      foreach (Element e in package.Elements)
      {
        if (e.FQStereotype == stereotype )
        {
          result.Add(e);
        }
      }

      foreach (Package p in package.Packages)
      {
        result.AddRange(FindAll(p, stereotype));
      }

      return result;
    }

    public static List<Element> FindAll(Package eaPackage, List<string> stereotypes)
    {
      var result = new List<Element>();

      // A null package yields an empty list rather than an exception.
      if (eaPackage != null)
      {
        foreach (Element element in eaPackage.Elements)
        {
          if (stereotypes.Contains(element.FQStereotype))
          {
            result.Add(element);
          }

          // Child elements are searched whether or not their parent matched, so a matching child
          // of a matching element appears right after it.
          result.AddRange(FindAll(element, stereotypes));
        }

        foreach (Package package in eaPackage.Packages)
        {
          result.AddRange(FindAll(package, stereotypes));
        }
      }

      return result;
    }

    public static List<Element> FindAll(Element element, List<string> stereotypes, bool recursive = true)
    {
      var result = new List<Element>();
      foreach (Element childElement in element.Elements)
      {
        if (stereotypes.Contains(childElement.FQStereotype))
        {
          result.Add(childElement);
        }

        // When false, only direct children are tested; nested calls use the default true and so
        // reach every depth.
        if (recursive)
        {
          result.AddRange(FindAll(childElement, stereotypes));
        }
      }

      return result;
    }

    internal static List<Element> FindAllOfNormalStereotypeFast(string normalStereotype, EA.Repository eaRepository, Package eaParentPackage = null)
    {
      var listOfElements = new List<Element>();
      // Single quotes are doubled so the stereotype can sit inside a quoted SQL string literal; a
      // null stereotype stays null.
      string escapedStereotype = normalStereotype?.Replace("'", "''");
      EA.Collection eaListOfElements = eaRepository.GetElementSet(string.Format(Alea.Common.Other.Constants.SqlQueryElementsByStereotypeFormat, escapedStereotype), 2);
      foreach (EA.Element element in eaListOfElements)
      {
        // The query covers the whole repository; when a parent package is given, only elements
        // directly in that package are kept, not those in its subpackages.
        if ((eaParentPackage == null || element.PackageID == eaParentPackage.PackageID))
        {
          listOfElements.Add(element);
        }
      }

      return listOfElements;
    }
  }
}
