/*
 * Supplies the byte positions and lengths that DailyRecord.ReadRecord adds to each record's base
 * offset, beside three static wrappers over Visual Basic runtime string, date and error calls.
 * ReadRecord builds a new instance on every call, so the constructor's values fix where every
 * record field is read. Several members named as offsets are used as lengths.
 */
namespace Helpers
{
    internal sealed class RecordLayout
    {
        internal static string ReplaceText(string text, string find, string replacement, int start, int count, Microsoft.VisualBasic.CompareMethod compare, int keyA, int keyB)
        {
            // Visual Basic Replace returns text that begins at the 1-based start position,
            // dropping anything before it; a count of -1 replaces every match.
            return Microsoft.VisualBasic.Strings.Replace(text, find, replacement, start, count, compare);
        }

        internal static System.DateTime SubtractTime(ref System.DateTime value, System.TimeSpan span, int keyA, int keyB)
        {
            // value is passed by ref but not changed; the result is a new DateTime.
            return value.Subtract(span);
        }

        internal static void AdvanceCounter(int keyA, int keyB)
        {
            // Clears the Visual Basic runtime's current error state; no counter is touched in this
            // body.
            Microsoft.VisualBasic.CompilerServices.ProjectData.ClearProjectError();
        }

        public short HeaderOffset1;
        public short HeaderOffset2;
        public short HeaderOffset3;
        public short HeaderOffset4;
        public short HeaderOffset5;
        public short HeaderOffset6;
        public short HeaderOffset7;
        public short HeaderOffset8;
        public short HeaderOffset9;
        public short HeaderOffset10;
        public short PriceOffset1;
        public short PriceOffset2;
        public short PriceOffset3;
        public short PriceOffset4;
        public short PriceOffset5;
        public short PriceOffset6;
        public short PriceOffset7;
        public short PriceOffset8;
        public short PriceOffset9;
        public short PriceOffset10;
        public short VolumeOffset1;
        public short VolumeOffset2;
        public short VolumeOffset3;
        public short VolumeOffset4;
        public short VolumeOffset5;
        public short VolumeOffset6;
        public short VolumeOffset7;
        public short VolumeOffset8;
        public short VolumeOffset9;
        public short VolumeOffset10;
        public short DateOffset1;
        public short DateOffset2;
        public short DateOffset3;
        public short DateOffset4;
        public short DateOffset5;
        public short DateOffset6;
        public short DateOffset7;
        public short DateOffset8;
        public short DateOffset9;
        public short DateOffset10;
        public short TextOffset1;
        public short TextOffset2;
        public short TextOffset3;
        public short TextOffset4;
        public short TextOffset5;
        public short TextOffset6;
        public short TextOffset7;
        public short TextOffset8;
        public short TextOffset9;
        public short TextOffset10;
        public short FlagOffset1;
        public short FlagOffset2;
        public short FlagOffset3;
        public short FlagOffset4;
        public short FlagOffset5;
        public short FlagOffset6;
        public short FlagOffset7;
        public short FlagOffset8;
        public short FlagOffset9;

        public RecordLayout()
        {
            // Record stride: ReadRecord computes each base as (index + 1) * 192.
            HeaderOffset1 = 192;
            HeaderOffset2 = 0;
            HeaderOffset3 = 1;
            HeaderOffset4 = 2;
            HeaderOffset5 = 3;
            HeaderOffset6 = 4;
            // HeaderOffset7 is position 0 and HeaderOffset8 the length 1 of the symbol-length
            // text; HeaderOffset9 is the byte at 2 read as StartPosition.
            HeaderOffset7 = 0;
            HeaderOffset8 = 1;
            HeaderOffset9 = 2;
            HeaderOffset10 = 3;
            PriceOffset1 = 2;
            // Position 6 gives RecordType, and the byte at 7 is handed to Fields by reference.
            PriceOffset2 = 6;
            PriceOffset3 = 7;
            PriceOffset4 = 8;
            PriceOffset5 = 1;
            // The byte at 9 is compared with 42 to set IsAdjusted.
            PriceOffset6 = 9;
            PriceOffset7 = 10;
            // Currency is read from position 11 with the length 13 taken from PriceOffset9.
            PriceOffset8 = 11;
            PriceOffset9 = 13;
            PriceOffset10 = 25;
            VolumeOffset1 = 6;
            VolumeOffset2 = 32;
            VolumeOffset3 = 16;
            VolumeOffset4 = 49;
            VolumeOffset5 = 11;
            // The byte at 60 becomes Exchange; VolumeOffset6 at 64 and DateOffset2 at 72 hold the
            // start and last-update date floats.
            DateOffset8 = 60;
            VolumeOffset10 = 61;
            DateOffset1 = 3;
            VolumeOffset6 = 64;
            VolumeOffset7 = 65;
            VolumeOffset8 = 66;
            VolumeOffset9 = 67;
            DateOffset6 = 69;
            DateOffset7 = 3;
            DateOffset2 = 72;
            DateOffset3 = 73;
            DateOffset4 = 74;
            DateOffset5 = 75;
            DateOffset9 = 77;
            DateOffset10 = 3;
            // Open and close prices are floats at 80 and 84; TextOffset5 at 126 is where EndDate
            // is read.
            TextOffset1 = 80;
            TextOffset2 = 84;
            TextOffset3 = 88;
            TextOffset4 = 38;
            TextOffset5 = 126;
            TextOffset6 = 127;
            TextOffset7 = 128;
            TextOffset8 = 129;
            TextOffset9 = 131;
            TextOffset10 = 131;
            FlagOffset1 = 132;
            FlagOffset2 = 133;
            FlagOffset3 = 134;
            FlagOffset4 = 135;
            FlagOffset5 = 136;
            FlagOffset6 = 137;
            FlagOffset7 = 138;
            // ReadRecord subtracts one from both, so Description starts at 139 and is 51 long: 139
            // + 51 = 190 stays inside the 192-byte stride.
            FlagOffset8 = 140;
            FlagOffset9 = 52;
        }
    }
}
