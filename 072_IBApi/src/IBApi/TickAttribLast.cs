/*
 * Holds two flags describing a last-trade tick and renders them as one text label.
 */
namespace IBApi
{


/**
 * TickAttrib for TickByTickAllLast and TickByTickBidAsk data
 */
public class TickAttribLast
{
    public bool PastLimit
    {
        get
        {
            return pastLimit;
        }
        set
        {
            pastLimit = value;
        }
    }
    public bool Unreported
    {
        get
        {
            return unreported;
        }
        set
        {
            unreported = value;
        }
    }

    bool pastLimit;
    bool unreported;

    public override string ToString()
    {
        // For example, PastLimit true and Unreported true yields "pastLimit unreported", while
        // both false yields " reported" with its leading space.
        string desc = PastLimit
                ? "pastLimit"
                : "";
        desc += Unreported
                ? " unreported"
                : " reported";
        return desc;
    }
}
}
