using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using ENABLE.Properties;

namespace ENABLE
{
    
    /// <summary>
    /// Handles invoking and capturing messages from the EnergyPlus command line.
    /// </summary>
    internal class Processing
    {
        private StringBuilder _procOutput;
        /// <summary>
        /// This is the starting estimate of how many output lines a normal run prints. It is used
        /// as the divisor for the progress percentage until the real start line is seen.
        /// </summary>
        private int _totalNumberOfLines = 220;
        private Stopwatch _outputDataStopwatch;
        private int _tryDeleteAttempts;
        private int NumOutputLines { get; set; }
        private int TotalNumberOfLines 
        {
            get { return _totalNumberOfLines; }
            set { _totalNumberOfLines = value; }
        }
        private int CurrentThreadId { get; set; }
        
        #region Resource File Arrays

        private static readonly Dictionary<string, byte[]> WeatherFileResource = new Dictionary<string, byte[]>
            {
                { "USA_FL_Miami.Intl.AP.722020_TMY3", Resources.USA_FL_Miami_Intl_AP_722020_TMY3 },
                { "USA_TX_Houston-Bush.Intercontinental.AP.722430_TMY3", Resources.USA_TX_Houston_Bush_Intercontinental_AP_722430_TMY3 },
                { "USA_AZ_Phoenix-Sky.Harbor.Intl.AP.722780_TMY3", Resources.USA_AZ_Phoenix_Sky_Harbor_Intl_AP_722780_TMY3 },
                { "USA_GA_Atlanta-Hartsfield-Jackson.Intl.AP.722190_TMY3", Resources.USA_GA_Atlanta_Hartsfield_Jackson_Intl_AP_722190_TMY3 },
                { "USA_CA_Los.Angeles.Intl.AP.722950_TMY3", Resources.USA_CA_Los_Angeles_Intl_AP_722950_TMY3 },
                { "USA_NV_Las.Vegas-McCarran.Intl.AP.723860_TMY3", Resources.USA_NV_Las_Vegas_McCarran_Intl_AP_723860_TMY3 },
                { "USA_CA_San.Francisco.Intl.AP.724940_TMY3", Resources.USA_CA_San_Francisco_Intl_AP_724940_TMY3 },
                { "USA_MD_Baltimore-Washington.Intl.AP.724060_TMY3", Resources.USA_MD_Baltimore_Washington_Intl_AP_724060_TMY3 },
                { "USA_NM_Albuquerque.Intl.AP.723650_TMY3", Resources.USA_NM_Albuquerque_Intl_AP_723650_TMY3 },
                { "USA_WA_Seattle-Tacoma.Intl.AP.727930_TMY3", Resources.USA_WA_Seattle_Tacoma_Intl_AP_727930_TMY3 },
                { "USA_IL_Chicago-OHare.Intl.AP.725300_TMY3", Resources.USA_IL_Chicago_OHare_Intl_AP_725300_TMY3 },
                { "USA_CO_Golden-NREL.724666_TMY3", Resources.USA_CO_Golden_NREL_724666_TMY3 },
                { "USA_MN_Minneapolis-St.Paul.Intl.AP.726580_TMY3", Resources.USA_MN_Minneapolis_St_Paul_Intl_AP_726580_TMY3 },
                { "USA_MT_Helena.Rgnl.AP.727720_TMY3", Resources.USA_MT_Helena_Rgnl_AP_727720_TMY3 },
                { "USA_MN_Duluth.Intl.AP.727450_TMY3", Resources.USA_MN_Duluth_Intl_AP_727450_TMY3 },
                { "USA_AK_Fairbanks.Intl.AP.702610_TMY3", Resources.USA_AK_Fairbanks_Intl_AP_702610_TMY3 },
            };

