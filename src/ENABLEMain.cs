using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Threading;
using Microsoft.Win32;

namespace ENABLE
{
	/// <summary>
	/// Main ENABLE Class.
	/// </summary>
	internal static class ENABLEMain
	{
		
		/// <summary>
		/// Gets the Root Folder Path.
		/// </summary>
		/// <value>The main folder.</value>
		public static string mainFolder
		{
			get
			{
				return MainFolder;
			}
		}
		
		/// <summary>
		/// Gets EnergyPlus folder.
		/// </summary>
		/// <value>The energy plus folder.</value>
		public static string energyPlusFolder
		{
			get
			{
				return EnergyPlusFolder;
			}
		}
		
		/// <summary>
		/// Gets output folder.
		/// </summary>
		/// <value>The output folder.</value>
		public static string outputFolder
		{
			get
			{
				return OutputFolder;
			}
		}
		
		/// <summary>
		/// Gets temporary folder.
		/// </summary>
		/// <value>The temp folder.</value>
		public static string tempFolder
		{
			get
			{
				return TempFolder;
			}
		}
		
		/// <summary>
		/// Gets weather folder.
		/// </summary>
		/// <value>The weather folder.</value>
		public static string weatherFolder
		{
			get
			{
				return WeatherFolder;
			}
		}
		
		/// <summary>
		/// Gets ref bldg folder.
		/// </summary>
		/// <value>The ref bldg folder.</value>
		public static string refBldgFolder
		{
			get
			{
				return RefbldgFolder;
			}
		}
		
		#region "Properties"
		
		/// <summary>
		/// BaseDirectory ends in a separator, so GetDirectoryName strips only that and yields the
		/// application folder itself.
		/// </summary>
		private static readonly string MainFolder = Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory);
		private static readonly string EnergyPlusFolder = MainFolder + Path.DirectorySeparatorChar + "EnergyPlus_32bit" + Path.DirectorySeparatorChar;
		/// <summary>
		/// Ends in a separator because file names are appended directly, e.g. outputFolder +
		/// "Outputs.csv".
		/// </summary>
		private static readonly string OutputFolder = MainFolder + Path.DirectorySeparatorChar + "RunFolder" + Path.DirectorySeparatorChar;
				/// <summary>
				/// Has no trailing separator, unlike the other folders.
				/// </summary>
				private static readonly string TempFolder = MainFolder + Path.DirectorySeparatorChar + "RunFolder" + Path.DirectorySeparatorChar + "temp";
		private static readonly string WeatherFolder = MainFolder + Path.DirectorySeparatorChar + "WeatherData" + Path.DirectorySeparatorChar;
		private static readonly string RefbldgFolder = "";
		
		/// <summary>
		/// Static readonly fields load on first use of this class; a failed deserialization then
		/// surfaces as a TypeInitializationException.
		/// </summary>
		public static readonly string[] EPObjectsV7 = Utilities.DeserializeResource<string[]>("EPObjectsV7.dat");

		public static readonly Dictionary<string, string> GeometryTypes = Utilities.DeserializeResource<Dictionary<string, string>>("d_GeometryTypes.dat");

		public static readonly Dictionary<string, string> FenestrationConfigs = Utilities.DeserializeResource<Dictionary<string, string>>("d_FenestrationConfigs.dat");
		public static readonly Dictionary<string, string> HVACTypes = Utilities.DeserializeResource<Dictionary<string, string>>("d_HVACTypes.dat");
		public static readonly Dictionary<string, List<IDFObject>> PerformanceCurves = Utilities.DeserializeResource<Dictionary<string, List<IDFObject>>>("d_PerformanceCurves.dat");
		public static readonly Dictionary<string, List<IDFObject>> BuildingTypes = Utilities.DeserializeResource<Dictionary<string, List<IDFObject>>>("d_BuildingTypes.dat");
		public static readonly Dictionary<string, string> MiscObjects = Utilities.DeserializeResource<Dictionary<string, string>>("d_MiscObjects.dat");
		public static readonly Dictionary<string, string> WaterObjects = Utilities.DeserializeResource<Dictionary<string, string>>("d_Water.dat");
		public static readonly Dictionary<string, string> Constructions = Utilities.DeserializeResource<Dictionary<string, string>>("d_Constructions.dat");
		public static readonly Dictionary<string, string> Schedules = Utilities.DeserializeResource<Dictionary<string, string>>("d_Schedules.dat");
				
		public static bool ParametricRun { get; private set; }
		
