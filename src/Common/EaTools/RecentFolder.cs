namespace Alea.Common.EaTools
{
  /// <summary>
  /// Recently used folders that are remembered.
  /// </summary>
  public enum RecentFolder
  {
    /// <summary>
    /// Arxml is the first member, so it is the default value.
    /// </summary>
    Arxml,
    Visio,
    DxlScriptFilePath,
  }
}