        /// <summary>
        /// Keys must match WeatherFileResource exactly. Both are looked up with the same
        /// weatherFile string in ProcessingRun.
        /// </summary>
        private static readonly Dictionary<string, byte[]> WeatherFileStatResource = new Dictionary<string, byte[]>
            {
                { "USA_FL_Miami.Intl.AP.722020_TMY3", Resources.USA_FL_Miami_Intl_AP_722020_TMY3stat },
                { "USA_TX_Houston-Bush.Intercontinental.AP.722430_TMY3", Resources.USA_TX_Houston_Bush_Intercontinental_AP_722430_TMY3stat },
                { "USA_AZ_Phoenix-Sky.Harbor.Intl.AP.722780_TMY3", Resources.USA_AZ_Phoenix_Sky_Harbor_Intl_AP_722780_TMY3stat },
                { "USA_GA_Atlanta-Hartsfield-Jackson.Intl.AP.722190_TMY3", Resources.USA_GA_Atlanta_Hartsfield_Jackson_Intl_AP_722190_TMY3stat },
                { "USA_CA_Los.Angeles.Intl.AP.722950_TMY3", Resources.USA_CA_Los_Angeles_Intl_AP_722950_TMY3stat },
                { "USA_NV_Las.Vegas-McCarran.Intl.AP.723860_TMY3", Resources.USA_NV_Las_Vegas_McCarran_Intl_AP_723860_TMY3stat },
                { "USA_CA_San.Francisco.Intl.AP.724940_TMY3", Resources.USA_CA_San_Francisco_Intl_AP_724940_TMY3stat },
                { "USA_MD_Baltimore-Washington.Intl.AP.724060_TMY3", Resources.USA_MD_Baltimore_Washington_Intl_AP_724060_TMY3stat },
                { "USA_NM_Albuquerque.Intl.AP.723650_TMY3", Resources.USA_NM_Albuquerque_Intl_AP_723650_TMY3stat },
                { "USA_WA_Seattle-Tacoma.Intl.AP.727930_TMY3", Resources.USA_WA_Seattle_Tacoma_Intl_AP_727930_TMY3stat },
                { "USA_IL_Chicago-OHare.Intl.AP.725300_TMY3", Resources.USA_IL_Chicago_OHare_Intl_AP_725300_TMY3stat },
                { "USA_CO_Golden-NREL.724666_TMY3", Resources.USA_CO_Golden_NREL_724666_TMY3stat },
                { "USA_MN_Minneapolis-St.Paul.Intl.AP.726580_TMY3", Resources.USA_MN_Minneapolis_St_Paul_Intl_AP_726580_TMY3stat },
                { "USA_MT_Helena.Rgnl.AP.727720_TMY3", Resources.USA_MT_Helena_Rgnl_AP_727720_TMY3stat },
                { "USA_MN_Duluth.Intl.AP.727450_TMY3", Resources.USA_MN_Duluth_Intl_AP_727450_TMY3stat },
                { "USA_AK_Fairbanks.Intl.AP.702610_TMY3", Resources.USA_AK_Fairbanks_Intl_AP_702610_TMY3stat },
            };

        #endregion
        
