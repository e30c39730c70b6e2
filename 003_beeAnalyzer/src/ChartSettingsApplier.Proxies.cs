/*
 * Static helpers that each carry out one member access on a UI, chart or trading object. The
 * accesses are setting a property, detaching an event handler, adding a chart point, or reading
 * property metadata, an order price or a color channel. ႭႭ is a plain assignment, and every other
 * method runs a while loop over a switch on an integer state, leaving only through its return
 * cases. Each loop first zeroes a counter, then switches on ((one argument XOR another) minus a
 * constant) XOR counter to decide whether the action runs or a skip or fallback value is used.
 * Many next states are table entries from other beeAnalyzer classes minus fixed offsets, and
 * several states write such entries, so these methods share mutable static state with the rest of
 * the program.
 */
namespace ႷႷ {
    using Microsoft.VisualBasic.CompilerServices;
    using System;
    using Microsoft.VisualBasic.MyServices.Internal;
    using Microsoft.VisualBasic;
    using System.Windows.Forms;
    using System.Reflection;
    using System.Runtime.CompilerServices;
    
    internal sealed partial class ChartSettingsApplier {

        /// <summary>
        /// Assigns b to the chart's My_SingleSignal_Chart_Settings property directly, with no key
        /// arguments or state loop, unlike the other members of this class.
        /// </summary>
        public static void ႭႭ(beeAnalyzer.MyChart a, fenviLin.SingleSignal_Chart_Settings b) {
            a.My_SingleSignal_Chart_Settings = b;
        }

        /// <summary>
        /// C# runs a static constructor once, before any static member of the class is first used,
        /// so BackTestReport_Annual.Ⴀ is called before any helper below can execute.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        static ChartSettingsApplier() {
            beeAnalyzer.BackTestReport_Annual.Ⴀ();
        }

