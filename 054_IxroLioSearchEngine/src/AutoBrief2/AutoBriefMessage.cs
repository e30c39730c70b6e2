/*
 * Enums for AutoBrief2 settings (theme, language, region and strategy suggestion), with Display
 * attributes giving readable labels.
 */
using IxroLio.Search.Engine;
using System;
using System.ComponentModel.DataAnnotations;

namespace IxroLio.Search.Engine.AutoBrief2 {
    public enum AutoBriefTheme { Light, Dark }
    /// <summary>
    /// Flags with one bit per language, so both can be combined: IT | EN is 3.
    /// </summary>
    [Flags]
    public enum AutoBriefLanguage { [Display(Name = "Italiano")] IT = 0x00000001, [Display(Name = "English")] EN = 0x00000002 }
    public enum AutoBriefRegion { [Display(Name = "United States")] US, [Display(Name = "Europe")] EU }
    public enum AutoBriefStrategies { [Display(Name = "No Strategies")] NoStrategies, [Display(Name = "Suggest Strategies")] SuggestStrategies }
}
