namespace Alea.Common.Other
{
  /// <summary>
  /// Size, position and rotation of a Visio shape.
  /// </summary>
  public struct VisioShapeSizeAndPosition
  {
    /// <summary>
    /// All fields are zero in a default-constructed value.
    /// </summary>
    public int xPos;
    public int yPos;
    public int width;
    public int height;
    public int angle;
  }
}
