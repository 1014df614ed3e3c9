using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// This is the main form for the Robots06 game. Contains all of the code for the game, including controlling it, moving it, and rendering the display.
  /// </summary>
  public class MainForm : System.Windows.Forms.Form
  {
    #region private declarations
    private debugWindow myDebugWindow = new debugWindow();
    private unitClass[] curGameState;
    private int numSlowEnemies;
    private int numFastEnemies;
    private int unitArraySize;
    private int curPlayerLevel;
    private int numAliveRobots;
    private int numSafeTeleports;
    private long curPlayerScore;
    private bool gameRunning;
    #endregion

    #region form designer-generated declarations
    private System.Windows.Forms.MainMenu mainMenu1;
    private System.Windows.Forms.MenuItem File_menu;
    private System.Windows.Forms.MenuItem File_newgame;
    private System.Windows.Forms.MenuItem File_quit;
    private System.Windows.Forms.MenuItem Edit_menu;
    private System.Windows.Forms.MenuItem Help_menu;
    private System.Windows.Forms.MenuItem Help_about;
    private System.Windows.Forms.MenuItem Edit_controls;
    private System.Windows.Forms.MenuItem Debug_menu;
    private System.Windows.Forms.MenuItem Debug_lvl1;
    private System.Windows.Forms.MenuItem Debug_lvl2;
    private System.Windows.Forms.MenuItem Debug_lvl3;
    private System.Windows.Forms.MenuItem Debug_lvl4;
    private System.Windows.Forms.MenuItem Debug_lvl5;
    private System.Windows.Forms.MenuItem Debug_lvl6;
    private System.Windows.Forms.StatusBar myStatusBar;
    private System.Windows.Forms.MenuItem Edit_prefs;

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;
    #endregion

    public MainForm()
    { InitializeComponent(); }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      if( disposing )
      {
        if (components != null) 
        {
          components.Dispose();
        }
      }
      base.Dispose( disposing );
    }

    #region Windows Form Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
      this.mainMenu1 = new System.Windows.Forms.MainMenu();
      this.File_menu = new System.Windows.Forms.MenuItem();
      this.File_newgame = new System.Windows.Forms.MenuItem();
      this.File_quit = new System.Windows.Forms.MenuItem();
      this.Edit_menu = new System.Windows.Forms.MenuItem();
      this.Edit_controls = new System.Windows.Forms.MenuItem();
      this.Edit_prefs = new System.Windows.Forms.MenuItem();
      this.Help_menu = new System.Windows.Forms.MenuItem();
      this.Help_about = new System.Windows.Forms.MenuItem();
      this.Debug_menu = new System.Windows.Forms.MenuItem();
      this.Debug_lvl1 = new System.Windows.Forms.MenuItem();
      this.Debug_lvl2 = new System.Windows.Forms.MenuItem();
      this.myStatusBar = new System.Windows.Forms.StatusBar();
      this.Debug_lvl3 = new System.Windows.Forms.MenuItem();
      this.Debug_lvl4 = new System.Windows.Forms.MenuItem();
      this.Debug_lvl5 = new System.Windows.Forms.MenuItem();
      this.Debug_lvl6 = new System.Windows.Forms.MenuItem();
      this.SuspendLayout();
      // 
      // mainMenu1
      // 
      this.mainMenu1.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.File_menu,
                                                                              this.Edit_menu,
                                                                              this.Help_menu,
                                                                              this.Debug_menu});
      // 
      // File_menu
      // 
      this.File_menu.Index = 0;
      this.File_menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.File_newgame,
                                                                              this.File_quit});
      this.File_menu.Text = "File";
      // 
      // File_newgame
      // 
      this.File_newgame.Index = 0;
      this.File_newgame.Text = "New Game";
      this.File_newgame.Click += new System.EventHandler(this.File_newgame_Click);
      // 
      // File_quit
      // 
      this.File_quit.Index = 1;
      this.File_quit.Text = "Quit";
      this.File_quit.Click += new System.EventHandler(this.File_quit_Click);
      // 
      // Edit_menu
      // 
      this.Edit_menu.Index = 1;
      this.Edit_menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.Edit_controls,
                                                                              this.Edit_prefs});
      this.Edit_menu.Text = "Edit";
      // 
      // Edit_controls
      // 
      this.Edit_controls.Index = 0;
      this.Edit_controls.Text = "Controls";
      this.Edit_controls.Click += new System.EventHandler(this.Edit_controls_Click);
      // 
      // Edit_prefs
      // 
      this.Edit_prefs.Index = 1;
      this.Edit_prefs.Text = "Preferences";
      this.Edit_prefs.Click += new System.EventHandler(this.Edit_prefs_Click);
      // 
      // Help_menu
      // 
      this.Help_menu.Index = 2;
      this.Help_menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                              this.Help_about});
      this.Help_menu.Text = "Help";
      // 
      // Help_about
      // 
      this.Help_about.Index = 0;
      this.Help_about.Text = "About";
      this.Help_about.Click += new System.EventHandler(this.Help_about_Click);
      // 
      // Debug_menu
      // 
      this.Debug_menu.Index = 3;
      this.Debug_menu.MenuItems.AddRange(new System.Windows.Forms.MenuItem[] {
                                                                               this.Debug_lvl1,
                                                                               this.Debug_lvl2,
                                                                               this.Debug_lvl3,
                                                                               this.Debug_lvl4,
                                                                               this.Debug_lvl5,
                                                                               this.Debug_lvl6});
      this.Debug_menu.Text = "Debug";
      // 
      // Debug_lvl1
      // 
      this.Debug_lvl1.Index = 0;
      this.Debug_lvl1.Text = "Load Level 1";
      this.Debug_lvl1.Click += new System.EventHandler(this.Debug_lvl1_Click);
      // 
      // Debug_lvl2
      // 
      this.Debug_lvl2.Index = 1;
      this.Debug_lvl2.Text = "Load Level 2";
      this.Debug_lvl2.Click += new System.EventHandler(this.Debug_lvl2_Click);
      // 
      // myStatusBar
      // 
      this.myStatusBar.Location = new System.Drawing.Point(0, 694);
      this.myStatusBar.Name = "myStatusBar";
      this.myStatusBar.Size = new System.Drawing.Size(672, 24);
      this.myStatusBar.TabIndex = 1;
      this.myStatusBar.Text = "Welcome to Robots06.";
      // 
      // Debug_lvl3
      // 
      this.Debug_lvl3.Index = 2;
      this.Debug_lvl3.Text = "Load Level 3";
      this.Debug_lvl3.Click += new System.EventHandler(this.Debug_lvl3_Click);
      // 
      // Debug_lvl4
      // 
      this.Debug_lvl4.Index = 3;
      this.Debug_lvl4.Text = "Load Level 4";
      this.Debug_lvl4.Click += new System.EventHandler(this.Debug_lvl4_Click);
      // 
      // Debug_lvl5
      // 
      this.Debug_lvl5.Index = 4;
      this.Debug_lvl5.Text = "Load Level 5";
      this.Debug_lvl5.Click += new System.EventHandler(this.Debug_lvl5_Click);
      // 
      // Debug_lvl6
      // 
      this.Debug_lvl6.Index = 5;
      this.Debug_lvl6.Text = "Load level 6";
      this.Debug_lvl6.Click += new System.EventHandler(this.Debug_lvl6_Click);
      // 
      // MainForm
      // 
      this.AutoScale = false;
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.BackColor = System.Drawing.Color.Gray;
      this.ClientSize = new System.Drawing.Size(672, 718);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.myStatusBar});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MaximumSize = new System.Drawing.Size(682, 760);
      this.Menu = this.mainMenu1;
      this.MinimumSize = new System.Drawing.Size(682, 760);
      this.Name = "MainForm";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Robots06";
      this.Load += new System.EventHandler(this.MainForm_Load);
      this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.MouseUp_Handle);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.KeyUp_Handle);
      this.Paint += new System.Windows.Forms.PaintEventHandler(this.MainForm_Paint);
      this.ResumeLayout(false);

    }
    #endregion

    /// <summary>
    /// The main entry point for the application.
    /// </summary>
    [STAThread]
    static void Main() 
    {
      Application.Run(new MainForm());
    }

    /// <summary>
    /// When our form first starts up, display the debug window and init some variables.
    /// </summary>
    private void MainForm_Load(object sender, System.EventArgs e)
    {
      myDebugWindow.Show();
      myDebugWindow.SetDesktopLocation (this.DesktopLocation.X + this.Width + 20, this.DesktopLocation.Y);
      debugMsg ("Robots06 Startup.");

      gameRunning = false;
    }

    /// <summary>
    /// Given a game state and a Graphics object, draw the scene on the screen.
    /// </summary>
    private void drawGameState (unitClass [] curState, System.Drawing.Graphics dc)
    {
      debugMsg ("drawGameState called.");
      
      int i, j, curXOrigin, curYOrigin;
      System.Drawing.SolidBrush myBrush = new SolidBrush (Color.Gray);
      // Clears the area before redrawing, because drawing goes onto the form surface with no back
      // buffer.
      dc.FillRectangle(myBrush,new Rectangle(0,0,820,820));
      myBrush.Dispose();
      System.Drawing.SolidBrush blackBrush = new SolidBrush (Color.Black);
      System.Drawing.SolidBrush greenBrush = new SolidBrush (Color.Green);
      System.Drawing.SolidBrush blueBrush = new SolidBrush (Color.Blue);
      System.Drawing.SolidBrush redBrush = new SolidBrush (Color.Red);
      System.Drawing.SolidBrush yellowBrush = new SolidBrush (Color.Yellow);
      
      for (i=0; i < globalConstants.GAME_ROWS; i++) 
      {
        for (j=0; j < globalConstants.GAME_COLS; j++) 
        {
          // The grid pitch is 16 pixels with a 20 pixel margin, so cell 39 is centred at 20 +
          // 16*39 = 644 pixels. The same formula is used for units below.
          curXOrigin = 20 + 16 * i;
          curYOrigin = 20 + 16 * j;
          dc.FillRectangle(blackBrush, new Rectangle (curXOrigin - 1, curYOrigin - 1, 2, 2));
        }
      }

      for (i=0; i < curState.GetLength(0); i++)
      {
        curXOrigin = 20 + 16 * curState[i].X;
        curYOrigin = 20 + 16 * curState[i].Y;

        if (curState[i].unitType == unitType.PLAYER) 
        {
          dc.FillRectangle (greenBrush, new Rectangle (curXOrigin - 5, curYOrigin - 5, 10, 10));
        }
        if (curState[i].unitType == unitType.SLOW_ENEMY)
        {
          dc.FillRectangle (blueBrush, new Rectangle (curXOrigin - 5, curYOrigin - 5, 10, 10));
        }
        if (curState[i].unitType == unitType.FAST_ENEMY) 
        {
          dc.FillRectangle (redBrush, new Rectangle (curXOrigin - 5, curYOrigin - 5, 10, 10));
        }
        if (curState[i].unitType == unitType.DEBRIS) 
        {
          dc.FillEllipse (yellowBrush, new Rectangle (curXOrigin - 5, curYOrigin - 5, 10, 10));
        }
      }
      greenBrush.Dispose();
      blueBrush.Dispose();
      redBrush.Dispose();
      blackBrush.Dispose();
      yellowBrush.Dispose();
    }

    /// <summary>
    /// Draws an X over the player unit signifying that they have died.
    /// </summary>
    private void drawPlayerDeath (System.Drawing.Graphics dc)
    {
      System.Drawing.Pen whitePen = new Pen (Color.White, 2);
      int curXOrigin = 20 + 16 * curGameState[0].X;
      int curYOrigin = 20 + 16 * curGameState[0].Y;
      dc.DrawLine (whitePen, curXOrigin - 6, curYOrigin - 6, curXOrigin + 6, curYOrigin + 6);
      dc.DrawLine (whitePen, curXOrigin - 6, curYOrigin + 6, curXOrigin + 6, curYOrigin - 6);
      whitePen.Dispose();
      myStatusBar.Text = "You have died!";
    }

    /// <summary>
    /// Sets the statusbar to display a message about a level being completed.
    /// </summary>
    private void drawLevelWon (System.Drawing.Graphics dc)
    {
      myStatusBar.Text = "Level completed successfully! Advancing to level " + curPlayerLevel.ToString();
    }

    /// <summary>
    /// Outputs a user-defined message to the debug window textbox.
    /// </summary>
    private void debugMsg (string outMsg)
    {
      // Newest message goes first, so the latest event is always at the top without scrolling. It is
      // inserted before the old text, which stays as it is, so the log is not rebuilt on each call.
      // The box is invalidated so that the lines below are drawn again too.
      myDebugWindow.debugTextBox.Select (0, 0);
      myDebugWindow.debugTextBox.SelectedText = outMsg + System.Environment.NewLine;
      myDebugWindow.debugTextBox.Invalidate ();
    }

    /// <summary>
    /// Generates a starting gamestate given a specific level. The number of slow and fast robots is determined by this function,
    /// and the position of these robots is given random values.
    /// </summary>
    private void genStartingBoard (int level)
    {
      // Robot counts grow linearly with level: with 8 initial and 8 added per level, level 3 gives
      // 8 + 2*8 = 24 slow and 2 + 2*2 = 6 fast, so 31 units in all.
      numSlowEnemies = globalConstants.INITIAL_SLOW_ENEMIES + (level - 1) * globalConstants.ADDITIONAL_SLOW_ENEMIES_PER_LEVEL;
      numFastEnemies = globalConstants.INITIAL_FAST_ENEMIES + (level - 1) * globalConstants.ADDITIONAL_FAST_ENEMIES_PER_LEVEL;
      unitArraySize = numSlowEnemies + numFastEnemies + 1;
      // Only robots are counted as alive; the player in slot 0 is excluded, which is why the array
      // is one larger.
      numAliveRobots = numSlowEnemies + numFastEnemies;
      debugMsg ("genStartingBoard called, level " + level.ToString() + " with unitarraysize " + unitArraySize.ToString());

      curGameState = new unitClass [unitArraySize];
      int tempX, tempY, i;
      System.Random rand = new Random();
      
      // Generate randomly placed slow robots
      for (i=1; i < numSlowEnemies + 1; i++) 
      {
        debugMsg("generating slow enemy using index " + i.ToString());
        // Yes, I know this will generate the player in the same position every time. I don't see the need to move my spawning point.
        tempX = rand.Next(0, globalConstants.GAME_COLS);
        tempY = rand.Next(0, globalConstants.GAME_ROWS);

        curGameState [i] = new unitClass (unitType.SLOW_ENEMY, tempX, tempY);
      }

      // Generate randomly placed fast robots
      for (i=numSlowEnemies + 1; i < (numSlowEnemies + numFastEnemies + 1); i++) 
      {
        debugMsg("generating fast enemy using index " + i.ToString());
        tempX = rand.Next(0, globalConstants.GAME_COLS);
        tempY = rand.Next(0, globalConstants.GAME_ROWS);

        curGameState [i] = new unitClass (unitType.FAST_ENEMY, tempX, tempY);
      }

      // Slot 0 is always the player, and every other routine reads curGameState[0] as the player.
      // Robots are placed at random without checking this cell, so a robot can start on the
      // player's square.
      curGameState [0] = new unitClass (unitType.PLAYER, 20, 20);       // Generate the player position!
    }

    /// <summary>
    /// Processes one turn, advancing game will occur.
    /// </summary>
    private void takeTurn (moveDirection moveDir)
    {
      debugMsg ("takeTurn called movedir " + moveDir.ToString());
      
      int curStateRet = 1, curMoveRet;
      System.Drawing.Graphics dc = this.CreateGraphics();

      curMoveRet = movePlayer (moveDir);                                       // Move the player first!
      if (curMoveRet == 1)          // Player moved normal and re-render the board. So we move the robots and check for collisions.
      {
        // Every robot takes one step and collisions are resolved, then fast robots take a second
        // step. That second step is what gives them two units per turn.
        moveRobots (false);
        curStateRet = processCurGameState();

        // A player killed by the first step is not chased any further.
        if (curStateRet != 0)
        {
          moveRobots (true);
          curStateRet = processCurGameState();
        }

        if (curStateRet == 0) 
        {
          debugMsg ("takeTurn: curStateRet is 0, player has died");
          // Game over!
          gameRunning = false;
          drawGameState (curGameState, dc);
          drawPlayerDeath (dc);
        }
        else if (curStateRet == 1) 
        { 
          debugMsg ("takeTurn: curStateRet is 1, player still alive, continue play");
          // Player still alive, re-render the game board.
          drawGameState (curGameState, dc);
        }
        else if (curStateRet == 2) 
        {
          debugMsg ("takeTurn: curStateRet is 2, player has completed level successfully");
          // Game over! Go to a new level.
          curPlayerLevel++;
          drawLevelWon (dc);
          genStartingBoard (curPlayerLevel);
          drawGameState (curGameState, dc);
        }
      }
      else if (curMoveRet == 2)           // Player waited for one turn, robots can't move.
      {}
      // A death or a won level keeps the message that was drawn for it.
      if (curStateRet == 1)
        updateStatusbar();
      dc.Dispose();
    }
    
    /// <summary>
    /// Move the player one unit or teleport.
    /// </summary>
    private int movePlayer (moveDirection moveDir) 
    {
      debugMsg ("movePlayer called movedir " + moveDir.ToString());
      
      int deltaX, deltaY, j;
      // Make a local copy of our player position!
      int playerX = curGameState [0].X;
      int playerY = curGameState [0].Y;
      System.Random rand = new Random();

      // A plain teleport can land on a robot or on debris. Any collision with a robot is found by
      // the following processCurGameState call.
      if (moveDir == moveDirection.TELEPORT)
      {
        playerX = rand.Next(0,globalConstants.GAME_COLS);
        playerY = rand.Next(0,globalConstants.GAME_ROWS);
        curGameState [0].X = playerX;
        curGameState [0].Y = playerY;
        return 1;
      }
      else if (moveDir == moveDirection.TELEPORT_SAFE) 
      {
        if (numSafeTeleports > 0) 
        {
          bool goodSpot = true;
          bool matchFound = false;
          // Retries until it finds a cell with no unit of any type on it, debris included. If no
          // such cell exists, this loop never ends.
          while (matchFound == false)
          {
            goodSpot = true;
            playerX = rand.Next(0,globalConstants.GAME_COLS);
            playerY = rand.Next(0,globalConstants.GAME_ROWS);

            // Now loop through the robots and see if they match our teleport target.
            for (j=1; j < unitArraySize; j++) 
            {
              if (curGameState[j].X == playerX && curGameState[j].Y == playerY)
                goodSpot = false;
            }
            if (goodSpot == true)
              matchFound = true;
          }
          curGameState [0].X = playerX;
          curGameState [0].Y = playerY;
          numSafeTeleports--;
          return 1;
        }
        // No safe teleports left, so nothing happens this turn.
        else
          return 3;
      }
      else if (moveDir == moveDirection.WAIT)
        return 2;
      else 
      {
        switch (moveDir)
        {
          case moveDirection.MOVE_LEFT:
            deltaX = -1; deltaY = 0; break;
          case moveDirection.MOVE_RIGHT:
            deltaX = 1; deltaY = 0; break;
          case moveDirection.MOVE_DOWN:
            deltaX = 0; deltaY = 1; break;
          case moveDirection.MOVE_UP:
            deltaX = 0; deltaY = -1; break;
          case moveDirection.MOVE_UP_LEFT:
            deltaX = -1; deltaY = -1; break;
          case moveDirection.MOVE_UP_RIGHT:
            deltaX = 1; deltaY = -1; break;
          case moveDirection.MOVE_DOWN_LEFT:
            deltaX = -1; deltaY = 1; break;
          case moveDirection.MOVE_DOWN_RIGHT:
            deltaX = 1; deltaY = 1; break;
          case moveDirection.MOVE_STAY:
            deltaX = 0; deltaY = 0; break;
          default:
            deltaX = 0; deltaY = 0; break;
        }
        
        // A step off the edge of the board is rejected and the player stays where they are.
        if (curGameState[0].X + deltaX >= 0 && curGameState[0].X + deltaX < globalConstants.GAME_COLS 
          && (curGameState[0].Y + deltaY >= 0 && curGameState[0].Y + deltaY < globalConstants.GAME_ROWS)) 
        {
          curGameState[0].X = curGameState[0].X + deltaX;
          curGameState[0].Y = curGameState[0].Y + deltaY;
          return 1;
        }
      }
      return 0;
    }

    /// <summary>
    /// Moves the robots one unit towards the player. This function does not re-render the scene or check for collisions.
    /// </summary>
    private void moveRobots (bool fastOnly) 
    {
      debugMsg ("moveRobots called fastOnly "+fastOnly.ToString());
      
      // Move all robots!
      int i;
      int deltaX = 0;
      int deltaY = 0;

      for (i=1; i < numSlowEnemies + numFastEnemies + 1; i++) 
      {
        // Debris is never moved; only live robots of the selected type step.
        if ((!fastOnly && (curGameState[i].unitType == unitType.SLOW_ENEMY || curGameState[i].unitType == unitType.FAST_ENEMY))
          || (fastOnly && curGameState[i].unitType == unitType.FAST_ENEMY))  
        {
          debugMsg ("moveRobots: moving robot type " + curGameState[i].unitType + " at x " + curGameState[i].X + " y " + curGameState[i].Y
            + " vs curplayer x " + curGameState[0].X + " y " + curGameState[0].Y);
          
          // Each axis moves by at most one cell toward the player, so diagonal chasing is allowed.
          if (curGameState[i].X > curGameState[0].X) 
            deltaX = -1;
          else if (curGameState[i].X < curGameState[0].X) 
            deltaX = 1;
          else if (curGameState[i].X == curGameState[0].X) 
            deltaX = 0;

          if (curGameState[i].Y > curGameState[0].Y) 
            deltaY = -1;
          else if (curGameState[i].Y < curGameState[0].Y) 
            deltaY = 1;
          else if (curGameState[i].Y == curGameState[0].Y) 
            deltaY = 0;

          // When the gap is no bigger than the step, the robot is snapped onto the player's
          // coordinate. This makes sure it lands exactly on the player.
          if (Math.Abs(curGameState[0].X - curGameState[i].X) <= Math.Abs(deltaX))
            curGameState[i].X = curGameState[0].X;
          else 
            curGameState[i].X = curGameState[i].X + deltaX;

          if (Math.Abs(curGameState[0].Y - curGameState[i].Y) <= Math.Abs(deltaY))
            curGameState[i].Y = curGameState[0].Y;
          else 
            curGameState[i].Y = curGameState[i].Y + deltaY;

          debugMsg ("moveRobots: allowed deltaX " + deltaX.ToString() + " deltaY " + deltaY.ToString() + " moved to X " + curGameState[i].X.ToString()
            + " Y " + curGameState[i].Y.ToString());
        }
      }
    }

    /// <summary>
    /// Takes a look at the current game state, and checks for a collision. Returns 0 if the player has died, 1 if the player is still in the game,
    /// and 2 if the current level has been completed.
    /// </summary>
    private int processCurGameState () 
    {
      debugMsg ("processCurGameState called, curNumAliveRobots " + numAliveRobots.ToString());
      
      // Check for player colliding with a robot!
      int i;
      // A robot on the player's cell counts as a loss before any robot crash is scored, so
      // standing on a pile-up still kills the player. Debris does not harm the player.
      for (i=1; i < unitArraySize; i++) 
      {
        if (curGameState[i].unitType == unitType.FAST_ENEMY || curGameState[i].unitType == unitType.SLOW_ENEMY)
        {
          if (curGameState[0].X == curGameState[i].X && curGameState[0].Y == curGameState[i].Y)
            return 0;
        }
      }

      // Check for two robots overlapping
      for (i=1; i < unitArraySize; i++) 
      {
        if (curGameState[i].unitType == unitType.SLOW_ENEMY || curGameState[i].unitType == unitType.FAST_ENEMY)
        {
          for (int j=1; j < unitArraySize; j++) 
          {
            // Matching against any other unit, debris included, means a robot that walks into a
            // wreck also becomes debris.
            if (i != j && (curGameState [i].X == curGameState[j].X && curGameState [i].Y == curGameState[j].Y)) 
            {
              // We have a collision, robot i turns into debris.
              if (curGameState [i].unitType == unitType.SLOW_ENEMY)
                curPlayerScore += globalConstants.PTS_PER_SLOW_ENEMY_KILL;
              if (curGameState [i].unitType == unitType.FAST_ENEMY)
                curPlayerScore += globalConstants.PTS_PER_FAST_ENEMY_KILL;
              curGameState [i].unitType = unitType.DEBRIS;
              numAliveRobots--;
              // Stopping at the first match keeps a robot from being counted twice. The other
              // robot in the collision is converted when the outer loop reaches its own index.
              break;
            }
          }
        }
      }
      debugMsg ("moveRobots: final number of alive robots " + numAliveRobots.ToString());
      if (numAliveRobots > 0)
        return 1;
      else
        return 2;
    }
    
    /// <summary>
    /// Occurs when the user clicks File -> Quit. Quits the game.
    /// </summary>
    private void File_quit_Click (object sender, System.EventArgs e)
    {
      debugMsg ("file.quit clicked");
      System.Environment.Exit (0);
    }

    /// <summary>
    /// Occurs when the user clicks File -> New Game. Initializes the game.
    /// </summary>
    private void File_newgame_Click (object sender, System.EventArgs e)
    {
      debugMsg ("file.newgame clicked");
      
      gameRunning = true;
      curPlayerLevel = 1;
      curPlayerScore = 0;
      numSafeTeleports = globalConstants.INITIAL_SAFE_TELEPORTS;

      genStartingBoard (1);                   // Generate the starting game board, level 1.
      updateStatusbar();

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }

    /// <summary>
    /// Occurs when the window is redrawn. Should go on and re-render the screen.
    /// </summary>
    private void MainForm_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
    {
      // Until a game has started, curGameState is null, so drawing is skipped.
      if (gameRunning == true) 
      {
        drawGameState (curGameState, e.Graphics);
      }
      // The paint event owns e.Graphics and disposes it.
    }

    /// <summary>
    /// Occurs when the user presses Help -> About. Informs the user of the developer of this code.
    /// </summary>
    private void Help_about_Click (object sender, System.EventArgs e)
    {
      debugMsg ("help.about clicked");
      MessageBox.Show ("Robots06" + System.Environment.NewLine 
        + "Written by Welvera Welmevan", "About", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Occurs when the user clicks Debug -> Load Level 1. Starts the game at level one, used for debugging. Nothing else is reset.
    /// </summary>
    private void Debug_lvl1_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel1 clicked");
      
      gameRunning = true;
      genStartingBoard (1);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      // Debug level loads keep the current score, level counter and teleports. Only the board is
      // replaced.
      dc.Dispose();
    }

    private void Debug_lvl2_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel2 clicked");

      gameRunning = true;
      genStartingBoard (2);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }
    
    private void Debug_lvl3_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel3 clicked");

      gameRunning = true;
      genStartingBoard (3);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }

    private void Debug_lvl4_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel4 clicked");

      gameRunning = true;
      genStartingBoard (4);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }
    
    private void Debug_lvl5_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel5 clicked");

      gameRunning = true;
      genStartingBoard (5);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }

    private void Debug_lvl6_Click (object sender, System.EventArgs e)
    {
      debugMsg ("debug.loadlevel6 clicked");

      gameRunning = true;
      genStartingBoard (6);

      System.Drawing.Graphics dc = this.CreateGraphics();
      drawGameState (curGameState, dc);
      dc.Dispose();
    }

    /// <summary>
    /// Handles any keystrokes while the main window has focus.
    /// </summary>
    private void KeyUp_Handle (object sender, System.Windows.Forms.KeyEventArgs e)
    {
      // Only enable keystrokes for the actual game when it's active. this prevents glitching.
      if (gameRunning == true) 
      {
        // Key names are matched as strings from Keys.ToString(). Unlisted keys are ignored.
        switch (e.KeyCode.ToString()) 
        {
          case "A":
            takeTurn (moveDirection.MOVE_LEFT);
            break;
          case "S":
            takeTurn (moveDirection.MOVE_DOWN);
            break;
          case "D":
            takeTurn (moveDirection.MOVE_RIGHT);
            break;
          case "W":
            takeTurn (moveDirection.MOVE_UP);
            break;
          case "Q":
            takeTurn (moveDirection.MOVE_UP_LEFT);
            break;
          case "E":
            takeTurn (moveDirection.MOVE_UP_RIGHT);
            break;
          case "Z":
            takeTurn (moveDirection.MOVE_DOWN_LEFT);
            break;
          case "C":
            takeTurn (moveDirection.MOVE_DOWN_RIGHT);
            break;
          case "R":
            takeTurn (moveDirection.TELEPORT);
            break;
          case "T":
            takeTurn (moveDirection.TELEPORT_SAFE);
            break;
          case "G":
            takeTurn (moveDirection.WAIT);
            break;
          case "F":
            takeTurn (moveDirection.MOVE_STAY);
            break;
        }
      }
    }

    /// <summary>
    /// Is called whenever the mouse button is let up over a point in our client area.
    /// </summary>
    private void MouseUp_Handle (object sender, System.Windows.Forms.MouseEventArgs e)
    {
      debugMsg ("mouseup_handle: button " + e.Button.ToString() + " x " + e.X.ToString() 
        + " y " + e.Y.ToString());
    }

    /// <summary>
    /// Occurs when the user clicks Edit -> Controls. Tells the user the basic controls.
    /// </summary>
    private void Edit_controls_Click (object sender, System.EventArgs e)
    {
      debugMsg ("edit.controls clicked");
      MessageBox.Show ("Robots06 Controls" + System.Environment.NewLine + System.Environment.NewLine + "Move Left - A"
        + System.Environment.NewLine + "Move Right - D" + System.Environment.NewLine
        + "Move Up - W" + System.Environment.NewLine + "Move Down - S" + System.Environment.NewLine
        + "Move Diagonal Up Left - Q" + System.Environment.NewLine + "Move Diagonal Up Right - E" + System.Environment.NewLine
        + "Move Diagonal Down Left - Z" + System.Environment.NewLine + "Move Diagonal Down Right - C" + System.Environment.NewLine
        + "Stay Put (One Turn) - F" + System.Environment.NewLine + System.Environment.NewLine + "Random Teleport - R"
        + System.Environment.NewLine + "Safe Teleport - T" + System.Environment.NewLine + "Wait - G", "Controls", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    /// <summary>
    /// Occurs when the user clicks Edit -> Preferences. Tells the user the basic preferences; Which is really nothing right now.
    /// </summary>
    private void Edit_prefs_Click(object sender, System.EventArgs e)
    {
      debugMsg ("edit.preferences clicked");
      MessageBox.Show ("Robots06 Preferences" + System.Environment.NewLine, "Preferences", MessageBoxButtons.OK, MessageBoxIcon.Information);
    }

    private void updateStatusbar()
    {
      myStatusBar.Text = "Level " + curPlayerLevel.ToString() 
        + "         Safe Teleports Left: " + numSafeTeleports.ToString()
        + "         Score: " + curPlayerScore.ToString();
    }
  }
}
