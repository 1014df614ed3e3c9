using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace Robots06
{
  /// <summary>
  /// A window which shows debug statements.
  /// </summary>
  public class debugWindow : System.Windows.Forms.Form
  {
    /// <summary>
    /// Public so the main form can write log lines directly into the box.
    /// </summary>
    public System.Windows.Forms.TextBox debugTextBox;
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.Container components = null;

    /// <summary>
    /// The main form creates one instance and shows it on load.
    /// </summary>
    public debugWindow()
    { InitializeComponent(); }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose( bool disposing )
    {
      // Only managed components are released when disposing is true. Base disposal always runs
      // afterwards.
      if( disposing )
      {
        if(components != null)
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
      this.debugTextBox = new System.Windows.Forms.TextBox();
      this.SuspendLayout();
      // 
      // debugTextBox
      // 
      this.debugTextBox.Multiline = true;
      this.debugTextBox.Name = "debugTextBox";
      this.debugTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
      this.debugTextBox.Size = new System.Drawing.Size(730, 420);
      this.debugTextBox.TabIndex = 0;
      this.debugTextBox.Text = "";
      this.debugTextBox.TextChanged += new System.EventHandler(this.textChanged_Handle);
      // 
      // debugWindow
      // 
      this.AutoScaleBaseSize = new System.Drawing.Size(6, 15);
      this.ClientSize = new System.Drawing.Size(732, 420);
      this.Controls.AddRange(new System.Windows.Forms.Control[] {
                                                                  this.debugTextBox});
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.Name = "debugWindow";
      this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
      this.Text = "debugWindow";
      this.ResumeLayout(false);

    }
    #endregion

    private void textChanged_Handle(object sender, System.EventArgs e)
    {}
  }
}