        /// <summary>
        /// This is the top level method that organizes the setup and running of simulations done using 
        /// EnergyPlus through the command line. The files are created, and then EnergyPlus is called along with 
        /// ReadVarsESO which generate the output files.
        /// </summary>
        /// <param name="runCount">This is number of the current run. An individual can run up to 6 runs of each 
        /// baseline, actual, and autosize (for baseline), and each one must be differentiated for naming the 
        /// output files so multiple runs don't write over each other.</param>
        /// <param name="weatherFile">This is the type of weather file from the current location of the user.</param>
        /// <param name="completeIDFInput">This is the complete idf input string that will be outputted to file.</param>
        /// <param name="baseline">This does not really describe whether the simulation is the 
        /// baseline or the actual, instead it outputs to different variables depending on what this value is.</param>
        public void ProcessingRun(int runCount, string weatherFile, string completeIDFInput, bool baseline, bool autosizeRun)
        {
            //Sets the current thread id.
            CurrentThreadId = Thread.CurrentThread.ManagedThreadId;

            if (autosizeRun)
            {
                // Sizing runs print more lines, so a larger estimate keeps early progress from
                // running ahead. The value is only raised here and is never set back, so later
                // non-sizing runs on the same instance keep 315.
                TotalNumberOfLines = 315;
            }

            //This is the location of the EnergyPlus installation directory.
            string energyPlusFolder = ENABLEMain.energyPlusFolder;

            //This is the output folder where the files are then copied to.
            string outputFolder = ENABLEMain.outputFolder;

            //Sets the temp folder depending on whether it is the baseline or the actual.
            string tempFolder = ENABLEMain.tempFolder + runCount + (baseline ? "b" : (autosizeRun ? "t" : "a")) + Path.DirectorySeparatorChar;

            //Sets the naming for the output files depending on whether it is the baseline or the actual.
            string outputFileName = baseline
                ? string.Concat("Baseline", runCount)
                : string.Concat("Actual", runCount, (autosizeRun ? "t" : ""));

            //The processing starts by creating the temp folder.
            if (!Directory.Exists(tempFolder))
            {
                // CreateDirectory only works if ENABLEMain.tempFolder ends with a separator,
                // because the path is built by plain string concatenation.
                Directory.CreateDirectory(tempFolder);
            }
            
            //The three files are then copied to the temp directory.
            File.WriteAllBytes(tempFolder + "Energy+.idd", Resources.EnergyPlusIDD);
            // The model is always written as in.idf, the weather as in.epw and in.stat, and the
            // data dictionary as Energy+.idd. EnergyPlus is started without arguments and picks
            // these fixed names up from the working directory.
            using (var idfFile = new StreamWriter(tempFolder + "in.idf", false))
            {
                idfFile.WriteLine(completeIDFInput);
            }
            // An unknown city key throws KeyNotFoundException here, after the idd and idf are
            // already written. The keys in both dictionaries must match weatherFile exactly.
            File.WriteAllBytes(tempFolder + "in.epw", WeatherFileResource[weatherFile]);
            File.WriteAllBytes(tempFolder + "in.stat", WeatherFileStatResource[weatherFile]);
            
            //If the expandedidf.err file already exists, then the simulation has been run on this configuration
            //before. Thus, the EnergyPlus folder should have this file. When the files are moved, this file is
            //excluded from the move. So, if there is already an eplusidf.err, then EnergyPlus does not need to be
            //invoked again.
            if (!File.Exists(tempFolder + "expandedidf.err"))
            {
                //Process for invoking EnergyPlus.
                using (var energyPlus = new Process())
                {
                    //Enables output events for the process.
                    energyPlus.EnableRaisingEvents = true;
            
                    //Sets the command line arguments to get EnergyPlus running.
                    energyPlus.StartInfo.FileName = energyPlusFolder + "EnergyPlus.exe";
                    // EnergyPlus writes its outputs to the working directory, so every later
                    // File.Exists check and ReadVarsESO call depends on this being tempFolder.
                    energyPlus.StartInfo.WorkingDirectory = tempFolder;
                    energyPlus.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    energyPlus.StartInfo.RedirectStandardOutput = true;
                    energyPlus.StartInfo.UseShellExecute = false;
                    energyPlus.StartInfo.CreateNoWindow = true;

                    //Attaches an event handler to receive and display the output.
                    _procOutput = new StringBuilder("");
                    // Attaching the handler only works because RedirectStandardOutput is true and
                    // UseShellExecute is false. Lines are delivered only after BeginOutputReadLine
                    // is called.
                    energyPlus.OutputDataReceived += ProcOutputHandler;

                    //Starts the stopwatch
                    _outputDataStopwatch = new Stopwatch();
                    _outputDataStopwatch.Start();

                    //Starts the process, and waits for it to end.
                    energyPlus.Start();
                    energyPlus.BeginOutputReadLine();
                    // WaitForExit has no timeout, so a hung EnergyPlus blocks this thread
                    // indefinitely.
                    energyPlus.WaitForExit();
                }
            }
            
            //Process for invoking the ReadVarsESO process for eplusout.eso. The eplusout.inp should have been created
            //by EnergyPlus. If this file is there, then it will invoke the ReadVarsESO with it. If this file is not
            //there, then there must have been something wrong with the simulation.
            if (File.Exists(tempFolder + "eplusout.inp"))
            {
                // This step and the meter step below share _procOutput and the stopwatch with the
                // EnergyPlus step. They are created only when EnergyPlus was skipped.
                using (var rve = new Process())
                {
                    //Sets the command line arguments to get ReadVarsESO running.
                    rve.StartInfo.FileName = energyPlusFolder + "ReadVarsESO.exe";
                    rve.StartInfo.Arguments = "eplusout.inp";
                    rve.StartInfo.WorkingDirectory = tempFolder;
                    rve.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    rve.StartInfo.RedirectStandardOutput = true;
                    rve.StartInfo.UseShellExecute = false;
                    rve.StartInfo.CreateNoWindow = true;

                    //Attaches an event handler to receive and display the output.
                    if (_procOutput == null)
                    {
                        _procOutput = new StringBuilder("");
                    }
                    rve.OutputDataReceived += ProcOutputHandler;

                    //Starts the stopwatch if it is not already started.
                    if (_outputDataStopwatch == null)
                    {
                        _outputDataStopwatch = new Stopwatch();
                        _outputDataStopwatch.Start();
                    }

                    //Starts the process, and waits for it to end.
                    rve.Start();
                    rve.BeginOutputReadLine();
                    rve.WaitForExit();
                }
            }

            //This is the process of invoking ReadVarsESO if there is no eplusout.inp file. This means that the
            //ReadVarsESO must first figure out which .eso file it will be reading in to make the output file.
            if (!File.Exists(tempFolder + "eplusout.inp"))
            {
                // The branches run in sequence, so this one only runs when EnergyPlus produced no
                // eplusout.inp. ReadVarsESO is then started without arguments and uses its own
                // default input.
                using (var rve = new Process())
                {
                    //Sets the command line arguments to get ReadVarsESO running.
                    rve.StartInfo.FileName = energyPlusFolder + "ReadVarsESO.exe";
                    rve.StartInfo.WorkingDirectory = tempFolder;
                    rve.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    rve.StartInfo.RedirectStandardOutput = true;
                    rve.StartInfo.UseShellExecute = false;
                    rve.StartInfo.CreateNoWindow = true;

                    //Attaches an event handler to receive and display the output.
                    if (_procOutput == null)
                    {
                        _procOutput = new StringBuilder("");
                    }
                    rve.OutputDataReceived += ProcOutputHandler;

                    //Starts the stopwatch if it is not already started.
                    if (_outputDataStopwatch == null)
                    {
                        _outputDataStopwatch = new Stopwatch();
                        _outputDataStopwatch.Start();
                    }

                    //Starts the process, and waits for it to end.
                    rve.Start();
                    rve.BeginOutputReadLine();
                    rve.WaitForExit();
                }
            }
            
            //Process for invoking the ReadVarsESO process for the meter output. If the eplusmtr.inp file is there,
            //then it will invoke the ReadVarsESO file and send it the eplusmtr.inp file.
            if (File.Exists(tempFolder + "eplusmtr.inp"))
            {
                // This runs independently of the branches above whenever eplusmtr.inp exists,
                // converting the meter output after the variable output.
                using (var rve = new Process())
                {
                    //Sets the command line arguments to get ReadVarsESO running.
                    rve.StartInfo.FileName = energyPlusFolder + "ReadVarsESO.exe";
                    rve.StartInfo.Arguments = "eplusmtr.inp";
                    rve.StartInfo.WorkingDirectory = tempFolder;
                    rve.StartInfo.WindowStyle = ProcessWindowStyle.Hidden;
                    rve.StartInfo.RedirectStandardOutput = true;
                    rve.StartInfo.UseShellExecute = false;
                    rve.StartInfo.CreateNoWindow = true;

                    //Attaches an event handler to receive and display the output.
                    if (_procOutput == null)
                    {
                        _procOutput = new StringBuilder("");
                    }
                    rve.OutputDataReceived += ProcOutputHandler;

                    //Starts the stopwatch if it is not already started.
                    if (_outputDataStopwatch == null)
                    {
                        _outputDataStopwatch = new Stopwatch();
                        _outputDataStopwatch.Start();
                    }

                    //Starts the process, and waits for it to end.
                    rve.Start();
                    rve.BeginOutputReadLine();
                    rve.WaitForExit();
                }
            }

            //This if statement checks to see if the ReadVarsESO generated the eplustbl.csv output file,
            //and then copies it to the output folder.
            if (File.Exists(tempFolder + "eplustbl.csv"))
            {
                // The copy overwrites any earlier table with the same name in outputFolder. If
                // eplustbl.csv is missing, nothing is copied and no error is raised.
                File.Copy(tempFolder + "eplustbl.csv", outputFolder + outputFileName + "Table.csv", true);
            }
            // The temp folder is deleted whether or not the simulation succeeded, so each run
            // starts from freshly written input files.
            TryDeleteTempFolder(tempFolder);

            if (!autosizeRun)
            {
                // Only baseline and actual runs count toward the overall run total. Sizing runs
                // are not counted.
                Simulations.CurrentRunTotal++;
            }
        }

