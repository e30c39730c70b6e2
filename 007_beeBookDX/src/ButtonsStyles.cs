/*
 * Holds the colour sets for buy and sell buttons in dark and light variants, each in a normal and
 * a disabled form, through one shared static instance. Initialize writes a background and a
 * foreground colour into the Default and MouseOver states of each of the eight ButtonStyle
 * objects. Readers of BUTTONS_STYLES see these colours only after Initialize has run. Before that,
 * they see whatever a fresh ButtonStyle holds. Calling Initialize again just overwrites the same
 * values.
 */
using System.Drawing;

namespace beeBookDX
{
    public class ButtonsStyles
    {
        /// <summary>
        /// Each field gets its own ButtonStyle when the object is built, and Initialize only
        /// assigns into its Default and MouseOver members, never replacing it. The names pair side
        /// (Buy or Sell), theme (Dark or Light) and state (Normal or Disabled).
        /// </summary>
        public ButtonStyle BuyDarkNormal = new ButtonStyle();
        public ButtonStyle BuyDarkDisabled = new ButtonStyle();

        public ButtonStyle BuyLightNormal = new ButtonStyle();
        public ButtonStyle BuyLightDisabled = new ButtonStyle();

        public ButtonStyle SellDarkNormal = new ButtonStyle();
        public ButtonStyle SellDarkDisabled = new ButtonStyle();

        public ButtonStyle SellLightNormal = new ButtonStyle();
        public ButtonStyle SellLightDisabled = new ButtonStyle();

        /// <summary>
        /// This is the single shared instance that Initialize fills. Being readonly, the reference
        /// never changes, but its public fields and their colours stay writable from anywhere.
        /// </summary>
        public static readonly ButtonsStyles BUTTONS_STYLES = new ButtonsStyles();

        /// <summary>
        /// Sets both states of all eight styles in one fixed sequence with no branching and no
        /// guard, so each call repeats the same assignments.
        /// </summary>
        public static void Initialize()
        {
            // Normal-state colours are fetched from helpers on ButtonStyle and BookMicroChart,
            // each taking a character and a number. Both helpers are used interchangeably across
            // the slots.
            BUTTONS_STYLES.BuyDarkNormal.Default.BackGround = ButtonStyle.GetStatusColor('Ϭ', 976);
            BUTTONS_STYLES.BuyDarkNormal.Default.ForeGround = BookMicroChart.PickColor('Ϻ', 1007);
            BUTTONS_STYLES.BuyDarkNormal.MouseOver.BackGround = BookMicroChart.PickColor('\u008B', 157);
            BUTTONS_STYLES.BuyDarkNormal.MouseOver.ForeGround = ButtonStyle.GetStatusColor('ȍ', 567);

            BUTTONS_STYLES.BuyLightNormal.Default.BackGround = BookMicroChart.PickColor('ǫ', 509);
            BUTTONS_STYLES.BuyLightNormal.Default.ForeGround = ButtonStyle.GetStatusColor('˵', 719);
            BUTTONS_STYLES.BuyLightNormal.MouseOver.BackGround = ButtonStyle.GetStatusColor('³', 143);
            BUTTONS_STYLES.BuyLightNormal.MouseOver.ForeGround = BookMicroChart.PickColor('ú', 239);


            BUTTONS_STYLES.SellDarkNormal.Default.BackGround = ButtonStyle.GetStatusColor('͝', 864);
            BUTTONS_STYLES.SellDarkNormal.Default.ForeGround = BookMicroChart.PickColor('"', 55);
            BUTTONS_STYLES.SellDarkNormal.MouseOver.BackGround = ButtonStyle.GetStatusColor('Ō', 375);
            BUTTONS_STYLES.SellDarkNormal.MouseOver.ForeGround = ButtonStyle.GetStatusColor('ƶ', 396);

            BUTTONS_STYLES.SellLightNormal.Default.BackGround = ButtonStyle.GetStatusColor('¤', 159);
            BUTTONS_STYLES.SellLightNormal.Default.ForeGround = ButtonStyle.GetStatusColor('Ƶ', 399);
            BUTTONS_STYLES.SellLightNormal.MouseOver.BackGround = ButtonStyle.GetStatusColor('ɢ', 607);
            BUTTONS_STYLES.SellLightNormal.MouseOver.ForeGround = BookMicroChart.PickColor('Õ', 192);

            // disabled
            BUTTONS_STYLES.BuyDarkDisabled.Default.BackGround = BookTimeSalesGridDX.MakeColor(106, 130, 106, '4', 73);
            // Disabled styles mix three sources: MakeColor, which takes three numbers besides its
            // character and number, the same lookup helpers, and literal Color values.
            BUTTONS_STYLES.BuyDarkDisabled.Default.ForeGround = BookMicroChart.PickColor('π', 981);
            BUTTONS_STYLES.BuyDarkDisabled.MouseOver.BackGround = BookTimeSalesGridDX.MakeColor(18, 82, 18, '%', 88);
            BUTTONS_STYLES.BuyDarkDisabled.MouseOver.ForeGround = ButtonStyle.GetStatusColor('ʯ', 661);

            BUTTONS_STYLES.BuyLightDisabled.Default.BackGround = BookTimeSalesGridDX.MakeColor(138, 170, 138, 'Ȯ', 595);
            BUTTONS_STYLES.BuyLightDisabled.Default.ForeGround = ButtonStyle.GetStatusColor('σ', 1017);
            // Color.FromArgb with three arguments gives a fully opaque colour, and Color.Black and
            // Color.White are fixed named colours, so these slots go through no helper.
            BUTTONS_STYLES.BuyLightDisabled.MouseOver.BackGround = Color.FromArgb(203, 253, 203);
            BUTTONS_STYLES.BuyLightDisabled.MouseOver.ForeGround = Color.Black;


            // Both Sell disabled styles use only literal colours. The dark and light variants swap
            // which state gets black text and which gets white.
            BUTTONS_STYLES.SellDarkDisabled.Default.BackGround = Color.FromArgb(120, 88, 76);
            BUTTONS_STYLES.SellDarkDisabled.Default.ForeGround = Color.Black;
            BUTTONS_STYLES.SellDarkDisabled.MouseOver.BackGround = Color.FromArgb(82, 18, 18);
            BUTTONS_STYLES.SellDarkDisabled.MouseOver.ForeGround = Color.White;

            BUTTONS_STYLES.SellLightDisabled.Default.BackGround = Color.FromArgb(170, 138, 138);
            BUTTONS_STYLES.SellLightDisabled.Default.ForeGround = Color.White;
            BUTTONS_STYLES.SellLightDisabled.MouseOver.BackGround = Color.FromArgb(255, 191, 167);
            BUTTONS_STYLES.SellLightDisabled.MouseOver.ForeGround = Color.Black;
        }
    }
}
