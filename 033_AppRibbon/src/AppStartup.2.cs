/*
 * Sets up a shared speech synthesizer at startup and offers a helper that speaks messages through
 * it, alongside four ready-made dialog manager instances. RunStartup keeps the synthesizer only
 * when an enabled adult female voice is installed; otherwise, or if setup throws, it stays null.
 * RunStartup then initializes the global state and the workflow and what-if extensions.
 * SpeakMessage checks for a synthesizer, then either cleans and queues the text or cancels pending
 * speech.
 */
using System;
using System.Speech.Synthesis;

using IxroLio.UI;
using IxroLio.Workflow;
using IxroLio.WhatIf;


namespace App.Ribbon
{
    internal static class AppStartup
    {
        /// <summary>
        /// Null when no suitable voice exists or setup failed, so every caller of GetSynthesizer
        /// must check for null.
        /// </summary>
        private static SpeechSynthesizer speech;
        public static readonly beeChart     .beeAnalyzerDialogManager     AnalyzerDialogManager       = new beeChart     .beeAnalyzerDialogManager();
        public static readonly beeChart     .beeOptimizationDialogManager OptimizationDialogManager   = new beeChart     .beeOptimizationDialogManager();
        public static readonly miraFen   .beeAnalyzerDialogManager     AnalyzerDxDialogManager     = new miraFen   .beeAnalyzerDialogManager();
        public static readonly miraFen   .beeOptimizationDialogManager OptimizationDxDialogManager = new miraFen   .beeOptimizationDialogManager();


        #region Static Synthesizer Accessors

        /// <summary>
        /// Gets the speech synthesizer.
        /// </summary>
        /// <returns>
        /// The speech synthesizer.
        /// </returns>
        public static SpeechSynthesizer GetSynthesizer()
        {
            return speech;
        }

        /// <summary>
        /// Sets the speech synthesizer.
        /// </summary>
        private static void SetSynthesizer(SpeechSynthesizer value)
        {
            speech = value;
        }

        #endregion



        #region Static Public Methods


        /// <summary>
        /// Initializes the speech synthesizer and the extensions.
        /// </summary>
        public static void RunStartup()
        {
            try
            {
                brameDor.SplashScreen.SetMessage("Inizializzazione sinthesi vocale..");

                SetSynthesizer(new SpeechSynthesizer());
                bool female         = false;
                // The loop stops at the first enabled adult female voice, and only finding one
                // keeps the synthesizer.
                foreach (InstalledVoice v in GetSynthesizer().GetInstalledVoices())
                {
                    if (v.VoiceInfo.Gender == VoiceGender.Female && v.VoiceInfo.Age == VoiceAge.Adult && v.Enabled)
                    {
                        female = true;
                        break;
                    }
                }


                if (female)
                {
                    GetSynthesizer().SetOutputToDefaultAudioDevice();
                    GetSynthesizer().SelectVoiceByHints(VoiceGender.Female, VoiceAge.Adult);
                    // System.Speech rates run from -10 to 10, so -4 slows speech; volume 100 is
                    // the maximum of its 0–100 range.
                    GetSynthesizer().Rate   = -4;
                    GetSynthesizer().Volume = 100;
                }
                else
                    SetSynthesizer(null);
            }
            catch (Exception e)
            {
                // With no synthesizer, SpeakMessage returns at once, so speech is silently off.
                SetSynthesizer(null);
                zalneBex.Logger.Main.Error(e);
            }


            // These run whether or not speech setup succeeded, because the catch above does not
            // rethrow.
            Global.Init();
            WorkflowExtension.Initialize();
            WhatIfExtension.Initialize();
        }


        /// <summary>
        /// Speaks the message asynchronously.
        /// </summary>
        public static void SpeakMessage(string text)
        {
            if (GetSynthesizer() == null)
                return;


            // Disabled speech empties the text, which the branch below turns into cancelling
            // anything still queued.
            if (!beeSettings.brameDor.Sound.Speech.Enabled)
                text = string.Empty;
            else if (text != null)
            {
                // For example, "Totale_€" becomes "Totale euro".
                text = text.Replace("_", " ");
                text = text.Replace("€", "euro");
            }


            try
            {
                // Null, empty or whitespace-only text cancels all queued speech instead of
                // speaking.
                if (string.IsNullOrWhiteSpace(text))
                {
                    GetSynthesizer().SpeakAsyncCancelAll();
                    return;
                }

                GetSynthesizer().SpeakAsync(text);
            }
            catch (Exception ex)
            {
                zalneBex.Logger.Main.Error(ex);
            }
        }

        #endregion

    }
}
