/*
 * Builds a command line for an R script that produces a brief, and starts it without waiting; also
 * offers a sleep that cancellation can cut short. GenerateBrief adds fixed options, then one -f
 * argument for each symbol whose database file exists. WaitOnCancellationToken sleeps in 100 ms
 * slices and checks the token between them.
 */
using System;
using System.Threading;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.IO;
using zalneBex;

namespace IxroLio.Search.Engine.AutoBrief
{
    public partial class Runner
    {
		public static void GenerateBrief(AutoBriefData data, Logger log)
		{
			if (data == null)
				return;

			var psi = new ProcessStartInfo();
			
			psi.FileName = @"Rscript.exe";
			var args = new List<string>();

			var dir = AutoBriefCollection.AutoBriefWorkingDirectory;
			var script = Path.Combine(dir, "RScriptBrief_v530") + ".r";

			// When the script is missing, nothing is started and no error is raised.
			if (File.Exists(script))
			{
				args.Add($"\"{script}\"");
				if (!string.IsNullOrWhiteSpace(data.Name))
					args.Add($"-n \"{data.Name.Replace("\"", "\\\"")}\"");
				var rg = data.Region;
				args.Add($"-r {rg}");
				args.Add($"-d true");
				args.Add($"-l 2y");
				args.Add($"--csv true");

				foreach (var source in data.Symbols)
				{
					if (source.Symbol is not null)
					{
						var symbol = source.Symbol.Symbol.Trim();
						var dbname = source.DatabaseFileName;
						// Falls back to the symbol's own file name when no database file is set.
						if (string.IsNullOrWhiteSpace(dbname))
							dbname = source.Symbol.FileName();

						if (string.IsNullOrWhiteSpace(dbname))
							continue;

						if (!File.Exists(dbname))
							continue;

						var comp = source.Component;
						var range = "";
						// VVIX gets a one-year range; VIX and every other component get two years.
						switch (comp)
						{
							case AutoBriefData.AutoBriefComponent.VIX:
								range = "2y";
								break;
							case AutoBriefData.AutoBriefComponent.VVIX:
								range = "1y";
								break;
							default:
								range = "2y";
								break;
						}

						var farg = $"-f \"{symbol}:{dbname}:range={range}";

						if (AutoBriefData.AutoBriefComponentWeights.TryGetValue(source.Component, out var weight))
							farg += $":{source.Component}:size={weight.ToString("N2", System.Globalization.CultureInfo.InvariantCulture)};{source.Component}PCT=true";
						farg += "\"";

						args.Add(farg);
					}
				}

				var arg = string.Join(" ", args);

				psi.Arguments = arg;
				psi.UseShellExecute = false;
				psi.WorkingDirectory = dir;

				log?.DebugFormat("Engine.AutoBrief.GenerateBrief[], Starting process {0} with {1}", psi.FileName, psi.Arguments);

				// Returns at once; the exit code and output are never read.
				Process.Start(psi);
			}
		}
		static bool WaitOnCancellationToken(CancellationTokenSource cts, int totalWaitTime = 30 * 1000)
		{
			if (cts == null)
			{
				Thread.Sleep(totalWaitTime);
				return true;
			}

			// A 30000 ms wait gives 300 slices, but 50 ms still gives one full 100 ms slice.
			var waitCount = Math.Max(totalWaitTime / 100, 1);
			for (int i = 0; i < waitCount; i++)
			{
				// Returns false on cancellation and true only after all slices have passed.
				if (cts != null && cts.IsCancellationRequested)
					return false;

				Thread.Sleep(100);
			}
			return true;
		}
	}
}
