namespace IBApi
{


/**
 * Time conditions allow users to control when an order is triggered based on time.
 * A properly formatted, human readable string representing the time for example 20150929 09:00:00 EST specifies the time at which an order becomes valid or invalid.
 */
public class TimeCondition : OperatorCondition
{
    /**  @return The trigger time*/
    /**  @param time* Sets the trigger time of this order. A properly formatted, human readable string representing the date and time for example 20150929 09:00:00 EST. */
    public string Time
    {
        get
        {
            return label;
        }
        set
        {
            label = value;
        }
    }

    protected override string Value
    {
        get
        {
            return Time;
        }
        set
        {
            Time = value;
        }
    }

    /// <summary>
    /// Prefixes the base text with "time" so TryParse can recognise this condition type.
    /// </summary>
    public override string ToString()
    {
        return "time" + base.ToString();
    }

    protected override bool TryParse(string cond)
    {
        // Text without the "time" prefix is rejected, leaving this condition unchanged.
        if (!cond.StartsWith("time"))
        {
            return false;
        }
        // Replace removes every "time" occurrence, not only the prefix, before the base class
        // parses the rest.
        cond = cond.Replace("time", "");
        return base.TryParse(cond);
    }
}
}
