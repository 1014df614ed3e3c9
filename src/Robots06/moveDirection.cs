using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// Describes a move direction.
  /// </summary>
  public enum moveDirection
  {
    /// <summary>
    /// Move direction of down
    /// </summary>
    MOVE_DOWN,
    /// <summary>
    /// Move direction of up
    /// </summary>
    MOVE_UP,
    /// <summary>
    /// Move direction of left
    /// </summary>
    MOVE_LEFT,
    /// <summary>
    /// Move direction of right
    /// </summary>
    MOVE_RIGHT,
    /// <summary>
    /// Move direction of up and to the right
    /// </summary>
    MOVE_UP_RIGHT,
    /// <summary>
    /// Move direction of up and to the left
    /// </summary>
    MOVE_UP_LEFT,
    /// <summary>
    /// Move direction of down and to the right
    /// </summary>
    MOVE_DOWN_RIGHT,
    /// <summary>
    /// Move direction of down and to the left
    /// </summary>
    MOVE_DOWN_LEFT,
    /// <summary>
    /// Move direction of none. This is used for the Stay direction, which moves the player zero units.
    /// </summary>
    MOVE_STAY,
    /// <summary>
    /// Move direction of teleport. This is the regular teleport maneuver.
    /// </summary>
    TELEPORT,
    /// <summary>
    /// Move direction of safe teleport. This teleport never lands the player on another unit.
    /// This move is limited and a certain number are given at the start of a game.
    /// </summary>
    TELEPORT_SAFE,
    /// <summary>
    /// Move direction of wait. Nothing moves during this turn.
    /// </summary>
    WAIT
  }
}
