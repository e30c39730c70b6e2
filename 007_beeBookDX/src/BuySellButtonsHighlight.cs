/*
 * Highlight states for the buy and sell buttons.
 */
namespace beeBookDX;

public enum BuySellButtonsHighlight
{
    Normal,
    Disabled
}
