/*
 * Builds a fixed dialog that lists the patch's banned processes IsRunning reports at construction.
 * The button the user presses becomes the form's DialogResult, Retry or Abort.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Sage.Install.SparrowSDK.CoreObjects;

namespace Sage.Install.SparrowSDK.ToolKits
{
	/// <summary>Lists the banned programs still running: the user closes them and retries, or aborts the update.</summary>
	public class frmBannedProcesses : Form
	{
		public frmBannedProcesses(Patch patch)
		{
			Text = patch.Name;
			FormBorderStyle = FormBorderStyle.FixedDialog;
			StartPosition = FormStartPosition.CenterScreen;
			MaximizeBox = MinimizeBox = false;
			ClientSize = new Size(400, 230);

			Label prompt = new Label();
			prompt.Text = "Close the following programs before the update continues, then choose Retry:";
			prompt.SetBounds(12, 12, 376, 34);
			ListBox running = new ListBox();
			running.SetBounds(12, 50, 376, 130);
			// The list is filled once, so a process closed later stays listed until a new form is
			// built.
			foreach (BannedProcess bp in patch.BannedProcesses)
			{
				if (bp.IsRunning())
					running.Items.Add(bp.Name);
			}
			Controls.AddRange(new Control[] { prompt, running, AddButton("&Retry", DialogResult.Retry, 212), AddButton("&Abort", DialogResult.Abort, 302) });
			// AddRange keeps order, so indices 2 and 3 are the Retry and Abort buttons; Enter
			// chooses Retry and Escape chooses Abort.
			AcceptButton = (Button)Controls[2];
			CancelButton = (Button)Controls[3];
		}

		private Button AddButton(string text, DialogResult result, int left)
		{
			Button button = new Button();
			button.Text = text;
			button.DialogResult = result;
			button.SetBounds(left, 192, 86, 26);
			return (button);
		}
	}
}
