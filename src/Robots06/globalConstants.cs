using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// Stores global constants which are used throughout the code.
  /// </summary>
  public class globalConstants
  {
    /// <summary>
    /// Sets the number of rows in the gameboard
    /// </summary>
    public const int GAME_ROWS = 40;
    /// <summary>
    /// Sets the number of columns in the gameboard
    /// </summary>
    public const int GAME_COLS = 40;
    /// <summary>
    /// Sets the number of slow enemies for the first level. This number will increase by a constant amount with each
    ///   successive level.
    /// </summary>
    public const int INITIAL_SLOW_ENEMIES = 8;
    /// <summary>
    /// Sets the number of fast enemies for the first level. This number will increase by a constant amount with each
    ///   successive level.
    /// </summary>
    public const int INITIAL_FAST_ENEMIES = 2;
    /// <summary>
    /// Sets the number of slow enemies which are added each level.
    /// </summary>
    public const int ADDITIONAL_SLOW_ENEMIES_PER_LEVEL = 8;
    /// <summary>
    /// Sets the number of fast enemies which are added each level.
    /// </summary>
    public const int ADDITIONAL_FAST_ENEMIES_PER_LEVEL = 2;
    /// <summary>
    /// Sets the number of safe teleports the player is given at the start of each new game.
    /// </summary>
    public const int INITIAL_SAFE_TELEPORTS = 2;
    /// <summary>
    /// Sets the number of safe teleports the player is given each level by taking the Wait action once.
    /// </summary>
    public const int SAFE_TELEPORTS_PER_WAIT_KILL = 1;
    /// <summary>
    /// Sets the number of points awarded for killing a slow enemy.
    /// </summary>
    public const int PTS_PER_SLOW_ENEMY_KILL = 10;
    /// <summary>
    /// Sets the number of points awarded for killing a fast enemy.
    /// </summary>
    public const int PTS_PER_FAST_ENEMY_KILL = 20;
  }
}
