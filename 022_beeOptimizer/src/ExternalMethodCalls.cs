using beeOptimizer;
using DevComponents.DotNetBar;
using System;
using System.Collections;

namespace ႠႠ
{
    /// <summary>
    /// Each method here runs a loop over a state value until a return case is reached. Many next
    /// states are read from the shared arrays MySuperGrid.Ⴍ, ႰႠႤႥ.Ⴓ and Resources.Ⴃ, so editing
    /// those arrays, or any index or offset used here, changes which branch runs.
    /// </summary>
    internal static class ႼႰ
    {
        /// <summary>
        /// Returns either a or e, depending on what MyTextBoxEditControl.Ⴄ reports for a. Only a, e
        /// or null can come back.
        /// </summary>
        public static string ႷႣ(string a, string e)
        {
            string result = null;
            int seed = 2;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            while (true)
            {
                switch (seed)
                {
                    case 1:
                    case 6:
                        return result;
                    case 2:
                        // The state after the check comes from the tables, not from constants, so
                        // the branch taken cannot be read from this method alone.
                        seed = MyTextBoxEditControl.Ⴄ<Object>(a, 838, '̽') ? tableKeys[4] - 8504 : randomKeys[447] - randomKeys[327];
                        break;
                    case 3:
                    case 7:
                        result = e;
                        seed = 6;
                        break;
                    case 4:
                        result = a;
                        seed = 6;
                        break;
                    default:
                        seed = randomKeys[23];
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        static ႼႰ()
        {
            beeOptimizerBruteForce.ႰႠႤႨ.Ⴅ();
        }

        [System.Security.SecuritySafeCritical]
        internal static AppDomain Ⴐ(char a, short e)
        {
            object result = null;
            int seed = 3, num = 0;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                        seed = 3;
                        break;
                    case 1:
                        return result as AppDomain;
                    case 3:
                        // The counter is still 0 on the first check, so the test reduces to (a ^
                        // e) == 35. Once the counter has been raised, the same pair no longer
                        // matches.
                        seed = ((a ^ e) - 35 ^ num) == 0 ? 5 : 9;
                        break;
                    case 4:
                        seed = tableKeys[445] - 5652;
                        break;
                    case 5:
                    case 6:
                        result = AppDomain.CurrentDomain;
                        seed = 7;
                        break;
                    case 7:
                        num++;
                        // e * e + e equals e(e + 1), the product of two consecutive integers,
                        // which is always even. So the table branch is always taken here and state
                        // 4 is never reached from this line.
                        seed = (e * e + e) % 2 == 0 ? tableKeys[441] - 10408 : 4;
                        break;
                    case 8:
                        num = 0;
                        seed = 3;
                        break;
                    case 9:
                        result = null;
                        seed = tableKeys[327] - 57679;
                        break;
                    case 11:
                        seed = tableKeys[327] - 57679;
                        break;
                    default:
                        seed = randomKeys[120];
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static string Ⴍ<T0>(ref double a, T0 e, char i, int p) where T0 : class
        {
            IEnumerable result1 = null;
            int result2 = 0;
            int seed = 9, num = 0;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            byte[] numArray = MySuperGrid.Ⴍ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                        result1 = null;
                        seed = chars[115] - 55969;
                        break;
                    case 1:
                    case 5:
                        result1 = a.ToString((string)(object)e);
                        seed = numArray[31] / 6;
                        break;
                    case 2:
                        seed = result2 % 2 != 0 ? 9 : 3;
                        break;
                    case 3:
                        return result1 as string;
                    case 6:
                    case 10:
                        num++;
                        // i * i + i is always even, so the test in state 2 always goes on to the
                        // return in state 3.
                        result2 = i * i;
                        result2 = i + result2;
                        seed = 2;
                        break;
                    case 7:
                    case 8:
                        seed = 9;
                        break;
                    case 9:
                        // Formatting happens only when (i ^ p) == 62 with the counter at 0. Other
                        // inputs leave result1 null and the method returns null.
                        seed = ((i ^ p) - 62 ^ num) == 0 ? chars[347] - 28653 : chars[296] - 44717;
                        break;
                    case 11:
                        num = 0;
                        seed = 9;
                        break;
                    default:
                        seed = 11;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void Ⴀ<T0>(T0 a, int e, short i, char p) where T0 : SuperTabControl
        {
            int seed1 = 8, num = 0;
            char[] chars1 = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            byte[] numArray = MySuperGrid.Ⴍ;
            char[] chars2 = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed1)
                {
                    case 0:
                    case 6:
                        seed1 = ((i ^ p) - 26 ^ num) == 0 ? chars1[251] - 33465 : 7;
                        break;
                    case 1:
                    case 3:
                        a.SelectedTabIndex = e;
                        num++;
                        // 1468 / 2 - 649 = 85, and 734 < 85 is false, so this always takes the
                        // second table entry. The same holds for the two identical lines below.
                        seed1 = 734 < 1468 / 2 - 649 ? chars2[218] - 60597 : chars2[63] - 2698;
                        break;
                    case 2:
                        seed1 = 734 < 1468 / 2 - 649 ? chars2[218] - 60597 : chars2[63] - 2698;
                        break;
                    case 4:
                        return;
                    case 5:
                        num++;
                        seed1 = 734 < 1468 / 2 - 649 ? chars2[218] - 60597 : chars2[63] - 2698;
                        break;
                    case 7:
                        seed1 = numArray[0];
                        break;
                    default:
                        num = 0;
                        seed1 = chars1[143] - 44089;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static ItemStyle Ⴗ<T0>(T0 a, short e, int i) where T0 : PanelEx
        {
            ICloneable result1 = null;
            int num1 = 0, current = 0;
            int seed = 1;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                        num1 = 0;
                        seed = 1;
                        break;
                    case 1:
                        seed = ((e ^ i) - 121 ^ num1) == 0 ? tableKeys[399] - 49728 : randomKeys[69] / 9;
                        break;
                    case 3:
                        result1 = null;
                        seed = 10;
                        break;
                    case 4:
                        return (ItemStyle)result1;
                    case 5:
                        seed = 310 < current / 2 - 167 ? 1 : 4;
                        break;
                    case 6:
                        seed = 1;
                        break;
                    case 8:
                    case 10:
                        num1++;
                        current = 620;
                        // 620 / 2 - 167 = 143, and 310 < 143 is false, so the next state is always
                        // 4, which returns.
                        seed = 310 < current / 2 - 167 ? 1 : 4;
                        break;
                    case 9:
                        result1 = a.Style;
                        seed = tableKeys[85] - 28440;
                        break;
                    default:
                        seed = tableKeys[343] - tableKeys[343];
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void Ⴈ<T0>(T0 a, eBorderType e, int i, char p) where T0 : ItemStyle
        {
            int num1 = 0;
            int seed = 4;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                    case 2:
                        seed = ((p ^ i) - 125 ^ num1) == 0 ? 3 : 7;
                        break;
                    case 1:
                        return;
                    case 3:
                        a.Border = e;
                        num1++;
                        // 1264 / 4 - 159 = 157, and 316 < 157 is false, so the next state is
                        // always 1, which returns.
                        seed = 316 < 1264 / 4 - 159 ? tableKeys[274] - 56170 : 1;
                        break;
                    case 5:
                    case 6:
                        num1++;
                        seed = 316 < 1264 / 4 - 159 ? tableKeys[274] - 56170 : 1;
                        break;
                    case 7:
                        seed = 5;
                        break;
                    case 8:
                        seed = 316 < 1264 / 4 - 159 ? tableKeys[274] - 56170 : 1;
                        break;
                    default:
                        num1 = 0;
                        seed = 0;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void Ⴃ<T0>(T0 a, eColorSchemePart e, char i, short p) where T0 : ExpandableSplitter
        {
            int num1 = 0;
            int seed = 6;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            char[] randomKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            byte[] tableKeys = MySuperGrid.Ⴍ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                    case 8:
                        return;
                    case 1:
                    case 10:
                        a.GripDarkColorSchemePart = e;
                        seed = chars[264] - 57360;
                        break;
                    case 2:
                        seed = tableKeys[0];
                        break;
                    case 3:
                        a.HotBackColor2SchemePart = e;
                        seed = 5;
                        break;
                    case 4:
                        seed = chars[264] - 57360;
                        break;
                    case 5:
                        ++num1;
                        // 117 / 3 - 9 = 30, and 39 < 30 is false, so the next state is always 0,
                        // which returns.
                        seed = 39 < 117 / 3 - 9 ? 7 : 0;
                        break;
                    case 7:
                        // The counter rises after each write, so a later pass through this switch
                        // can select a different case for the same p and i.
                        switch ((p ^ i) - 28 ^ num1)
                        {
                            case 0:
                                seed = randomKeys[221] - 49896;
                                break;
                            case 1:
                                seed = 3;
                                break;
                            case 2:
                                seed = chars[28] - 4842;
                                break;
                            default:
                                seed = chars[117] - 40394;
                                break;
                        }
                        break;
                    case 9:
                        a.HotGripDarkColorSchemePart = e;
                        ++num1;
                        seed = 39 < 117 / 3 - 9 ? 7 : 0;
                        break;
                    default:
                        num1 = 0;
                        seed = 7;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void Ⴅ<T0>(T0 a, eTabItemColor e, int i, short p) where T0 : SuperTabItem
        {
            int num1 = 0, randomSeed = 0, limit = 0;
            int seed = 4;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                        a.PredefinedColor = e;
                        ++num1;
                        randomSeed = 1256;
                        limit = 193;
                        // 1256 / 4 - 193 = 121, and 314 < 121 is false, so the next state is
                        // always 1, which returns.
                        seed = 314 < randomSeed / 4 - limit ? chars[283] - 22620 : 1;
                        break;
                    case 1:
                    case 3:
                        return;
                    case 2:
                        seed = 314 < randomSeed / 4 - limit ? chars[283] - 22620 : 1;
                        break;
                    case 5:
                        limit = 193;
                        seed = 314 < randomSeed / 4 - limit ? chars[283] - 22620 : 1;
                        break;
                    case 6:
                        seed = ((i ^ p) - 88 ^ num1) == 0 ? tableKeys[25] - 10431 : randomKeys[25] / 7;
                        break;
                    case 7:
                        seed = 8;
                        break;
                    case 8:
                        ++num1;
                        randomSeed = 1256;
                        limit = 193;
                        seed = 314 < randomSeed / 4 - limit ? chars[283] - 22620 : 1;
                        break;
                    default:
                        num1 = 0;
                        seed = randomKeys[100] - 172;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void Ⴄ<T0>(T0 a, bool e, char i, char p) where T0 : ItemControl
        {
            int num1 = 0;
            int seed = 8;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                    case 2:
                        seed = ((p ^ i) - 125 ^ num1) == 0 ? chars[325] - 40541 : randomKeys[182] - 125;
                        break;
                    case 1:
                    case 5:
                        ++num1;
                        // 2976 / 4 - 198 = 546, and 744 < 546 is false, so the next state always
                        // comes from chars[150].
                        seed = 744 < 2976 / 4 - 198 ? chars[144] - 28661 : chars[150] - 7883;
                        break;
                    case 3:
                    case 4:
                        a.DragDropSupport = e;
                        ++num1;
                        seed = 744 < 2976 / 4 - 198 ? chars[144] - 28661 : chars[150] - 7883;
                        break;
                    case 6:
                        seed = 1;
                        break;
                    case 7:
                        return;
                    default:
                        num1 = 0;
                        seed = 2;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static Nevron.GraphicsCore.NTextStyle Ⴓ<T0>(T0 a, short e, int i) where T0 : Nevron.Chart.NAnnotation
        {
            Nevron.Dom.INAttributeContainer result = null;
            int num = 0;
            int seed = 3;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                    case 9:
                        seed = 3;
                        break;
                    case 1:
                    case 8:
                        result = null;
                        char charKey = chars[27];
                        // Writes into the shared ႰႠႤႥ.Ⴓ array that other methods read their states
                        // from. Calling this method can therefore change later branching
                        // elsewhere.
                        beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ[485] = (char)((beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ[485] | MySuperGrid.Ⴍ[184]) & 76);
                        seed = charKey - 34914;
                        break;
                    case 2:
                    case 5:
                        num = 0;
                        seed = 3;
                        break;
                    case 3:
                        seed = ((e ^ i) - 30 ^ num) == 0 ? randomKeys[313] - 120 : tableKeys[218] - 45037;
                        break;
                    case 6:
                        ++num;
                        // 1508 / 2 - 470 = 284, and 754 < 284 is false, so the table branch is
                        // always taken.
                        seed = 754 < 1508 / 2 - 470 ? 3 : tableKeys[500] - 6661;
                        break;
                    case 7:
                        return result as Nevron.GraphicsCore.NTextStyle;
                    case 10:
                        result = a.TextStyle;
                        seed = 6;
                        break;
                    default:
                        seed = randomKeys[0];
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle Ⴜ<T0>(T0 a, char e, int i) where T0 : DevComponents.DotNetBar.SuperGrid.Style.DefaultVisualStyles
        {
            object result = null;
            int num1 = 0, num2 = 0;
            int seed = 4;
            byte[] randomKeys = MySuperGrid.Ⴍ;
            char[] tableKeys = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                    case 11:
                        num1 = 0;
                        seed = 4;
                        break;
                    case 1:
                        result = a.GridPanelStyle;
                        seed = randomKeys[0];
                        break;
                    case 2:
                        return (DevComponents.DotNetBar.SuperGrid.Style.GridPanelVisualStyle)result;
                    case 4:
                        seed = ((i ^ e) - 83 ^ num1) == 0 ? 1 : 6;
                        break;
                    case 5:
                        ++num1;
                        num2 = 437;
                        goto case 7;
                    case 6:
                        result = null;
                        seed = 5;
                        break;
                    case 7:
                        int num3 = 758;
                        // Changes MySuperGrid.Ⴍ[64] using i. Later reads of that entry, here or in
                        // other methods, see the new value.
                        MySuperGrid.Ⴍ[64] = (byte)(MySuperGrid.Ⴍ[64] + i & 123);
                        // 758 - 437 * 9 = -3175, and 6822 > -3175 is true, so the first table
                        // entry is always used.
                        seed = 6822 > num3 - num2 * 9 ? tableKeys[184] - 59176 : randomKeys[93] - randomKeys[86];
                        break;
                    case 8:
                    case 9:
                    case 10:
                        seed = 4;
                        break;
                    default:
                        seed = 11;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ႭႰ<T0, T1>(T1 a, T0 e, short i, short p) where T0 : class where T1 : System.Windows.Forms.DataVisualization.Charting.Legend
        {
            int seed1 = 1, num1 = 0, num2 = 0;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed1)
                {
                    case 0:
                    case 5:
                        a.Title = (string)(object)e;
                        num1++;
                        goto case 8;
                    case 2:
                        // Changes the shared entry MySuperGrid.Ⴍ[126] before returning. This path
                        // is always reached, because i * i + i is even.
                        MySuperGrid.Ⴍ[126] = (byte)((uint)MySuperGrid.Ⴍ[126] * (uint)beeOptimizer.My.Resources.Resources.Ⴃ[311] & 169U);
                        return;
                    case 3:
                        seed1 = ((p ^ i) - 80 ^ num1) == 0 ? chars[42] - 9015 : tableKeys[503] - 26350;
                        break;
                    case 4:
                    case 7:
                        seed1 = num2 % 2 != 0 ? 3 : 2;
                        break;
                    case 6:
                        num1++;
                        goto case 8;
                    case 8:
                        num2 = i * i;
                        num2 = i + num2;
                        seed1 = 4;
                        break;
                    case 9:
                        seed1 = chars[43] - 38832;
                        break;
                    default:
                        num1 = 0;
                        seed1 = 3;
                        break;
                }
            }
        }

        [System.Security.SecuritySafeCritical]
        internal static void ႭႭ(char a, short e)
        {
            int num = 0;
            int seed = 5;
            char[] tableKeys = beeOptimizerBruteForce.ႰႠႤႥ.Ⴓ;
            char[] chars = beeOptimizer.My.Resources.Resources.Ⴃ;
            while (true)
            {
                switch (seed)
                {
                    case 0:
                        ++num;
                        // 120 / 2 - 27 = 33, and 60 < 33 is false, so the next state always comes
                        // from chars[174].
                        seed = 60 < 120 / 2 - 27 ? 3 : chars[174] - 14094;
                        break;
                    case 1:
                        seed = 0;
                        break;
                    case 2:
                    case 4:
                    case 8:
                        GC.Collect();
                        ++num;
                        seed = 60 < 120 / 2 - 27 ? 3 : chars[174] - 14094;
                        break;
                    case 3:
                    case 7:
                        seed = ((a ^ e) - 50 ^ num) == 0 ? 2 : tableKeys[389] - 28628;
                        break;
                    case 6:
                        return;
                    default:
                        num = 0;
                        seed = 3;
                        break;
                }
            }
        }
    }
}
