using System;
using System.Drawing;
using System.Windows.Forms;

namespace Sage.Install.SparrowSDK.ToolKits
{
	/// <summary>
	/// The installer's progress window: a caption, the main message, the current stage and action and a
	/// bar over the counted steps. The window is only made when it is first shown, so silent runs need no display.
	/// </summary>
	public class ProgressForm
	{
		private Form form;
		private Label lblMain, lblStage, lblAction;
		private ProgressBar bar;
		private string sCaption = "", sMain = "", sStage = "", sAction = "";
		private int iTotal = 1, iStep;

		public void Initialize(string caption, string mainMessage, int totalSteps)
		{
			sCaption = caption;
			sMain = mainMessage;
			iTotal = Math.Max(1, totalSteps);
			iStep = 0;
			Refresh();
		}

		/// <summary>One step further (never past the end) and the stage and action now under way.</summary>
		public void IncrementProgress(string stage, string action)
		{
			iStep = Math.Min(iStep + 1, iTotal);
			SetMessage(stage, action);
		}

		public void SetMessage(string stage, string action)
		{
			sStage = stage;
			sAction = action;
			Refresh();
		}

		/// <summary>Shows the window; without a display (a silent run on a server) there is none to show.</summary>
		public void Show()
		{
			try
			{
				if (form == null)
					Build();
			}
			catch (TypeInitializationException)
			{
				return;
			}
			form.Show();
			Refresh();
		}

		public void Hide()
		{
			if (form != null)
				form.Hide();
		}

		public void Refresh()
		{
			if (form == null)
				return;
			form.Text = sCaption;
			lblMain.Text = sMain;
			lblStage.Text = sStage;
			lblAction.Text = sAction;
			bar.Maximum = iTotal;
			bar.Value = iStep;
			form.Refresh();
			Application.DoEvents();
		}

		private void Build()
		{
			form = new Form();
			form.FormBorderStyle = FormBorderStyle.FixedDialog;
			form.StartPosition = FormStartPosition.CenterScreen;
			form.ControlBox = false;
			form.ClientSize = new Size(460, 150);
			lblMain = AddLabel(12, true);
			lblStage = AddLabel(44, false);
			lblAction = AddLabel(68, false);
			bar = new ProgressBar();
			bar.SetBounds(12, 104, 436, 22);
			form.Controls.Add(bar);
		}

		private Label AddLabel(int top, bool bold)
		{
			Label label = new Label();
			label.SetBounds(12, top, 436, 22);
			if (bold)
				label.Font = new Font(label.Font, FontStyle.Bold);
			form.Controls.Add(label);
			return (label);
		}
	}
}
