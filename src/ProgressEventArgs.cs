/*
 * Reports progress as Progress out of Max, plus an optional message that the two-argument
 * constructor leaves null.
 */
using System;

namespace SL_Switcher
{
	public class ProgressEventArgs : EventArgs
	{
		public int Progress;
		public int Max;
		public string Message;

		public ProgressEventArgs(int progress, int max) : base()
		{
			Progress = progress;
			Max = max;
		}

		public ProgressEventArgs(int progress, int max,string message) : this(progress,max)
		{
			Message = message;
		}
	}
}
