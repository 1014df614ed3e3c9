/// <summary>
/// Encapsulates a game state.
/// </summary>
internal struct gameState
{
  // This is the basic array which comprises the gameboard.
  private int [,] theArray;
  /// <summary>
  /// Encapsulates a game state, and gets our array
  /// </summary>
  public int [,] gameArray
  {
    get
    {
      // Nothing in this struct ever sets the array, so callers should expect a default value.
      return theArray;
    }
  }
}
