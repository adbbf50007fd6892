namespace Alea.Common.EaTools
{
  /// <summary>
  /// Recently used file paths that are remembered.
  /// </summary>
  public enum RecentFilePath
  {
    /// <summary>
    /// ArxmlImport is the first member, so it is the default value.
    /// </summary>
    ArxmlImport,
    ALRteXmlImport,
    ALRteXmlExport,
  }
}
