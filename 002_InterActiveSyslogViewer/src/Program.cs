using System;
using System.Windows.Forms;

namespace InterActiveSyslogViewer
{
	static class Program
	{
		/// <summary>
		/// Options: -port N, -window X1 Y1 X2 Y2 (top-left and bottom-right corner), -autostart.
		/// </summary>
		[STAThread]
		static void Main(string[] args)
		{
			ParseCommandLine(args);
			Application.EnableVisualStyles();
			Application.SetCompatibleTextRenderingDefault(false);
			Application.Run(new frmMain());
		}

		/// <summary>
		/// Sets CMisc's command-line flags; an option whose numbers do not parse is ignored.
		/// </summary>
		static void ParseCommandLine(string[] args)
		{
			for (int i = 0; i < args.Length; i++)
			{
				string szArg = args[i].ToLower();
				if (szArg == "-port" && i + 1 < args.Length)
				{
					CMisc.bUseCustomPort = Int32.TryParse(args[++i], out CMisc.nUseCustomPort);
				}
				else if (szArg == "-window" && i + 4 < args.Length)
				{
					CMisc.bWindowPos = Int32.TryParse(args[i + 1], out CMisc.nX1) & Int32.TryParse(args[i + 2], out CMisc.nY1)
						& Int32.TryParse(args[i + 3], out CMisc.nX2) & Int32.TryParse(args[i + 4], out CMisc.nY2);
					i += 4;
				}
				else if (szArg == "-autostart")
				{
					CMisc.bAutoStart = true;
				}
			}
		}
	}
}
