/*
 * Lists five premium signals, each with a Display attribute name meant for showing to users.
 */
namespace IxroLio.Tools.LongShortPremiumIntelligence
{
    using System.ComponentModel.DataAnnotations;


    /// <summary>
    /// Values are implicit, numbered in order from Avoid as 0 to ShortCandidate as 4, so reordering
    /// members changes them.
    /// </summary>
    public enum PremiumIntelligenceSignal
    {
        [Display(Name = "Avoid")]
        Avoid,
        [Display(Name = "Neutral")]
        Neutral,
        [Display(Name = "Structure Only")]
        StructureOnly,
        [Display(Name = "Long Candidate")]
        LongCandidate,
        [Display(Name = "Short Candidate")]
        ShortCandidate,
    }
}
