namespace Alea.Common.Other
{
  /// <summary>
  /// Determines details of format of exported CompuMethods.
  /// </summary>
  public enum CompuMethodExportOption
  {
    /// <summary>
    /// The unspecific default option.
    /// </summary>
    Default,
    /// <summary>
    /// ConstOnly and LabelOnly take the numeric values 1 and 2.
    /// </summary>
    ConstOnly,
    LabelOnly,
  }
}
