using System;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace BelriBex.Shared.Forms.Tests
{
	public class StatusFormTests
	{
		/// <summary>
		/// As the system data update uses it: the task runs when the dialog is first activated and
		/// the dialog closes when the task ends.
		/// </summary>
		[Fact]
		public void ShowDialogRunsTheTaskAndClosesWhenItEnds()
		{
			StatusForm form = new StatusForm();
			string thread = null;
			form.StatusTitle = "QUADERO System Data Update";
			form.TaskProcessorDelegate = delegate
			{
				form.StatusDescription = "Updating payers";
				form.PercentComplete = 50;
				form.UpdateTaskProgress();
				thread = System.Threading.Thread.CurrentThread.IsBackground ? "worker" : "ui";
				return true;
			};
			// Under Xvfb there is no window manager, and Mono raises Activated only when one
			// activates the window: the test does that part.
			form.Shown += delegate { typeof(Form).GetMethod("OnActivated", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { EventArgs.Empty }); };

			form.ShowDialog();

			Assert.Equal("worker", thread);
			Assert.False(form.Visible);
		}
	}
}
