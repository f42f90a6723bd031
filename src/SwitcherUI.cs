/*
 * Main window that drives a Switcher rooted at the application's startup folder. On load it shows
 * itself, creates and fills the working folders, reads the installed entries from the registry and
 * lists them, tagging each row with its Program. Switcher's start, progress and finish callbacks
 * disable the form, update the bar and status text, then re-enable the form. Start launches the
 * selected row's program and closes the window only when launching did not throw.
 */
using System;
using System.Windows.Forms;

namespace SL_Switcher
{
	public partial class SwitcherUI : System.Windows.Forms.Form
	{
		#region Members
		private Switcher m_switcher;
		#endregion // Members

		#region Construction
		public SwitcherUI()
		{
			InitializeComponent();
			m_switcher = new Switcher(Application.StartupPath);
			m_switcher.WorkStarted += new OperationDelegate(WorkStarted);
			m_switcher.WorkFinished += new OperationDelegate(WorkFinished);
			m_switcher.Progress += new OperationProgressDelegate(Progress);
		}
		#endregion

		#region Events
		private void WorkStarted(object sender, EventArgs e)
		{
			Status.Text = "Working...";
			progressBar.Value = 0;
			// While work runs, disabling the whole form blocks clicks on Start or Close.
			Enabled = false;
		}

		private void WorkFinished(object sender, EventArgs e)
		{
			Status.Text = "Ready";
			Enabled = true;
		}

		private void Progress(object sender, ProgressEventArgs e)
		{
			progressBar.Maximum = e.Max;
			progressBar.Value = e.Progress;
			Status.Text = e.Message;
			// The work runs on the UI thread, so processing pending messages here lets the bar and
			// label repaint during long copies.
			Application.DoEvents();
		}
		#endregion // Events
		#region UI

		private void SwitcherUI_Load(object sender, EventArgs e)
		{
			// Show initially
			Show();

			// Init directories
			m_switcher.InitDirectories();

			// Prepare directories (non-destructive)
			m_switcher.PrepareDirectories();

			// Detect installed
			m_switcher.DetectInstalled();

			// Fill list
			RefreshList();
		}

		private void RefreshList()
		{
			foreach (Program p in m_switcher.DetectedVersions)
			{
				ListViewItem i = new ListViewItem(p.Name);
				i.SubItems.Add(p.Provider);
				i.SubItems.Add(p.AppVersion);
				i.SubItems.Add(p.State.ToString());

				i.Tag = p;
				versionsList.Items.Add(i);
			}
		}

		private void CloseButton_Click(object sender, EventArgs e)
		{
			Close();
		}

		private void StartButton_Click(object sender, EventArgs e)
		{
			ListViewItem selected = null;
			if (versionsList.SelectedItems.Count > 0)
			{
				selected = versionsList.SelectedItems[0];
			}

			if (selected != null)
			{
				try
				{
					Program pg = (Program)selected.Tag;

					// Start it
					m_switcher.LaunchVersion(pg);
					Close();
				}
				catch (Exception ex)
				{
					MessageBox.Show(ex.Message + "\n" + ex.StackTrace, "Failed to start program", MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
		}
		#endregion // UI
	}
}
