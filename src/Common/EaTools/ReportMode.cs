namespace Alea.Common.EaTools
{
  /// <summary>
  /// Determines whether something is reported.
  /// </summary>
  internal enum ReportMode
  {
    /// <summary>
    /// DontReport is the first member, so it is the default value.
    /// </summary>
    DontReport,
    Report,
  }
}
