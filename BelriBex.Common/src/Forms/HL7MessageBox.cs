/*
 * Builds a modal dialog in code and returns the DialogResult of the button that closed it. Every
 * Show overload funnels into the private constructor, which lays the controls out top to bottom
 * from the measured text size, and then AddButtons fills the button panel and picks the Enter and
 * Escape buttons. Only the overload taking doNotShowAgain shows the check box, setting it before
 * the dialog opens and reading it back before the form is disposed.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace BelriBex.Common
{
	/// <summary>
	/// The HL7 programs' modal message box: the text, aligned as asked, the buttons of a
	/// MessageBoxButtons value and, when the caller asks for it, a "Do not show this again" box
	/// whose state is handed back.
	/// </summary>
	public class HL7MessageBox : Form
	{
		private const int MARGIN = 12;
		private const int MAX_TEXT_WIDTH = 460;
		private const int MIN_TEXT_WIDTH = 240;

		private Label m_TextLbl;
		private CheckBox m_DoNotShowAgainCb;
		private FlowLayoutPanel m_ButtonPanel;

		private HL7MessageBox(string text, string caption, MessageBoxButtons buttons, HorizontalAlignment alignment, bool showDoNotShowAgain)
		{
			this.Text = caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterScreen;

			// The text wraps at 460 pixels and the box grows to its measured height; the width is
			// at least 240, so short texts still leave room for up to three buttons.
			Size textSize = TextRenderer.MeasureText(text, this.Font, new Size(MAX_TEXT_WIDTH, 0), TextFormatFlags.WordBreak);
			int textWidth = Math.Max(MIN_TEXT_WIDTH, textSize.Width);

			m_TextLbl = new Label();
			m_TextLbl.Text = text;
			m_TextLbl.Location = new Point(MARGIN, MARGIN);
			m_TextLbl.Size = new Size(textWidth, textSize.Height);
			m_TextLbl.TextAlign = ToContentAlignment(alignment);
			this.Controls.Add(m_TextLbl);

			int top = m_TextLbl.Bottom + MARGIN;

			// The check box is created even when hidden, so the ref overload can always read it;
			// the button row moves below it only when it is shown.
			m_DoNotShowAgainCb = new CheckBox();
			m_DoNotShowAgainCb.Text = "Do not show this again";
			m_DoNotShowAgainCb.AutoSize = true;
			m_DoNotShowAgainCb.Location = new Point(MARGIN, top);
			m_DoNotShowAgainCb.Visible = showDoNotShowAgain;
			this.Controls.Add(m_DoNotShowAgainCb);
			if (showDoNotShowAgain)
			{
				top = m_DoNotShowAgainCb.Bottom + MARGIN;
			}

			m_ButtonPanel = new FlowLayoutPanel();
			// Right-to-left flow keeps the buttons against the right edge of the panel, which
			// spans the text's width.
			m_ButtonPanel.FlowDirection = FlowDirection.RightToLeft;
			m_ButtonPanel.Location = new Point(MARGIN, top);
			m_ButtonPanel.Size = new Size(textWidth, 30);
			this.Controls.Add(m_ButtonPanel);

			AddButtons(buttons);

			// For example, a text measuring 100 by 13 gives textWidth 240, label 12 to 25, panel
			// 37 to 67, so the client area is 264 by 79.
			this.ClientSize = new Size(textWidth + 2 * MARGIN, m_ButtonPanel.Bottom + MARGIN);
		}

		public static DialogResult Show(string text)
		{
			return Show(text, string.Empty);
		}

		public static DialogResult Show(string text, string caption)
		{
			return Show(text, caption, MessageBoxButtons.OK);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
		{
			return Show(text, caption, buttons, HorizontalAlignment.Left);
		}

		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, HorizontalAlignment alignment)
		{
			// Disposing after ShowDialog returns frees the form; the result is already taken.
			using (HL7MessageBox box = new HL7MessageBox(text, caption, buttons, alignment, false))
			{
				return box.ShowDialog();
			}
		}

		/// <summary>
		/// Also shows the "Do not show this again" box; doNotShowAgain comes back checked or not,
		/// whichever button closed the box.
		/// </summary>
		public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, HorizontalAlignment alignment, ref bool doNotShowAgain)
		{
			using (HL7MessageBox box = new HL7MessageBox(text, caption, buttons, alignment, true))
			{
				box.m_DoNotShowAgainCb.Checked = doNotShowAgain;
				DialogResult result = box.ShowDialog();
				// Read back before the using block disposes the form, whichever button closed it.
				doNotShowAgain = box.m_DoNotShowAgainCb.Checked;
				return result;
			}
		}

		/// <summary>
		/// The buttons are added right to left, so the first one named here stands leftmost. Like
		/// MessageBox, the first button is the default and Escape gives Cancel (or No, or the only
		/// button).
		/// </summary>
		private void AddButtons(MessageBoxButtons buttons)
		{
			DialogResult[] results;
			switch (buttons)
			{
				case MessageBoxButtons.OKCancel:
					results = new DialogResult[] { DialogResult.OK, DialogResult.Cancel };
					break;
				case MessageBoxButtons.AbortRetryIgnore:
					results = new DialogResult[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
					break;
				case MessageBoxButtons.YesNoCancel:
					results = new DialogResult[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
					break;
				case MessageBoxButtons.YesNo:
					results = new DialogResult[] { DialogResult.Yes, DialogResult.No };
					break;
				case MessageBoxButtons.RetryCancel:
					results = new DialogResult[] { DialogResult.Retry, DialogResult.Cancel };
					break;
				default:
					results = new DialogResult[] { DialogResult.OK };
					break;
			}

			// Walking backwards adds the last button first, so it lands rightmost and results[0]
			// lands leftmost.
			for (int i = results.Length - 1; i >= 0; i--)
			{
				Button button = new Button();
				// The caption is the enum name, such as "Yes" or "Retry".
				button.Text = results[i].ToString();
				button.DialogResult = results[i];
				m_ButtonPanel.Controls.Add(button);

				if (i == 0)
				{
					this.AcceptButton = button;
				}
				// The reverse walk meets Cancel before No, so in YesNoCancel Cancel wins and the
				// No test finds CancelButton already set; in YesNo, No is taken.
				if (results.Length == 1 || results[i] == DialogResult.Cancel || (results[i] == DialogResult.No && this.CancelButton == null))
				{
					this.CancelButton = button;
				}
			}
		}

		private static ContentAlignment ToContentAlignment(HorizontalAlignment alignment)
		{
			// Top alignments only; the label is exactly as tall as the text, so no vertical choice
			// is needed.
			switch (alignment)
			{
				case HorizontalAlignment.Center:
					return ContentAlignment.TopCenter;
				case HorizontalAlignment.Right:
					return ContentAlignment.TopRight;
				default:
					return ContentAlignment.TopLeft;
			}
		}
	}
}
