namespace Alea.Common.EaTools
{
  /// <summary>
  /// Kind of file dialog used to choose a file path.
  /// </summary>
  public enum ChooseFilePathType
  {
    /// <summary>
    /// Save is the first member, so it is the default value.
    /// </summary>
    Save,
    Open,
  }
}
