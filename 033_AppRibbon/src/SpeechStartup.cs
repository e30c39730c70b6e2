/*
 * Sets up a shared speech synthesizer at startup and speaks messages through it.
 * RunStartupSequence looks through the installed voices for the first one that passes three
 * checks. It keeps the synthesizer only if such a voice exists, then sets it up at a slower rate
 * and full volume. Whether speech setup succeeds or fails, it then initializes the UI globals and
 * the workflow and what-if extensions. SpeakMessage is a no-op until the synthesizer is set, so it
 * only speaks after a successful RunStartupSequence.
 */
using System;
using System.Speech.Synthesis;
using brameDor.Resources.Forms;
using brameDor.Resources.Forms.Ribbon;
using IxroLio.WhatIf;
using IxroLio.Workflow;

namespace App.Ribbon
{
  internal static class SpeechStartup
  {
    private static SpeechSynthesizer synthesizer;
    public static readonly beeChart.beeAnalyzerDialogManager ChartAnalyzerDialogs;
    public static readonly beeChart.beeOptimizationDialogManager ChartOptimizationDialogs;
    public static readonly miraFen.beeAnalyzerDialogManager DxAnalyzerDialogs;
    public static readonly miraFen.beeOptimizationDialogManager DxOptimizationDialogs;

    /// <summary>
    /// The setter is private, so only this class can replace or clear the shared synthesizer.
    /// </summary>
    public static SpeechSynthesizer Synthesizer
    {
      get => synthesizer;
      private set => synthesizer = value;
    }

    public static void RunStartupSequence()
    {
      try
      {
        brameDor.SplashScreen.SetMessage(frmMain.ႭႥႤ());
        Synthesizer = new SpeechSynthesizer();
        var hasAdultFemaleVoice = false;

        // A voice is accepted only when it compares equal to VoiceGender.Female, its GetVoiceAge
        // result is VoiceAge.Adult and the RibbonTools check is true. The loop stops at the first
        // such voice.
        foreach (var voice in Synthesizer.GetInstalledVoices())
        {
          if (ComboHelper.Ⴅ<VoiceInfo>(RibbonTPOImages.Ⴜ<InstalledVoice>(voice, 427, 460), 494, 492) != VoiceGender.Female)
            continue;
          if (IcebergSettingsPanel2.GetVoiceAge<VoiceInfo>(RibbonTPOImages.Ⴜ<InstalledVoice>(voice, 24, 127), 'J', 36) != VoiceAge.Adult)
            continue;
          if (!RibbonTools.Ⴈ<InstalledVoice>(voice, 594, 600))
            continue;
          hasAdultFemaleVoice = true;
          break;
        }

        if (!hasAdultFemaleVoice)
        {
          // With no acceptable voice the synthesizer is dropped, which turns SpeakMessage into a
          // no-op.
          Synthesizer = null;
        }
        else
        {
          RibbonFile.ႳႳ<SpeechSynthesizer>(Synthesizer, '˰', 734);
          OrderConfirmationPanel.ႳႭ<SpeechSynthesizer>(Synthesizer, VoiceGender.Female, VoiceAge.Adult, 81, '<');
          // SpeechSynthesizer.Rate runs from -10 to 10 with 0 as normal speed, so -4 is slower
          // than normal. Volume 100 is the maximum of its 0–100 range.
          Synthesizer.Rate = -4;
          Synthesizer.Volume = 100;
        }
      }
      catch (Exception ex)
      {
        Synthesizer = null;
        zalneBex.Logger.Main.Error(ex);
      }

      // These calls come after the try/catch, so they run even when speech setup threw.
      IxroLio.UI.Global.Init();
      WorkflowExtension.Initialize();
      WhatIfExtension.Initialize();
    }

    public static void SpeakMessage(string p)
    {
      if (Synthesizer == null)
        return;
      if (!beeSettings.brameDor.Sound.Speech.Enabled)
        return;
      // When p passes the suffix check, it is replaced by the result of SoundSettingsControl.ႷႤ
      // before being spoken.
      if (FeedConnection.MatchesSuffix<string, string>(p, frmUIPreview.Ⴍ(2, null, 1354105003), 870, 814))
        p = SoundSettingsControl.ႷႤ<string, string>(p, frmUIPreview.Ⴍ(3, null, 1354105002), 784, 873);
      try
      {
        // Null or empty text goes to the RibbonTools call instead of SpeakAsync. SpeakAsync queues
        // the text and returns without waiting for speech to finish.
        if (LanguageSelectorControl.IsNullOrEmptyText<string>(p, 465, 'Ɛ'))
          RibbonTools.Ⴜ<SpeechSynthesizer>(Synthesizer, 552, 621);
        else
          Synthesizer.SpeakAsync(p);
      }
      catch (Exception ex)
      {
        zalneBex.Logger.Main.Error(ex);
      }
    }

    /// <summary>
    /// The static constructor runs once, before any static member is first used, so all four dialog
    /// managers exist before any caller can read them.
    /// </summary>
    static SpeechStartup()
    {
      ChartAnalyzerDialogs = new beeChart.beeAnalyzerDialogManager();
      ChartOptimizationDialogs = new beeChart.beeOptimizationDialogManager();
      DxAnalyzerDialogs = new miraFen.beeAnalyzerDialogManager();
      DxOptimizationDialogs = new miraFen.beeOptimizationDialogManager();
    }
  }
}