        /// <summary>
        /// Sets either Enabled or GlobalItem on a DotNetBar item from value, with the two keys
        /// deciding which one. The loop leaves only through the return in state 5, and several
        /// intermediate states are table entries minus fixed offsets.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void Ⴅ<T0>(T0 item, bool value, int key1, short key2)
            where T0 : DevComponents.DotNetBar.BaseItem {
            // State 1 has no case of its own, so the first pass falls into default, which zeroes
            // counter before any key test is reached.
            int state = 1;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            state = ႼႤ.ႣႥ[274] - 37476;
                            break;
                        }
                    case 2:
                        {
                            // With low set to 279 by state 7 and high to 525 by state 10, the test
                            // is 1050 > 525 - 558 = -33. It holds, so this path moves on to the
                            // table-derived state.
                            if ((1050 > (high - low * 2))) {
                                state = ႼႤ.ႣႥ[140] - 43326;
                            } else {
                                state = 0;
                            }
                            break;
                        }
                    case 3:
                        {
                            item.Enabled = value;
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[179] - 47466;
                            break;
                        }
                    case 4:
                        {
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[181] - 44705;
                            break;
                        }
                    case 5:
                        {
                            return ;
                        }
                    case 6:
                        {
                            item.GlobalItem = value;
                            state = 7;
                            break;
                        }
                    case 7:
                        {
                            // Counter is XORed into the selector, so a later key test sees a
                            // different value than the first one did.
                            counter = counter + 1;
                            low = 279;
                            state = 10;
                            break;
                        }
                    case 8:
                    case 9:
                        {
                            // Selector is ((key1 ^ key2) - 120) ^ counter. With counter 0, key1 ^
                            // key2 = 120 gives 0 and sets Enabled, and 121 gives 1 and sets
                            // GlobalItem; for example key1 = 0 and key2 = 121 picks GlobalItem.
                            // Any other value goes to state 4.
                            switch ((((key1 ^ key2) - 120) ^ counter)) {
                                case 0:
                                    {
                                        state = 3;
                                        break;
                                    }
                                case 1:
                                    {
                                        state = 6;
                                        break;
                                    }
                                default:
                                    {
                                        state = 4;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 10:
                        {
                            high = 525;
                            state = 2;
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            // The first real state is a shared table entry divided by 9, so which
                            // state runs after the counter reset depends on that entry's value at
                            // call time.
                            state = beeAnalyzer.BackTestReport_WinLoss.ႤႰ[222] / 9;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Assigns color to the SysFunction color of an ExpressionColors object, or skips it,
        /// depending on key1 and key2. On the mismatch route it also clears bits in one shared
        /// entry of SupportoGrafici.Ⴄ before returning.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void Ⴄ<T0>(T0 colors, System.Drawing.Color color, short key1, char key2)
            where T0 : DevComponents.DotNetBar.SuperGrid.ExpressionColors {
            // State 0 has no case, so default runs first: it zeroes counter and moves to the key
            // test in state 3.
            int state = 0;
            int counter = default(int);
            while (true) {
                switch (state) {
                    case 1:
                    case 7:
                        {
                            // key1 * key1 + key1 equals key1 * (key1 + 1), a product of two
                            // consecutive integers, so it is even for any short, and this test
                            // leads to state 8 and the return. For key1 = 3: 9 + 3 = 12, and 12 %
                            // 2 = 0. The largest short product still fits in an int.
                            if ((((key1 * key1 + key1) % 2) == 0)) {
                                state = 8;
                            } else {
                                state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[252] - 45471;
                            }
                            break;
                        }
                    case 2:
                        {
                            state = 3;
                            break;
                        }
                    case 3:
                    case 5:
                        {
                            // On the first pass counter is 0, so the test matches when key2 ^ key1
                            // equals 65. A mismatch routes through 6, 4, 1 and 8, a path that does
                            // not include the SysFunction assignment in state 9.
                            switch (((((key2 ^ key1) - 65) ^ counter))) {
                                case 0:
                                    {
                                        state = beeAnalyzer.SupportoGrafici.Ⴄ[2] - 24913;
                                        break;
                                    }
                                default:
                                    {
                                        state = 6;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 4:
                        {
                            // ANDing with key1 and 226 can only clear bits of the shared entry,
                            // never set them, so its value stays the same or gets smaller. The
                            // change persists after the call because the table is static.
                            beeAnalyzer.SupportoGrafici.Ⴄ[80] = (char)(beeAnalyzer.SupportoGrafici.Ⴄ[80] & key1 & 226);
                            counter = counter + 1;
                            state = 1;
                            break;
                        }
                    case 6:
                        {
                            state = 4;
                            break;
                        }
                    case 8:
                        {
                            return ;
                        }
                    case 9:
                        {
                            // After the assignment, control joins the mismatch route at state 4,
                            // so the table update and counter step still happen once.
                            colors.SysFunction = color;
                            state = 4;
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            state = 3;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Returns the blue component of color when the keys match, and 0 otherwise; color is
        /// passed by ref but only read here.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static byte Ⴗ(ref System.Drawing.Color color, int key1, short key2) {
            byte result = default(byte);
            // State 5 is the only place counter is reset, and it takes the next state from a table
            // entry rather than going straight to the key test.
            int state = 5;
            int counter = default(int);
            int parity = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            // Matches when key1 ^ key2 equals 18 with counter 0. For example key1
                            // = 16 and key2 = 2 give 18 - 18 = 0 and lead to state 3, which reads
                            // color.B.
                            switch (((((key1 ^ key2) - 18) ^ counter))) {
                                case 0:
                                    {
                                        state = 3;
                                        break;
                                    }
                                default:
                                    {
                                        state = 4;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 2:
                    case 3:
                    case 6:
                        {
                            // After B is read the route is fixed: state 8 bumps counter and
                            // computes parity, 7 forwards to 11, and 11 goes to 9, so a matching
                            // key returns color.B.
                            result = color.B;
                            state = 8;
                            break;
                        }
                    case 4:
                        {
                            // A mismatch sets the result byte to 0. The next state is captured
                            // from SupportoGrafici.Ⴄ before ႼႤ.ႣႥ[345] is rewritten, and that
                            // rewrite is a different table, so it does not affect the state chosen
                            // here.
                            result = 0;
                            char first = beeAnalyzer.SupportoGrafici.Ⴄ[19];
                            ႼႤ.ႣႥ[345] = (char)((ႼႤ.ႣႥ[345] + beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[165]) & 67);
                            state = first - 17864;
                            break;
                        }
                    case 5:
                        {
                            counter = 0;
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[114] - 62706;
                            break;
                        }
                    case 7:
                        {
                            state = 11;
                            break;
                        }
                    case 8:
                        {
                            counter = counter + 1;
                            // parity = key2 * key2 + key2, which is even for any short; for
                            // example key2 = 5 gives 25 + 5 = 30.
                            parity = key2 * key2;
                            parity = key2 + parity;
                            state = 7;
                            break;
                        }
                    case 9:
                        {
                            return result;
                        }
                    case 10:
                        {
                            state = beeAnalyzer.BackTestReport_WinLoss.ႤႰ[277] - 76;
                            break;
                        }
                    case 11:
                        {
                            // Because parity is even, this branch sends control to state 9 and the
                            // return.
                            if ((((parity % 2)) != 0)) {
                                state = 0;
                            } else {
                                state = 9;
                            }
                            break;
                        }
                    default:
                        {
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[103] - 4508;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Sets a control's Name from name when key1 and key2 match. name is cast through object to
        /// string, so it must be a string or null, or the cast throws InvalidCastException.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void Ⴓ<T0, T1>(T0 control, T1 name, char key1, short key2)
            where T0 : System.Windows.Forms.Control where T1 : class {
            // State 3 has no case, so default zeroes counter and goes straight to the key test in
            // state 9.
            int state = 3;
            int counter = default(int);
            int parity = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            counter = counter + 1;
                            state = 2;
                            break;
                        }
                    case 1:
                    case 4:
                        {
                            control.Name = ((string)((object)(name)));
                            state = 0;
                            break;
                        }
                    case 2:
                        {
                            parity = key1 * key1;
                            parity = key1 + parity;
                            // The successor here is the raw table entry with no offset, so where
                            // control goes after the parity step depends entirely on that entry's
                            // value.
                            state = beeAnalyzer.BackTestReport_WinLoss.ႤႰ[12];
                            break;
                        }
                    case 5:
                    case 8:
                        {
                            return ;
                        }
                    case 6:
                        {
                            // parity = key1 * key1 + key1 is even for any char value, so when
                            // control arrives here it goes to state 8 and returns.
                            if ((((parity % 2)) != 0)) {
                                state = 9;
                            } else {
                                state = 8;
                            }
                            break;
                        }
                    case 7:
                        {
                            // An entry minus itself is 0, so state 7 moves to state 0 whatever the
                            // table holds.
                            state = beeAnalyzer.SupportoGrafici.Ⴄ[114] - beeAnalyzer.SupportoGrafici.Ⴄ[114];
                            break;
                        }
                    case 9:
                        {
                            // This shared update runs each time state 9 is entered, before the key
                            // is tested, so it happens whether or not the name ends up being set.
                            beeAnalyzer.MyNTreeNode.Ⴗ[0] = (beeAnalyzer.MyNTreeNode.Ⴗ[0] + key2) & 179;
                            // Matches when key2 ^ key1 equals 57 with counter 0; for example key1
                            // = 57 and key2 = 0 lead to state 4 and the Name assignment.
                            switch (((((key2 ^ key1) - 57) ^ counter))) {
                                case 0:
                                    {
                                        state = 4;
                                        break;
                                    }
                                default:
                                    {
                                        state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[145] - 63532;
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            state = 9;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Adds a point through DataPointCollection.AddXY and returns its index when key and
        /// fallback match. Otherwise it returns fallback and adds nothing.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static int Ⴃ<T0, T1>(T0 points, T1 xValue, object[] yValues, int key, int fallback)
            where T0 : System.Windows.Forms.DataVisualization.Charting.DataPointCollection {
            int result = default(int);
            // Starting at 10 zeroes counter and goes directly to the key test in state 9, with no
            // table lookup before it.
            int state = 10;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            
            while (true) {
                switch (state) {
                    case 0:
                        {
                            state = 9;
                            break;
                        }
                    case 1:
                        {
                            result = fallback;
                            state = 2;
                            break;
                        }
                    case 2:
                    case 4:
                    case 6:
                        {
                            counter = counter + 1;
                            high = 348;
                            low = 56;
                            // With high = 348 and low = 56, high / 2 - low = 174 - 56 = 118, and
                            // 174 < 118 fails, so control goes to state 8 and returns result.
                            if ((174 < (high / 2 - low))) {
                                state = ႼႤ.ႣႥ[49] - 45093;
                            } else {
                                state = 8;
                            }
                            break;
                        }
                    case 3:
                        {
                            // AddXY returns the index of the new point in the collection. xValue
                            // is passed as object, and yValues is handed over as the array of Y
                            // values.
                            result = points.AddXY(xValue, yValues);
                            state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[312] - 14121;
                            break;
                        }
                    case 5:
                    case 8:
                        {
                            return result;
                        }
                    case 9:
                        {
                            // Full trace without a match: 9 goes to 1, which stores fallback, then
                            // 2, then 8, which returns. For fallback = 5 and key = 0, 5 - 88 = -83
                            // is not 0, so 5 comes back and no point is added.
                            switch (((((fallback ^ key) - 88) ^ counter))) {
                                case 0:
                                    {
                                        state = 3;
                                        break;
                                    }
                                default:
                                    {
                                        state = 1;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 10:
                        {
                            counter = 0;
                            state = 9;
                            break;
                        }
                    default:
                        {
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[198] - 3841;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Sets a PropertyGrid's LineColor to color when key1 and key2 match.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void Ⴐ<T0>(T0 grid, System.Drawing.Color color, char key1, int key2)
            where T0 : System.Windows.Forms.PropertyGrid {
            // State 7 has no case, so default zeroes counter and jumps to the key test in state 0.
            int state = 7;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            // Matches when key2 ^ key1 is 96 on the first pass. On a mismatch the
                            // route is 2, then 4, where counter becomes 1, then 3 and 1.
                            switch (((((key2 ^ key1) - 96) ^ counter))) {
                                case 0:
                                    {
                                        state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[84] - 13906;
                                        break;
                                    }
                                default:
                                    {
                                        state = 2;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 1:
                        {
                            // With high = 1826 and low = 327 from state 3, 1826 / 2 - 327 = 586,
                            // and 913 < 586 fails, so the table entry in the else branch picks the
                            // next state.
                            if ((913 < ((high / 2) 
                                        - low))) {
                                state = beeAnalyzer.MyNTreeNode.Ⴗ[178] - 49535;
                            } else {
                                state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[132] - 40045;
                            }
                            break;
                        }
                    case 2:
                        {
                            state = 4;
                            break;
                        }
                    case 3:
                        {
                            high = 1826;
                            low = 327;
                            state = 1;
                            break;
                        }
                    case 4:
                    case 5:
                        {
                            counter = counter + 1;
                            state = 3;
                            break;
                        }
                    case 6:
                        {
                            return ;
                        }
                    case 8:
                        {
                            // After setting the color, control rejoins the mismatch route at state
                            // 4.
                            grid.LineColor = color;
                            state = 4;
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            state = 0;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Looks up a public property named name on type with Type.GetProperty, or returns null
        /// when the route skips the lookup. GetProperty returns null when no such property exists
        /// and throws ArgumentNullException for a null name; name must be a string for the cast to
        /// succeed.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static System.Reflection.PropertyInfo ႠႥ<T0, T1>(T1 type, T0 name, short key1, int key2)
            where T0 : class where T1 : System.Type {
            System.Reflection.PropertyInfo result = default(System.Reflection.PropertyInfo);
            // State 8 zeroes counter and reads its successor from a table entry, so even the first
            // key test is reached through shared data.
            int state = 8;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            while (true) {
                switch (state) {
                    case 1:
                        {
                            // Matches when key2 ^ key1 equals 102 with counter 0; for example key1
                            // = 100 and key2 = 2 give 102 and lead to the lookup in state 7.
                            switch (((((key2 ^ key1) - 102) ^ counter))) {
                                case 0:
                                    {
                                        state = 7;
                                        break;
                                    }
                                default:
                                    {
                                        // On a mismatch the successor is read from one table
                                        // before an entry of another table is XORed with key2 and
                                        // masked with 93, so that write cannot change the state
                                        // picked here.
                                        char first = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[146];
                                        beeAnalyzer.SupportoGrafici.Ⴄ[97] = (char)((beeAnalyzer.SupportoGrafici.Ⴄ[97] ^ key2) & 93);
                                        state = first - 48688;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 2:
                        {
                            counter = counter + 1;
                            high = 53;
                            state = 5;
                            break;
                        }
                    case 3:
                        {
                            // State 3 stores null, which is what comes back on any route that
                            // never calls GetProperty.
                            result = null;
                            state = beeAnalyzer.MyNTreeNode.Ⴗ[85] - 51551;
                            break;
                        }
                    case 4:
                    case 7:
                        {
                            result = type.GetProperty(((string)((object)(name))));
                            state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[286] - 21854;
                            break;
                        }
                    case 5:
                        {
                            low = 112;
                            // low - high * 6 = 112 - 318 = -206, and 672 > -206 holds, so the
                            // entry from SupportoGrafici.Ⴄ supplies the next state.
                            if ((672 > (low - high * 6))) {
                                state = beeAnalyzer.SupportoGrafici.Ⴄ[50] - 24690;
                            } else {
                                state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[240] - 26487;
                            }
                            break;
                        }
                    case 6:
                        {
                            return result;
                        }
                    case 8:
                        {
                            counter = 0;
                            state = ႼႤ.ႣႥ[348] - 47750;
                            break;
                        }
                    case 9:
                    case 10:
                    case 11:
                        {
                            state = 1;
                            break;
                        }
                    default:
                        {
                            state = beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ[452] - 52513;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Returns an order's Prezzo_Eseguito when key1 and key2 match, and a fixed literal double
        /// otherwise.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static double ႠႠ<T0>(T0 order, char key1, char key2)
            where T0 : fenviLin.TradingObjects.Order {
            double result = default(double);
            int state = 5;
            int counter = default(int);
            int low = default(int);
            int high = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            result = order.Prezzo_Eseguito;
                            state = ႼႤ.ႣႥ[101] - 43355;
                            break;
                        }
                    case 1:
                        {
                            state = 2;
                            break;
                        }
                    case 2:
                        {
                            // key is (key2 ^ key1) - 51, and counter is 0 on the first test
                            // because state 5 runs first. key1 = 50 and key2 = 1 give 51 - 51 = 0,
                            // which routes to state 0 and reads the order's price.
                            int key = (key2 ^ key1) - 51;
                            // This shared entry is multiplied by another table's entry and masked
                            // with 121 on each pass through state 2, whatever the keys are.
                            beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[51] = (char)((beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[51] * beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[176]) & 121);
                            switch ((key ^ counter)) {
                                case 0:
                                    {
                                        state = 0;
                                        break;
                                    }
                                default:
                                    {
                                        state = 8;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 3:
                        {
                            counter = counter + 1;
                            low = 161;
                            high = 825;
                            state = 10;
                            break;
                        }
                    case 5:
                        {
                            counter = 0;
                            state = 2;
                            break;
                        }
                    case 6:
                        {
                            state = ႼႤ.ႣႥ[346] - 13891;
                            break;
                        }
                    case 7:
                    case 9:
                    case 11:
                        {
                            return result;
                        }
                    case 8:
                        {
                            // A mismatch yields this literal rather than the order's price, so the
                            // method always returns some double value.
                            result = 1.2654560016606258;
                            state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[288] - 31919;
                            break;
                        }
                    case 10:
                        {
                            // From state 3, high - low * 10 = 825 - 1610 = -785, and 8250 > -785
                            // holds, so control goes to state 9 and returns result.
                            if ((8250 > (high - low 
                                        * 10))) {
                                state = 9;
                            } else {
                                state = ႼႤ.ႣႥ[47] - 30929;
                            }
                            break;
                        }
                    default:
                        {
                            state = 5;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Sets the Text of a Nevron tab page from text when key1 and key2 match. text is cast
        /// through object to string, so it must be a string or null.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void ႠႭ<T0, T1>(T1 page, T0 text, short key1, short key2)
            where T0 : class where T1 : Nevron.UI.WinForm.Controls.NTabPage {
            // State 7 has no case, so default zeroes counter and goes to the key test in state 1.
            int state = 7;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            state = 3;
                            break;
                        }
                    case 1:
                        {
                            // Matches when key2 ^ key1 equals 5 on the first pass. Otherwise state
                            // 0 forwards to 3, which increments counter and sets high and low.
                            switch (((((key2 ^ key1) - 5) ^ counter))) {
                                case 0:
                                    {
                                        state = beeAnalyzer.MyNTreeNode.Ⴗ[67] - 15968;
                                        break;
                                    }
                                default:
                                    {
                                        state = 0;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 2:
                    case 6:
                        {
                            return ;
                        }
                    case 3:
                        {
                            counter = counter + 1;
                            high = 642;
                            low = 10;
                            state = 5;
                            break;
                        }
                    case 5:
                        {
                            int threshold = 214;
                            // high / 3 - low = 642 / 3 - 10 = 204, so 214 < 204 fails and
                            // MyNTreeNode.Ⴗ[6] supplies the next state. The shared table update
                            // just below runs before the comparison on each pass.
                            int difference = high / 3 - low;
                            beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ[267] = (beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ[267] | beeAnalyzer.SupportoGrafici.Ⴄ[115]) & 216;
                            if ((threshold < difference)) {
                                state = 1;
                            } else {
                                state = beeAnalyzer.MyNTreeNode.Ⴗ[6] - 37018;
                            }
                            break;
                        }
                    case 8:
                        {
                            // After setting Text, control goes to state 3, the same counter step
                            // the mismatch route uses.
                            page.Text = ((string)((object)(text)));
                            state = 3;
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            state = 1;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Detaches handler from a DotNetBarManager's PopupOpen event when key1 and key2 match,
        /// then returns.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void ႠႤ<T0>(T0 manager, DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler handler, short key1, short key2)
            where T0 : DevComponents.DotNetBar.DotNetBarManager {
            // State 8 has no case, so default zeroes counter and reads the first real state from a
            // table entry.
            int state = 8;
            int counter = default(int);
            int high = default(int);
            int low = default(int);
            while (true) {
                switch (state) {
                    case 0:
                        {
                            state = 4;
                            break;
                        }
                    case 1:
                        {
                            // After removal the route is fixed: 4 increments counter, 6 sets high
                            // = 934 and low = 284, and 2 computes 934 / 2 - 284 = 183. Since 467 <
                            // 183 fails, state 3 returns.
                            manager.PopupOpen -= handler;
                            state = 4;
                            break;
                        }
                    case 2:
                        {
                            if ((467 < ((high / 2) 
                                        - low))) {
                                state = 7;
                            } else {
                                state = 3;
                            }
                            break;
                        }
                    case 3:
                        {
                            return ;
                        }
                    case 4:
                        {
                            counter = counter + 1;
                            state = 6;
                            break;
                        }
                    case 6:
                        {
                            high = 934;
                            low = 284;
                            state = 2;
                            break;
                        }
                    case 7:
                        {
                            // Matches when key1 ^ key2 equals 73 with counter 0; for example key1
                            // = 64 and key2 = 9 give 73.
                            switch (((((key1 ^ key2) - 73) ^ counter))) {
                                case 0:
                                    {
                                        state = beeAnalyzer.SupportoGrafici.Ⴄ[15] - 6447;
                                        break;
                                    }
                                default:
                                    {
                                        // An entry minus itself is 0, so a mismatch goes to state
                                        // 0, then 4, 6, 2 and the return without touching the
                                        // event.
                                        state = beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ[177] - beeAnalyzer.BackTestReport_ChartDotNet.ႣႷႨႠ.Ⴀ[177];
                                        break;
                                    }
                            }
                            break;
                        }
                    default:
                        {
                            counter = 0;
                            state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[9] - 40060;
                            break;
                        }
                }
            }
        }
        
        /// <summary>
        /// Calls ResetText on a control when key1 and key2 match, then returns.
        /// </summary>
        [System.Security.SecuritySafeCritical()]
        internal static void ႠႨ<T0>(T0 control, int key1, short key2) where T0 : System.Windows.Forms.Control {
            // State 4 has no case, so default zeroes counter and goes to the key test in state 0.
            int state = 4;
            int counter = default(int);
            int parity = default(int);
            while (true) {
                switch (state) {
                    case 0:
                    case 6:
                        {
                            // Matches when key1 ^ key2 equals 29 with counter 0; for example key1
                            // = 20 and key2 = 9. The match route goes through 5 and the mismatch
                            // route through 9, and both meet at state 2.
                            switch (((((key1 ^ key2) - 29) ^ counter))) {
                                case 0:
                                    {
                                        state = 5;
                                        break;
                                    }
                                default:
                                    {
                                        state = 9;
                                        break;
                                    }
                            }
                            break;
                        }
                    case 1:
                        {
                            if ((((parity % 2)) != 0)) {
                                state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.AggregateRowTAG.ႣႣ[336] - 41090;
                            } else {
                                state = 8;
                            }
                            break;
                        }
                    case 2:
                        {
                            counter = counter + 1;
                            // parity = key2 * key2 + key2 is even for any short, for example 7 * 7
                            // + 7 = 56, so state 1, when reached, goes to 8 and returns.
                            parity = key2 * key2;
                            parity = key2 + parity;
                            state = 7;
                            break;
                        }
                    case 3:
                    case 9:
                        {
                            state = 2;
                            break;
                        }
                    case 5:
                        {
                            control.ResetText();
                            state = 2;
                            break;
                        }
                    case 7:
                        {
                            state = beeAnalyzer.BackTestReport_AGGREGATE_Comparision.ႣႳ[199] - 33829;
                            break;
                        }
                    case 8:
                        {
                            return ;
                        }
                    default:
                        {
                            counter = 0;
                            state = 0;
                            break;
                        }
                }
            }
        }
    }
}
