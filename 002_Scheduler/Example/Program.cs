using System;
using System.Windows.Forms;

namespace Scheduler.Example {
	static class Program {
		/// <summary>
		/// Edits the schedule set named on the command line: SchedulerExample <schedule name>
		/// </summary>
		[STAThread]
		static void Main(string[] args) {
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			if (args.Length != 1) {
				MessageBox.Show("Usage: SchedulerExample <schedule name>", "Scheduler Example");
				return;
			}
			Application.Run(new ScheduleForm(args[0]));
		}
	}
}
