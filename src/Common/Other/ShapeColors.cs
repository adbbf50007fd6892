namespace Alea.Common.Other
{
  /// <summary>
  /// Colors of a shape.
  /// </summary>
  public struct ShapeColors
  {
    /// <summary>
    /// Both colors are null in a default-constructed value.
    /// </summary>
    public string BackgroundColor;
    public string TextColor;
  }
}