        private void TryDeleteTempFolder(string tempFolder)
        {
            const int numTries = 5;

            // _tryDeleteAttempts is per instance and never reset. After five failures across all
            // calls on this instance, later deletes are skipped entirely and the folder is left in
            // place.
            if (_tryDeleteAttempts < numTries)
            {
                try
                {
                    Directory.Delete(tempFolder, true);
                }
                catch (Exception)
                {
                    _tryDeleteAttempts++;
                    // The 100 ms pause between retries gives a child process time to release its
                    // file handles before the next delete attempt. Any exception counts as a
                    // failed attempt.
                    Thread.Sleep(100);
                    TryDeleteTempFolder(tempFolder);
                }
            }
        }

        private void ProcOutputHandler(object sendingProcess, DataReceivedEventArgs outLine)
        {
            // Count the output lines to estimate the progress.
            if (!string.IsNullOrEmpty(outLine.Data))
            {
                // NumOutputLines is never reset, so lines from EnergyPlus and from each
                // ReadVarsESO run all add to the same count for this instance.
                NumOutputLines++;

                // Once this line appears, the total is re-estimated as the lines seen so far plus
                // 108, so the percentage tracks the rest of the run instead of the fixed starting
                // guess. For example, if the line arrives as line 40, the total becomes 148.
                if (outLine.Data.Contains("Starting Simulation at 01/01"))
                {
                    TotalNumberOfLines = NumOutputLines + 108;
                }

                if (Simulations.ThreadDictionary.ContainsKey(CurrentThreadId))
                {
                    // The percentage is written only when the thread was registered beforehand.
                    // The handler runs on a thread-pool thread, so it uses the id stored at the
                    // start of ProcessingRun rather than the current thread's id. The count is not
                    // capped, so the value can exceed 100 if more lines arrive than estimated.
                    Simulations.ThreadDictionary[CurrentThreadId] = (double)NumOutputLines / TotalNumberOfLines * 100;
                }
            }
        }
    }
}
