using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// Describes a unit.
  /// </summary>
  public class unitClass
  {
    /// <summary>
    /// The type of unit this class describes. Should be unitType.EMPTY_SPOT, unitType.PLAYER, unitType.SLOW_ENEMY, unitType.FAST_ENEMY, or unitType.DEBRIS.
    /// </summary>
    public int unitType;
    /// <summary>
    /// The X position of the unit.
    /// </summary>
    public int X;
    /// <summary>
    /// The Y position of the unit.
    /// </summary>
    public int Y;

    /// <summary>
    /// Takes the unit type and grid position as given, with no range or type checks.
    /// </summary>
    public unitClass(int inpUnitType, int inpX, int inpY)
    {
      // The field shares its name with the unitType constants class, so inside this class the name
      // refers to the field.
      unitType = inpUnitType;
      X = inpX;
      Y = inpY;
    }
  }
}
