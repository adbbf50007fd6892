namespace Alea.UseCases.Other.Check
{
  /// <summary>
  /// Determines how to proceed when a check cannot continue.
  /// </summary>
  public enum AbortMode
  {
    /// <summary>
    /// Abort is the first member, so it is the default value.
    /// </summary>
    Abort,
    Skip,
  }
}
