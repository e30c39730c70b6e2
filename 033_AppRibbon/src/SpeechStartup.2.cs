/*
 * Startup work for the application. It shows a splash message and creates a speech synthesizer,
 * then keeps it only if an installed voice is female, adult and enabled; that voice is selected
 * and the rate and volume are set. If no such voice exists, or setup throws, the stored
 * synthesizer is null and speech stays off. After that the Global, Workflow and WhatIf
 * initializers run in every case. SpeakMessage reads the stored synthesizer and does nothing while
 * it is null.
 */
namespace App.Ribbon
{
    using System;
    using System.Collections.Generic;
    using System.Speech.Synthesis;
    using zalneBex;

    internal static class SpeechStartup
    {
        // Fields
        private static SpeechSynthesizer synthesizer;
        /// <summary>
        /// Four dialog managers, two from beeChart and two from miraFen with the same type names,
        /// created once during static initialization and never reassigned.
        /// </summary>
        public static readonly beeChart.beeAnalyzerDialogManager ChartAnalyzerDialogs = new beeChart.beeAnalyzerDialogManager();
        public static readonly beeChart.beeOptimizationDialogManager ChartOptimizationDialogs = new beeChart.beeOptimizationDialogManager();
        public static readonly miraFen.beeAnalyzerDialogManager DxAnalyzerDialogs = new miraFen.beeAnalyzerDialogManager();
        public static readonly miraFen.beeOptimizationDialogManager DxOptimizationDialogs = new miraFen.beeOptimizationDialogManager();

        // Methods
        public static SpeechSynthesizer GetSynthesizer() => 
            synthesizer;

        /// <summary>
        /// The only writer of the synthesizer field, called solely during startup.
        /// </summary>
        private static void SetSynthesizer(SpeechSynthesizer value)
        {
            synthesizer = value;
        }

        public static void InitializeApplication()
        {
            try
            {
                brameDor.SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.GetStartupMessage());
                SetSynthesizer(new SpeechSynthesizer());
                bool found = false;
                // The loop stops at the first voice that passes all three tests; a voice failing
                // any test is skipped.
                using (IEnumerator<InstalledVoice> enumerator = GetSynthesizer().GetInstalledVoices().GetEnumerator())
                {
                    while (true)
                    {
                        if (!enumerator.MoveNext())
                        {
                            break;
                        }
                        InstalledVoice current = enumerator.Current;
                        if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyVolatilityCone.GetGender<VoiceInfo>(MainWindow.GetVoiceInfo<InstalledVoice>(current, 138, 251), 291, 360) != VoiceGender.Female)
                        {
                            continue;
                        }
                        if (brameDor.Resources.Forms.frmUIPreview.GetAge<VoiceInfo>(MainWindow.GetVoiceInfo<InstalledVoice>(current, 559, 606), 744, 'ʐ') != VoiceAge.Adult)
                        {
                            continue;
                        }
                        if (brameDor.Resources.Forms.Ribbon.RibbonFile.IsVoiceEnabled<InstalledVoice>(current, 641, 679))
                        {
                            found = true;
                            break;
                        }
                    }
                }
                if (found)
                {
                    // Only reached with a matching voice, so the selection by female adult has a
                    // candidate.
                    brameDor.Resources.Forms.frmMain.PrepareSynthesizer<SpeechSynthesizer>(GetSynthesizer(), 93, 6);
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyHedgingSettings.SelectVoice<SpeechSynthesizer>(GetSynthesizer(), VoiceGender.Female, VoiceAge.Adult, 827, '̊');
                    // SpeechSynthesizer accepts rates from -10 to 10 with 0 as the default, so -4
                    // slows speech; 100 is the maximum volume.
                    GetSynthesizer().Rate = -4;
                    GetSynthesizer().Volume = 100;
                }
                else
                {
                    // A null synthesizer is what makes SpeakMessage return immediately.
                    SetSynthesizer(null);
                }
            }
            catch (Exception exception)
            {
                // A setup failure also leaves speech off, and startup continues below instead of
                // aborting.
                SetSynthesizer(null);
                Logger.Main.Error(exception);
            }
            // Outside the try, so these initializers run whether or not speech setup worked, and
            // any exception they throw propagates.
            IxroLio.UI.Global.Init();
            IxroLio.Workflow.WorkflowExtension.Initialize();
            IxroLio.WhatIf.WhatIfExtension.Initialize();
        }

        public static void SpeakMessage(string message)
        {
            if (GetSynthesizer() == null)
            {
                return;
            }
            // Disabling speech in settings empties the message, which leads below to cancelling
            // speech rather than to silence alone.
            if (!beeSettings.brameDor.Sound.Speech.Enabled)
            {
                message = string.Empty;
            }
            else if (brameDor.Resources.Forms.frmDataLogin.AreEqual<string, string>(message, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetText(265561286, null, 3), 961, 908))
            {
                message = string.Empty;
            }
            else
            {
                // Any other message is rewritten by combining it with a resource text built from
                // the message itself.
                message = brameDor.Resources.Forms.Ribbon.RibbonIcebergVolatilityFinder_it.FormatText<string, string>(message, brameDor.Resources.UserControls.Sidebar.frmOptimizeParameter.GetText(265561293, message, 8), 900, 'ϔ');
            }
            try
            {
                if (brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyPlanning.IsEmpty<string>(message, '\u008D', 'Û'))
                {
                    brameDor.Resources.Forms.Ribbon.RibbonIcebergStrategyMontecarlo.CancelSpeech<SpeechSynthesizer>(GetSynthesizer(), '·', 175);
                }
                else
                {
                    // SpeakAsync queues the text and returns without waiting for it to be spoken.
                    GetSynthesizer().SpeakAsync(message);
                }
            }
            catch (Exception exception)
            {
                // Speech errors are logged only, so a failed announcement never reaches the
                // caller.
                Logger.Main.Error(exception);
            }
        }
    }
}