		public static object OutputTextLock = new object();
		
		#endregion
		
		#region "Main Logic"
		
		/// <summary>
		/// Defines entry point of ENABLE program. Main logic executes here.
		/// </summary>
		/// <param name="args">The args.</param>
		/// <returns>int.</returns>
		static int Main(string[] args)
		{
			// Model, table and output files use '.' decimals, so every thread reads and writes
			// numbers in the invariant culture whatever the user's culture is.
			CultureInfo.DefaultThreadCurrentCulture = Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
			if (!Directory.Exists(outputFolder))
			{
				Directory.CreateDirectory(outputFolder);
			}
			// Clears leftovers from earlier runs before any simulation starts.
			TryDeleteOutputFiles();
			
			try {
				
				Simulations sims = new Simulations();
				// ParametricRun is always false here, so with no arguments the program returns 0
				// at once and skips the queue and the run.
				ParametricRun = false;
				if (args.Length == 0 || ParametricRun)
				{
					if (!ParametricRun)
					{
						// This early return still passes through the finally block, so the debug
						// file is finalized twice and the final cleanup also runs.
						FinalizeWriteDebugFile();
						return 0;
					}
				}
				else
				{
					sims.PopulateQueue(args);
				}
				// A finished run returns 0; an exception from populating or running is shown and
				// the program returns 1.
				sims.RunSimulations();
				return 0;
				
			} catch (Exception ex) {
				Console.WriteLine(ex.Message);
			}
			finally
			{
				FinalizeWriteDebugFile();
				
				TryDeleteOutputFilesFinal();
				
			}
						
			return 1;
		}
		
		/// <summary>
		/// Finalises the write debug file.
		/// </summary>
		private static void FinalizeWriteDebugFile()
		{
		}
		
		
		/// <summary>
		/// The _try delete attempt final amount
		/// </summary>
		private static int _tryDeleteAttempsFinal = 0;
		
		/// <summary>
		/// Tries the delete output files final.
		/// </summary>
		private static void TryDeleteOutputFilesFinal()
		{
			// Up to five retries, 100 ms apart, for files still locked; File.Delete does not throw
			// when a file is absent, so only real failures count.
			if (_tryDeleteAttempsFinal < 5)
			{
				try
				{
					// Deleting these files stops at the first exception, and the retry then starts
					// again from this first file.
					File.Delete(outputFolder + "Actual1.idf");
					File.Delete(outputFolder + "Actual1t.idf");
					File.Delete(outputFolder + "Actual1Table.csv");
					File.Delete(outputFolder + "Actual1tTable.csv");
					File.Delete(outputFolder + "Baseline1.idf");
					File.Delete(outputFolder + "Baseline1Table.csv");
				}
				catch (Exception)
				{
					// The counter is static and never reset, so retries are spread across the
					// whole process lifetime.
					_tryDeleteAttempsFinal++;
					Thread.Sleep(100);
					TryDeleteOutputFilesFinal();
				}
			}
			
		}
		
		/// <summary>
		/// The _try delete attempts
		/// </summary>
		private static int _tryDeleteAttempts;
		
		/// <summary>
		/// Tries the delete output files.
		/// </summary>
		private static void TryDeleteOutputFiles()
		{
			string[] outputFiles;
			
			// Shares the five-attempt rule of the final cleanup but uses its own counter and
			// wildcard patterns.
			if (_tryDeleteAttempts >= 5)
			{
				return;
			}
			
			try
			{
				
				outputFiles = Directory.GetFiles(outputFolder, "Actual*.idf");
				foreach (string filePath in outputFiles)
				{
					File.Delete(filePath);
				}
				
				outputFiles = Directory.GetFiles(outputFolder, "Baseline*.idf");
				foreach (string filePath in outputFiles)
				{
					File.Delete(filePath);
				}
				
				outputFiles = Directory.GetFiles(outputFolder, "Actual*Table.csv");
				foreach (string filePath in outputFiles)
				{
					File.Delete(filePath);
				}
				
				outputFiles = Directory.GetFiles(outputFolder, "Baseline*Table.csv");
				foreach (string filePath in outputFiles)
				{
					File.Delete(filePath);
				}
				
				// Outputs.csv is only deleted after all pattern deletions have succeeded.
				File.Delete(outputFolder + "Outputs.csv");
				
			}
			catch (Exception)
			{
				_tryDeleteAttempts++;
				Thread.Sleep(100);
				TryDeleteOutputFiles();
			}
			
		}
				
		#endregion
		
	}
}
