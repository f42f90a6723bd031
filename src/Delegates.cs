/*
 * Event handler signatures for operations, one carrying ProgressEventArgs progress data.
 */
using System;

namespace SL_Switcher
{
	public delegate void OperationDelegate (object sender, EventArgs e);
	public delegate void OperationProgressDelegate (object sender, ProgressEventArgs e);
}
