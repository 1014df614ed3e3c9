/*
 * Tests that drive the real main window through gameForm, as the keyboard, mouse and menu would,
 * then read back the board slots, the status bar and the debug log. xUnit makes a new instance of
 * the class for each test, so each test gets its own freshly shown window. Most tests first start
 * a game through the menu, which deals a random board, and then overwrite the robot slots with
 * fixed places so that each move has a known result. Dispose tears down both windows after each
 * test.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Robots06.Tests
{
  /// <summary>
  /// One test a job of the game, through the real main window, then the rules the jobs rest on.
  /// </summary>
  public class MainFormTests : IDisposable
  {
    /// <summary>
    /// Robot places on the level-1 board, slots 1 to 8 slow and 9 and 10 fast, where no robot meets
    /// another or the player in the next turns.
    /// </summary>
    private static readonly int[] quiet = { 0,0, 0,2, 0,4, 0,6, 0,8, 0,10, 0,12, 0,14, 39,0, 39,4 };

    /// <summary>
    /// Built once per test. The gameForm constructor shows the window, which also opens the debug
    /// window.
    /// </summary>
    private gameForm form = new gameForm ();

    /// <summary>
    /// Closes both windows.
    /// </summary>
    public void Dispose ()
    {
      ((Form) form.field ("myDebugWindow")).Dispose ();
      // The debug window is fetched through the form's private field, so it has to be read before
      // the form itself is disposed.
      form.Dispose ();
    }

    /// <summary>
    /// Starts a new game through the menu, then puts the robots at the given x, y pairs.
    /// </summary>
    private void newGame (int[] robots)
    {
      // The menu item at 0, 0 deals a fresh level-1 board. Placing afterwards overwrites the dealt
      // robots in slots 1 onwards.
      form.click (0, 0);
      // Each pair of values fills one slot. The 20 values in quiet fill slots 1 to 10, and slot 9
      // reads indices 16 and 17, which gives 39, 0.
      for (int i = 1; i <= robots.Length / 2; i++)
        form.place (i, i <= 8 ? unitType.SLOW_ENEMY : unitType.FAST_ENEMY, robots[2 * i - 2], robots[2 * i - 1]);
    }

    /// <summary>
    /// The quiet places with some robots moved: each change is a slot, then x, then y.
    /// </summary>
    private static int[] quietWith (params int[] changes)
    {
      // Cloning keeps quiet unchanged for the next test.
      int[] robots = (int[]) quiet.Clone ();
      for (int i = 0; i < changes.Length; i += 3)
      {
        // Slot s sits at indices 2s-2 and 2s-1. For example, the change 9, 21, 21 writes indices
        // 16 and 17.
        robots[2 * changes[i] - 2] = changes[i + 1];
        robots[2 * changes[i] - 1] = changes[i + 2];
      }
      return robots;
    }

    /// <summary>
    /// Checks the type and place of the unit in the given slot of the board.
    /// </summary>
    private void assertAt (int slot, int type, int x, int y)
    {
      // Comparing all three values together reports type and place in a single failure.
      Assert.Equal (new[] { type, x, y }, new[] { form.board[slot].unitType, form.board[slot].X, form.board[slot].Y });
    }

    [Fact]
    public void startOpensMainAndDebugWindows ()
    {
      Assert.Equal ("Robots06", form.Text);
      Assert.Equal (new[] { "File", "Edit", "Help", "Debug" }, form.Menu.MenuItems.Cast<MenuItem> ().Select (m => m.Text));
      Assert.Equal ("Welcome to Robots06.", form.status);
      Assert.Equal ("Robots06 Startup.", form.log[0]);
      Form debug = (Form) form.field ("myDebugWindow");
      Assert.True (debug.Visible);
      // The debug window opens to the right of the main window, clear of its right edge.
      Assert.True (debug.Left > form.Left + form.Width);
    }

    [Fact]
    public void newGameDealsLevelOne ()
    {
      form.click (0, 0);
      Assert.Equal ("Level 1         Safe Teleports Left: 2         Score: 0", form.status);
      assertAt (0, unitType.PLAYER, 20, 20);
      Assert.Equal (8, form.board.Count (u => u.unitType == unitType.SLOW_ENEMY));
      Assert.Equal (2, form.board.Count (u => u.unitType == unitType.FAST_ENEMY));
      Assert.Equal ("drawGameState called.", form.log[0]);
    }

    [Fact]
    public void moveStepsPlayerThenSlowRobotsOnceAndFastRobotsTwice ()
    {
      newGame (quiet);
      // D steps the player one cell right. The slow robot at 0, 0 steps diagonally toward it to 1,
      // 1, and the fast robot at 39, 0 takes two steps to 37, 2.
      form.key (Keys.D);
      assertAt (0, unitType.PLAYER, 21, 20);
      assertAt (1, unitType.SLOW_ENEMY, 1, 1);
      assertAt (9, unitType.FAST_ENEMY, 37, 2);
      // F leaves the player where it is, while the robots still close in by one more step.
      form.key (Keys.F);
      assertAt (0, unitType.PLAYER, 21, 20);
      assertAt (1, unitType.SLOW_ENEMY, 2, 2);
    }

    [Fact]
    public void stepOffTheBoardIsRefusedAndNothingMoves ()
    {
      newGame (quiet);
      // At x 0, pressing A would move the player to -1. The whole turn is refused, so the robots
      // stay put as well.
      form.place (0, unitType.PLAYER, 0, 20);
      form.key (Keys.A);
      assertAt (0, unitType.PLAYER, 0, 20);
      assertAt (1, unitType.SLOW_ENEMY, 0, 0);
    }

    [Fact]
    public void robotsThatMeetBecomeDebrisAndScore ()
    {
      // Slots 1 and 2 both step onto 11, 20. The fast robots in slots 9 and 10 meet at 29, 20 on
      // their first step and stop there as debris.
      newGame (quietWith (1, 10, 19, 2, 10, 21, 9, 30, 19, 10, 30, 21));
      form.key (Keys.F);
      assertAt (1, unitType.DEBRIS, 11, 20);
      assertAt (2, unitType.DEBRIS, 11, 20);
      assertAt (9, unitType.DEBRIS, 29, 20);
      assertAt (10, unitType.DEBRIS, 29, 20);
      Assert.Equal ("Level 1         Safe Teleports Left: 2         Score: 60", form.status);
    }

    [Fact]
    public void debrisStaysAndWrecksTheRobotThatReachesIt ()
    {
      // Slots 1 and 2 crash on the first turn. On the second turn, slot 3, starting from 9, 20,
      // reaches the debris at 11, 20.
      newGame (quietWith (1, 10, 19, 2, 10, 21, 3, 9, 20));
      form.key (Keys.F);
      form.key (Keys.F);
      assertAt (1, unitType.DEBRIS, 11, 20);
      assertAt (3, unitType.DEBRIS, 11, 20);
      Assert.EndsWith ("Score: 30", form.status);
    }

    [Fact]
    public void robotOnThePlayerEndsTheGameBeforeTheSecondStep ()
    {
      // Fast robot 9 steps from 21, 21 onto the player at 20, 20. Fast robot 10 then stops after
      // one step, at 29, 20, which shows the turn ended early.
      newGame (quietWith (9, 21, 21, 10, 30, 20));
      form.key (Keys.F);
      assertAt (10, unitType.FAST_ENEMY, 29, 20);
      Assert.Equal ("You have died!", form.status);
      Assert.Single (form.log, "takeTurn: curStateRet is 0, player has died");
      // Once the player is dead, further moves are ignored.
      form.key (Keys.D);
      assertAt (0, unitType.PLAYER, 20, 20);
    }

    [Fact]
    public void lastRobotsCrashingAdvanceTheLevel ()
    {
      // Every robot is paired with a partner two cells away, so all ten meet on the first step.
      // For example, 19, 5 and 21, 5 both land on 20, 6.
      newGame (new[] { 10,19, 10,21, 19,10, 21,10, 19,30, 21,30, 30,19, 30,21, 19,5, 21,5 });
      form.key (Keys.F);
      Assert.Equal ("Level completed successfully! Advancing to level 2", form.status);
      // Level 2 doubles the level-1 counts and puts the player back in the centre.
      Assert.Equal (16, form.board.Count (u => u.unitType == unitType.SLOW_ENEMY));
      Assert.Equal (4, form.board.Count (u => u.unitType == unitType.FAST_ENEMY));
      assertAt (0, unitType.PLAYER, 20, 20);
    }

    [Fact]
    public void teleportMovesThePlayerThenTheRobots ()
    {
      newGame (quiet);
      form.key (Keys.R);
      // The log is newest first, so the lines before the first "takeTurn called" are the ones
      // written after the turn began.
      Assert.Contains ("moveRobots called fastOnly False", form.log.TakeWhile (l => !l.StartsWith ("takeTurn called")));
      Assert.Contains ("movePlayer called movedir TELEPORT", form.log);
    }

    [Fact]
    public void safeTeleportLandsOnTheOnlyFreeCellUntilNoneAreLeft ()
    {
      form.click (0, 0);
      // The player plus debris on every cell except 5, 5 leaves exactly one free cell for a safe
      // teleport.
      unitClass[] full = new unitClass [globalConstants.GAME_COLS * globalConstants.GAME_ROWS];
      full[0] = new unitClass (unitType.PLAYER, 20, 20);
      int i = 1;
      for (int x = 0; x < globalConstants.GAME_COLS; x++)
        for (int y = 0; y < globalConstants.GAME_ROWS; y++)
          if (x != 5 || y != 5)
            full[i++] = new unitClass (unitType.DEBRIS, x, y);
      // The array and the unit counts are replaced together so that the game treats every slot as
      // a unit.
      form.setField ("curGameState", full);
      form.setField ("unitArraySize", full.Length);
      form.setField ("numSlowEnemies", full.Length - 1);
      form.setField ("numFastEnemies", 0);

      form.key (Keys.T);
      assertAt (0, unitType.PLAYER, 5, 5);
      Assert.Equal ("Level 1         Safe Teleports Left: 1         Score: 0", form.status);
      // The second T uses up the last safe teleport. The third still logs a safe-teleport move,
      // and the count stays at 0.
      form.key (Keys.T);
      form.key (Keys.T);
      Assert.Equal ("movePlayer called movedir TELEPORT_SAFE", form.log[0]);
      Assert.Contains ("Safe Teleports Left: 0", form.status);
    }

    [Fact]
    public void waitMovesNothing ()
    {
      newGame (quiet);
      form.key (Keys.G);
      assertAt (0, unitType.PLAYER, 20, 20);
      assertAt (1, unitType.SLOW_ENEMY, 0, 0);
      assertAt (9, unitType.FAST_ENEMY, 39, 0);
    }

    [Fact]
    public void debugLevelDealsItsBoardAndKeepsTheGame ()
    {
      newGame (quietWith (1, 10, 19, 2, 10, 21));
      form.key (Keys.F);
      // Menu 3, item 2 deals a bigger board. The score from the crash earlier in this test, the
      // level and the teleports all carry over.
      form.click (3, 2);
      Assert.Equal (24, form.board.Count (u => u.unitType == unitType.SLOW_ENEMY));
      Assert.Equal (6, form.board.Count (u => u.unitType == unitType.FAST_ENEMY));
      Assert.Equal ("drawGameState called.", form.log[0]);
      Assert.Equal (new object[] { 20L, 1, 2 }, new[] { form.field ("curPlayerScore"), form.field ("curPlayerLevel"), form.field ("numSafeTeleports") });
    }

    [Fact]
    public void mouseUpIsLogged ()
    {
      form.mouseUp (30, 40);
      Assert.Equal ("mouseup_handle: button Left x 30 y 40", form.log[0]);
    }

    [Fact]
    public void repaintDrawsTheBoardAgain ()
    {
      form.click (0, 0);
      // A mouse-up log line comes between repaints, so each Refresh must log drawing again to put
      // it back on top.
      form.mouseUp (1, 1);
      form.Refresh ();
      Assert.Equal ("drawGameState called.", form.log[0]);
      form.mouseUp (1, 1);
      form.Refresh ();
      Assert.Equal ("drawGameState called.", form.log[0]);
      // The paint event's Graphics stays the caller's to use after the board is drawn with it.
      using (Bitmap shot = new Bitmap (660, 660))
      using (Graphics dc = Graphics.FromImage (shot))
      {
        form.paint (dc);
        dc.FillRectangle (Brushes.White, 0, 0, 1, 1);
        // Only pixel 0, 0 was filled afterwards, so the colour at 340, 340 comes from the board
        // drawing.
        Assert.Equal (Color.Green.ToArgb (), shot.GetPixel (340, 340).ToArgb ());
      }
    }

    [Fact]
    public void debugLogPutsTheNewestLineFirst ()
    {
      form.click (0, 0);
      form.mouseUp (1, 1);
      Assert.Equal ("mouseup_handle: button Left x 1 y 1", form.log[0]);
      Assert.Equal ("drawGameState called.", form.log[1]);
      // The log may end in blank lines, so the oldest non-empty line is the startup message.
      Assert.Equal ("Robots06 Startup.", form.log.Last (l => l != ""));
    }
  }
}
