namespace Alea.Common.Other
{
  /// <summary>
  /// Describes how important a checker finding is.
  /// </summary>
  public enum Severity
  {
    /// <summary>
    /// For informational purposes only.
    /// </summary>
    Information,

    /// <summary>
    /// Requires attention by a domain expert and eventually immediate action.
    /// </summary>
    Warning,

    /// <summary>
    /// Demands immediate corrective action.
    /// </summary>
    Error,
  }

  /// <summary>
  /// Describes a model checker finding. A checker finding consists of a
  /// severity (Information, Warning or Error) and a text message (a string).
  /// </summary>
  public struct CheckerFinding
  {
    /// <summary>
    /// The severity of the finding.
    /// </summary>
    public Severity Severity;

    /// <summary>
    /// The message of the finding.
    /// </summary>
    public string Message;
  }
}
