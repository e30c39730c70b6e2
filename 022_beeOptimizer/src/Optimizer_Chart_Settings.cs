/*
 * Holds the nine colors of an optimizer chart, with private dark and light presets, a default that
 * follows the current style, copying, and binary file storage. Default_Single_Chart_Settings
 * chooses a preset from the brightness of the style's canvas color. It copies that preset through
 * the copy constructor and then replaces three colors from the live style. Load_FromFile and
 * Save_inFile convert the whole object to and from bytes with BinaryFormatter. Loading returns
 * null on any failure, and saving reports nothing.
 */
namespace beeOptimizer
{
	[System.Serializable()]
    public  class Optimizer_Chart_Settings
    {
        public System.Drawing.Color BackgroundTop_Color;
        public System.Drawing.Color backgroundBottom_Color;
        public System.Drawing.Color InnerBackgroundTop_color;
        public System.Drawing.Color InnerbackgroundBottom_color;
        public System.Drawing.Color Text_color;
	    public System.Drawing.Color Grid_color;
        public System.Drawing.Color SignalSerie_color;
        public System.Drawing.Color WinnerSerie_color;
        public System.Drawing.Color LoserSerie_color;

	    /// <summary>
	    /// Preset for dark canvases. It is private, and the getter only hands out copies of it, so
	    /// a caller who changes the returned settings leaves the preset untouched.
	    /// </summary>
	    private static readonly Optimizer_Chart_Settings MAX_Default_Dark_Single_Chart_Settings = new Optimizer_Chart_Settings
	    {
	        SignalSerie_color = System.Drawing.Color.GreenYellow,
	        WinnerSerie_color = System.Drawing.Color.FromArgb(0, 125, 211),
            LoserSerie_color = System.Drawing.Color.Magenta ,
            backgroundBottom_Color = Tools.Get_MixedColor(System.Drawing.Color.Black, System.Drawing.Color.White, 118.0),
            BackgroundTop_Color = System.Drawing.Color.FromArgb(0, 0, 153),
            Grid_color = Tools.Get_MixedColor(System.Drawing.Color.FromArgb(30, 163, 98), System.Drawing.Color.FromArgb(229, 207, 136), 21.0),
            InnerbackgroundBottom_color = Tools.Get_MixedColor(System.Drawing.Color.Black, System.Drawing.Color.White, 89.0),
            InnerBackgroundTop_color = Tools.Get_MixedColor(System.Drawing.Color.Black, System.Drawing.Color.White, 64.0),
            Text_color = Tools.Get_MixedColor(System.Drawing.Color.White, System.Drawing.Color.FromArgb(205, 212, 227), 21.0)

        };
	    private static readonly Optimizer_Chart_Settings MAX_Default_Light_Single_Chart_Settings = new Optimizer_Chart_Settings
	    {
	        SignalSerie_color = System.Drawing.Color.DarkGreen,
	        WinnerSerie_color = System.Drawing.Color.FromArgb(blue: 203, green: 213, red: 74),
            LoserSerie_color = System.Drawing.Color.Red,
            backgroundBottom_Color = System.Drawing.Color.FromArgb(16, 26, 50),
            BackgroundTop_Color = System.Drawing.Color.FromArgb(5, 97, 136),
            Grid_color = System.Drawing.Color.Silver,
            InnerbackgroundBottom_color = System.Drawing.Color.Transparent,
            InnerBackgroundTop_color = System.Drawing.Color.Transparent,
            Text_color = System.Drawing.Color.Black
        };

	    public static Optimizer_Chart_Settings Default_Single_Chart_Settings
	    {
	        get
	        {
	            DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters metroParameters = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters;
	            System.Drawing.Color canvasColor = metroParameters.CanvasColor;
	            // Uses integer average brightness, and the light preset applies only above 127.
	            // For example, (128,127,127) gives 382/3 = 127, so the dark preset is chosen,
	            // while (240,240,240) gives 240 and the light preset is chosen.
	            var defaultSettings = (canvasColor.R + canvasColor.G + canvasColor.B) / 3 > 127 ? MAX_Default_Light_Single_Chart_Settings : MAX_Default_Dark_Single_Chart_Settings;

                // Six colors come from the chosen preset. The two outer background colors and the
                // signal series color are taken from the current application and style colors each
                // time the property is read.
                return new Optimizer_Chart_Settings(defaultSettings){
                    backgroundBottom_Color = My.MyApplication.Get_MainFormPanelCustom_Colors().CanvasColorLight,
                    BackgroundTop_Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor,
                    SignalSerie_color =
                        DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor
};
	        }
	    }
        /// <summary>
        /// Leaves every color at default(Color); the object initializers of both presets start from
        /// this state.
        /// </summary>
        public Optimizer_Chart_Settings()
        {}
        public Optimizer_Chart_Settings(Optimizer_Chart_Settings rhs)
        {
            // A null source does not throw; it yields an object whose colors are all left at their
            // defaults.
            if (rhs != null)
            {
                BackgroundTop_Color = rhs.BackgroundTop_Color;
                backgroundBottom_Color = rhs.backgroundBottom_Color;
                InnerBackgroundTop_color = rhs.InnerBackgroundTop_color;
                InnerbackgroundBottom_color = rhs.InnerbackgroundBottom_color;
                Text_color = rhs.Text_color;
                Grid_color = rhs.Grid_color;
                SignalSerie_color = rhs.SignalSerie_color;
                WinnerSerie_color = rhs.WinnerSerie_color;
                LoserSerie_color = rhs.LoserSerie_color;
            }
        }  

        public static Optimizer_Chart_Settings Load_FromFile(string CompleteFileName)
        {
            try
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
                // The binder is built from the two types the stored data is expected to contain.
                formatter.Binder = new RestrictedTypeBinder(typeof(Optimizer_Chart_Settings), typeof(System.Drawing.Color));

                // Reads the entire file into memory before deserializing it.
                var Riga = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);

                using (var ms = new System.IO.MemoryStream(Riga))
                {
                    // If the data holds another type, the cast throws and the catch below turns
                    // that into null.
                    return (Optimizer_Chart_Settings)formatter.Deserialize(ms);
                }
            }

            catch (System.Exception se)
            {
                // Any failure, such as a missing file or unreadable data, ends here, so callers
                // must test the result for null.
                return null;
            }
        }

	    /// <summary>
	    /// Exceptions are caught and discarded, so the caller gets no sign that the write failed.
	    /// </summary>
	    public void Save_inFile(string CompleteFileName)
        {
            try
            {
                var formatter = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();

                using (var ms = new System.IO.MemoryStream())
                {
                    formatter.Serialize(ms, this);
                    var FileRiga = ms.GetBuffer();
                    // Passing false overwrites any existing file instead of appending to it.
                    My.MyProject.Computer.FileSystem.WriteAllBytes(CompleteFileName, FileRiga, false);
                }
            }
            catch (System.Exception se)
            {
            }
        }
    }
}
