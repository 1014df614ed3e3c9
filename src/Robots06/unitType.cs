using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// Stores global constants which describe each unit.
  /// </summary>
  public class unitType
  {
    /// <summary>
    /// Number corresponding to an empty spot.
    /// </summary>
    public const int EMPTY_SPOT = 0;
    /// <summary>
    /// Number corresponding to a player unit.
    /// </summary>
    public const int PLAYER = 1;
    /// <summary>
    /// Number corresponding to a robot move only one unit per turn.
    /// </summary>
    public const int SLOW_ENEMY = 2;
    /// <summary>
    /// Number corresponding to a robot move two units per turn.
    /// </summary>
    public const int FAST_ENEMY = 4;
    /// <summary>
    /// Number corresponding to debris. This is the result of robots crashing into each other.
    /// </summary>
    public const int DEBRIS = 8;
  }
}
