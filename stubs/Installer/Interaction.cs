// Stand-in for Microsoft.VisualBasic.Interaction.InputBox (Debian's Mono has no Microsoft.VisualBasic):
// a dialog with the prompt, a text box and OK/Cancel; it gives the text on OK and "" on Cancel.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Microsoft.VisualBasic
{
	public static class Interaction
	{
		public static string InputBox(string Prompt, string Title, string DefaultResponse, int XPos, int YPos)
		{
			using (Form form = new Form())
			{
				form.Text = Title;
				form.FormBorderStyle = FormBorderStyle.FixedDialog;
				form.MaximizeBox = form.MinimizeBox = false;
				form.ClientSize = new Size(400, 130);
				// XPos and YPos are used as screen pixels here, while the Visual Basic InputBox
				// measures them in twips.
				if (XPos == -1 || YPos == -1)
					form.StartPosition = FormStartPosition.CenterScreen;
				else
				{
					form.StartPosition = FormStartPosition.Manual;
					form.Location = new Point(XPos, YPos);
				}
				Label prompt = new Label();
				prompt.Text = Prompt;
				prompt.SetBounds(12, 12, 290, 64);
				TextBox answer = new TextBox();
				answer.Text = DefaultResponse;
				answer.SetBounds(12, 92, 376, 22);
				Button ok = new Button(), cancel = new Button();
				ok.Text = "OK";
				ok.DialogResult = DialogResult.OK;
				ok.SetBounds(312, 12, 76, 26);
				cancel.Text = "Cancel";
				cancel.DialogResult = DialogResult.Cancel;
				cancel.SetBounds(312, 44, 76, 26);
				form.Controls.AddRange(new Control[] { prompt, answer, ok, cancel });
				form.AcceptButton = ok;
				form.CancelButton = cancel;
				return (form.ShowDialog() == DialogResult.OK ? answer.Text : "");
			}
		}
	}
}
