/*
 * Handles the stats timer tick on the game form, returning at once whenever the in_tst field
 * shared across the form equals 1.
 */
using System;
using System.Windows.Forms;

namespace RalvoTra
{

  ////////////////////////////////////////////////////////////////////
  // Game Form
  ////////////////////////////////////////////////////////////////////
  public partial class GameForm : Form
  {
    private void timerStats_Tick(object sender, EventArgs e)
		{
        if (in_tst == 1)
        return;
      in_tst = 1;
      in_tst = 0;
    }
  }
}
