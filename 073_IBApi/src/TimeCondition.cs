/*
 * Time-based order condition: its compared value is a time string, and its text form is the base
 * operator condition's text prefixed with "TIME ".
 */
using System;

namespace IBApi
{
    public class TimeCondition : OperatorCondition
    {
        private string time;

        // Holder of the contract id of the generated protobuf DeltaNeutralContract.
        internal sealed class j
        {
            internal int Ⴓ;
        }

        /// <summary>
        /// Routes the base class's generic Value to Time, so both read and write the same field.
        /// </summary>
        protected override string Value
        {
            get => Time;
            set => Time = value;
        }

        public string Time
        {
            get => time;
            set => time = value;
        }

        public override string ToString()
        {
            return "TIME " + base.ToString();
        }

        protected override bool TryParse(String cond)
        {
            if (!cond.Contains("TIME "))
                return false;

            // Strips every "TIME " occurrence before base parsing.
            cond = cond.Replace("TIME ", "");
            return base.TryParse(cond);
        }
    }
}
