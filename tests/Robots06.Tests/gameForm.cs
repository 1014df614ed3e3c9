using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

namespace Robots06.Tests
{
  /// <summary>
  /// The real main window, shown as Main shows it, with the calls a test needs to drive it and read it.
  /// </summary>
  public class gameForm : MainForm
  {
    /// <summary>
    /// Shows the window, so its Load handler opens the debug window.
    /// </summary>
    public gameForm ()
    {
      Show ();
    }

    /// <summary>
    /// Clicks item of menu, both counted from 0 as in the menu bar.
    /// </summary>
    public void click (int menu, int item)
    {
      Menu.MenuItems[menu].MenuItems[item].PerformClick ();
    }

    /// <summary>
    /// Lets a key go, as the keyboard does.
    /// </summary>
    public void key (Keys keyCode)
    {
      OnKeyUp (new KeyEventArgs (keyCode));
    }

    /// <summary>
    /// Lets the left mouse button go at x, y.
    /// </summary>
    public void mouseUp (int x, int y)
    {
      OnMouseUp (new MouseEventArgs (MouseButtons.Left, 1, x, y, 0));
    }

    /// <summary>
    /// Paints the window with dc, which the caller owns, as a repaint does.
    /// </summary>
    public void paint (Graphics dc)
    {
      OnPaint (new PaintEventArgs (dc, ClientRectangle));
    }

    /// <summary>
    /// The status bar's text.
    /// </summary>
    public string status
    {
      get { return Controls[0].Text; }
    }

    /// <summary>
    /// The lines of the debug window, newest first.
    /// </summary>
    public string[] log
    {
      get { return ((debugWindow) field ("myDebugWindow")).debugTextBox.Lines; }
    }

    /// <summary>
    /// The units on the board; slot 0 is the player.
    /// </summary>
    public unitClass[] board
    {
      get { return (unitClass[]) field ("curGameState"); }
    }

    /// <summary>
    /// Puts unit i of the board at x, y with the given type.
    /// </summary>
    public void place (int i, int type, int x, int y)
    {
      board[i] = new unitClass (type, x, y);
    }

    /// <summary>
    /// Reads one of MainForm's private fields.
    /// </summary>
    public object field (string name)
    {
      return typeof (MainForm).GetField (name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue (this);
    }

    /// <summary>
    /// Sets one of MainForm's private fields.
    /// </summary>
    public void setField (string name, object value)
    {
      typeof (MainForm).GetField (name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue (this, value);
    }
  }
}
