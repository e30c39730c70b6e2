/*
 * Sets up one shared speech synthesizer at startup and keeps it only if an installed voice passes
 * three checks in order: female gender, adult age, then IsVoiceEnabled. If no voice passes, the
 * synthesizer is left null, and SpeakMessage treats null as speech being unavailable. After the
 * speech setup, the UI, workflow and WhatIf extensions are initialized, whether or not speech
 * succeeded. The static constructor hooks resource resolution before it creates the four dialog
 * managers. SpeakMessage reads the speech setting, then either queues text asynchronously or
 * cancels pending speech when the message ends up empty.
 */
using zalneBex;
using brameDor;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Security;
using System.Speech.Synthesis;

namespace App.Ribbon
{
  internal static class AppStartup
  {
    /// <summary>
    /// Null means speech is off; it is written only through SetSynthesizer, from
    /// InitializeApplication.
    /// </summary>
    private static SpeechSynthesizer synthesizer;

    public static readonly beeChart.beeAnalyzerDialogManager AnalyzerDialogManager;

    public static readonly beeChart.beeOptimizationDialogManager OptimizationDialogManager;

    public static readonly miraFen.beeAnalyzerDialogManager AnalyzerDialogManagerDX;

    public static readonly miraFen.beeOptimizationDialogManager OptimizationDialogManagerDX;

    [SpecialName]
    public static SpeechSynthesizer GetSynthesizer() => AppStartup.synthesizer;

    [SpecialName]
    private static void SetSynthesizer(SpeechSynthesizer value) => AppStartup.synthesizer = value;

    public static void InitializeApplication()
    {
      try
      {
        SplashScreen.SetMessage(brameDor.Resources.Forms.frmMain.LocalizedText24());
        AppStartup.SetSynthesizer(new SpeechSynthesizer());
        // Becomes true at the first voice that passes all three checks, and the loop then stops.
        bool flag = false;
        IEnumerator<InstalledVoice> enumerator = AppStartup.GetSynthesizer().GetInstalledVoices().GetEnumerator();
        try
        {
          while (enumerator.MoveNext())
          {
            InstalledVoice voice = enumerator.Current;
            // Checks are ordered gender, age, then enabled; a voice failing an earlier check is
            // never passed to the later ones.
            if (brameDor.Properties.Resources.GetVoiceGender(ComboBoxHelper.GetVoiceInfo(voice, '̇', 819), 'ĉ', 338) != VoiceGender.Female)
              continue;
            if (brameDor.frmAbout.GetVoiceAge(ComboBoxHelper.GetVoiceInfo(voice, 'ž', 330), 872, 878) != VoiceAge.Adult)
              continue;
            if (RibbonIcebergStrategyVolatilityCone.IsVoiceEnabled(voice, 962, 979))
            {
              flag = true;
              break;
            }
          }
        }
        finally
        {
          if (enumerator != null)
            enumerator.Dispose();
        }
        if (flag)
        {
          // Runs only when a qualifying voice exists, so the output, voice hints, rate and volume
          // are applied to a synthesizer that can actually speak.
          ComboBoxHelper.SetDefaultAudioOutput(AppStartup.GetSynthesizer(), 252, 128);
          RibbonIcebergVolatilityFinder.SelectVoiceByHints(AppStartup.GetSynthesizer(), VoiceGender.Female, VoiceAge.Adult, 75, 27);
          // On the System.Speech scale, Rate runs from -10 to 10 and Volume from 0 to 100, so this
          // is slower than the default rate at full volume.
          AppStartup.GetSynthesizer().Rate = -4;
          AppStartup.GetSynthesizer().Volume = 100;
        }
        else
        {
          // Without a matching voice, speech is disabled rather than left to fall back to some
          // other voice.
          AppStartup.SetSynthesizer(null);
        }
      }
      catch (Exception ex)
      {
        Exception exception = ex;
        // Any failure during speech setup also disables speech; the error is logged and not
        // rethrown.
        AppStartup.SetSynthesizer((SpeechSynthesizer) null);
        Logger.Main.Error(exception);
      }
      // Outside the try block, so extension startup runs even when speech setup threw.
      IxroLio.UI.Global.Init();
      IxroLio.Workflow.WorkflowExtension.Initialize();
      IxroLio.WhatIf.WhatIfExtension.Initialize();
    }

    public static void SpeakMessage(string message)
    {
      // Speech disabled at startup: every call is a no-op.
      if (AppStartup.GetSynthesizer() == null)
        return;
      if (beeSettings.brameDor.Sound.Speech.Enabled)
      {
        // The suffix is appended only when the message does not already end with it, so it never
        // appears twice.
        if (!frmCalcoliRapidiCommissioni.EndsWithText(message, RibbonIcebergStrategyGeneral.DecodeResourceKey(8, 0, 1925661434, 8), 345, 292))
          message = MainWindowWorkspace.ConcatStrings(message, RibbonIcebergStrategyGeneral.DecodeResourceKey(21, 3, 1925661424, 2), 338, 375);
      }
      else
      {
        // With speech turned off in settings, the empty message leads below to cancelling queued
        // speech instead of speaking.
        message = string.Empty;
      }
      try
      {
        // An empty message cancels all pending speech; otherwise SpeakAsync queues the text and
        // returns without waiting.
        if (RibbonIcebergStrategyComparison.IsStringEmpty(message, 533, 598))
          RibbonChart.CancelAllSpeech(AppStartup.GetSynthesizer(), 373, 260);
        else
          AppStartup.GetSynthesizer().SpeakAsync(message);
      }
      catch (Exception ex)
      {
        Exception exception = ex;
        // Speech errors are logged and swallowed so the caller continues.
        Logger.Main.Error(exception);
      }
    }

    [SecuritySafeCritical]
    static AppStartup()
    {
      // Resource resolution is hooked before any dialog manager is constructed.
      frmDataLogin.HookResourceResolve();
      AppStartup.AnalyzerDialogManager = new beeChart.beeAnalyzerDialogManager();
      AppStartup.OptimizationDialogManager = new beeChart.beeOptimizationDialogManager();
      AppStartup.AnalyzerDialogManagerDX = new miraFen.beeAnalyzerDialogManager();
      AppStartup.OptimizationDialogManagerDX = new miraFen.beeOptimizationDialogManager();
    }
  }
}
