/*
 * Holds the nine colors of a single-signal chart, builds defaults that follow the current
 * DotNetBar Metro canvas color, and stores settings in a GZip-compressed file. Save_inFile opens
 * the file and stacks GZip and a BinaryWriter on it, then calls Write, which puts a magic number,
 * a version and each color as an ARGB int into a memory buffer and passes that buffer to
 * calneVo.LoadSave.Write. Load_FromFile reverses the path through Read; if that throws, it retries
 * the whole file with a BinaryFormatter limited by Legacy_Binder. Failures are logged, and loading
 * then yields null.
 */
using System;
using System.Drawing;
using System.IO;


namespace fenviLin
{


[Serializable()]
public class SingleSignal_Chart_Settings
{
	public Color BackgroundTop_Color;
	
	public Color backgroundBottom_Color;
	
	public Color InnerBackgroundTop_color;

	public Color InnerbackgroundBottom_color;

	public Color Text_color;

	public Color Grid_color;

	public Color SignalSerie_color;

	public Color WinnerSerie_color;

	public Color LoserSerie_color;

	/// <summary>
	/// Dark preset, chosen when the canvas luminosity is 127 or lower.
	/// </summary>
	private static readonly SingleSignal_Chart_Settings Default_Dark_Single_Chart_Settings = new SingleSignal_Chart_Settings() {SignalSerie_color = Color.DodgerBlue, 
			WinnerSerie_color = Color.Green, LoserSerie_color = Color.Crimson, backgroundBottom_Color = Color.FromArgb(16, 48, 81), 
			BackgroundTop_Color = Color.FromArgb(0, 0, 153), Grid_color = Color.Silver, InnerBackgroundTop_color = Color.FromArgb(50, 17, 34), 
			InnerbackgroundBottom_color = Color.FromArgb(217, 83, 25), Text_color = Color.Lime};

	/// <summary>
	/// Light preset, chosen when the luminosity is above 127; its inner backgrounds are
	/// transparent.
	/// </summary>
	private static readonly SingleSignal_Chart_Settings Default_Light_Single_Chart_Settings = new SingleSignal_Chart_Settings() {SignalSerie_color = Color.Blue, 
			WinnerSerie_color = Color.Green, LoserSerie_color = Color.Red, backgroundBottom_Color = Color.FromArgb(16, 26, 50), 
			BackgroundTop_Color = Color.FromArgb(5, 97, 136), Grid_color = Color.Silver, InnerbackgroundBottom_color = Color.Transparent, 
			InnerBackgroundTop_color = Color.Transparent, Text_color = Color.Black};

	/// <summary>
	/// First int of every payload; Read returns null when it differs.
	/// </summary>
	private const int MAGIC_NUMBER = 139015677;

	/// <summary>
	/// Written after the magic number; Read reads it but does not check it.
	/// </summary>
	private const int BINARYWRITER_VERSION = 1;

	public SingleSignal_Chart_Settings()
	{
	}


	/// <summary>
	/// A null rhs leaves every color at its default value, Color.Empty.
	/// </summary>
	public SingleSignal_Chart_Settings(SingleSignal_Chart_Settings rhs)
	{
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

	/// <summary>
	/// Each get builds a new instance from a preset by luminosity, e.g. 200 gives the light preset
	/// and 127 the dark one. It then replaces both outer backgrounds with the canvas color and the
	/// signal series color with the Metro base color.
	/// </summary>
	public static SingleSignal_Chart_Settings Default_Single_Chart_Settings
	{
		get
		{
			SingleSignal_Chart_Settings SingleSignal_Chart_Settings;
			switch (DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor.Tools_Luminosity())
			{
				case var @case when @case > 127:
					{
						SingleSignal_Chart_Settings = Default_Light_Single_Chart_Settings;
						break;
					}

				default:
					{
						SingleSignal_Chart_Settings = Default_Dark_Single_Chart_Settings;
						break;
					}
			}

			// Copying keeps the shared static presets unchanged when the copy is edited below.
			var Ret = new SingleSignal_Chart_Settings(SingleSignal_Chart_Settings);
			Ret.BackgroundTop_Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			Ret.backgroundBottom_Color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.CanvasColor;
			Ret.SignalSerie_color = DevComponents.DotNetBar.StyleManager.MetroColorGeneratorParameters.BaseColor;
			return Ret;
		}
	}

	public static SingleSignal_Chart_Settings Load_FromFile(string CompleteFileName)
	{
		SingleSignal_Chart_Settings Ret = default;
		// A null or empty name returns null without logging anything.
		if (string.IsNullOrEmpty(CompleteFileName))
			return (null);
		try
		{
			using (var fStr = new FileStream(CompleteFileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
			{
				using (var Comp = new System.IO.Compression.GZipStream(fStr, System.IO.Compression.CompressionMode.Decompress))
				{
					// A payload whose magic number differs makes Read return null without
					// throwing, so the legacy fallback below is not tried.
					using (var Bin = new BinaryReader(Comp))
						Ret = Read(Bin);
				}
			}
		}
		catch (Exception)
		{
			// OK, problems with the file . Fallback to old binaryserialize system
			try
			{
				// Any exception in the compressed path leads here, including a stream that is not
				// GZip. The whole file is read into memory and deserialized as an old-format
				// object.
				var xFormat = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				// The binder admits only this class and Color; any other type throws, and that
				// exception is caught and logged below.
				xFormat.Binder = new Legacy_Binder();
				var Buffer = My.MyProject.Computer.FileSystem.ReadAllBytes(CompleteFileName);
				System.IO.MemoryStream ms = new MemoryStream(Buffer);
				using (ms)
					Ret = (SingleSignal_Chart_Settings)xFormat.Deserialize(ms);
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
				Ret = null;
			}
		}

		return Ret;
	}

	public void Save_inFile(string CompleteFileName)
	{
		if (!string.IsNullOrEmpty(CompleteFileName))
		{
			try
			{
				// FileMode.Create truncates an existing file. Errors are only logged, so the
				// caller gets no sign that saving failed.
				using (var fStr = new FileStream(CompleteFileName, FileMode.Create))
				{
					using (var Comp = new System.IO.Compression.GZipStream(fStr, System.IO.Compression.CompressionMode.Compress))
					{
						using (var Bin = new BinaryWriter(Comp))
						{
							Write(Bin);
						}
					}
				}
			}
			catch (Exception ex)
			{
				zalneBex.Logger.Main.Error(ex);
			}
		}
	}

	/// <summary>
	/// A null writer writes nothing. The field order here must match the reads in Read exactly.
	/// </summary>
	internal void Write(BinaryWriter bw)
	{
		if (bw != null)
		{
			using (var ms = new MemoryStream())
			{
				using (var Bin = new BinaryWriter(ms))
				{
					Bin.Write(MAGIC_NUMBER);
					Bin.Write(BINARYWRITER_VERSION);
					Bin.Write(this.BackgroundTop_Color.ToArgb());
					Bin.Write(this.backgroundBottom_Color.ToArgb());
					Bin.Write(this.InnerBackgroundTop_color.ToArgb());
					Bin.Write(this.InnerbackgroundBottom_color.ToArgb());
					Bin.Write(this.Text_color.ToArgb());
					Bin.Write(this.Grid_color.ToArgb());
					Bin.Write(this.SignalSerie_color.ToArgb());
					Bin.Write(this.WinnerSerie_color.ToArgb());
					Bin.Write(this.LoserSerie_color.ToArgb());

					// The filled buffer and the outer writer go to LoadSave.Write together.
					calneVo.LoadSave.Write(bw, ms);
				}
			}
		}
	}

	internal static SingleSignal_Chart_Settings Read(BinaryReader br)
	{
		SingleSignal_Chart_Settings ret;
		if (br == null)
		{
			ret = null;
		}
		else
		{
			using (var ms = new MemoryStream())
			{
				calneVo.LoadSave.Read(br, ms);
				// Rewinding makes parsing start at the magic number, wherever the fill left the
				// position.
				ms.Seek(0L, SeekOrigin.Begin);
				using (var Bin = new BinaryReader(ms))
				{
					if (Bin.ReadInt32() != MAGIC_NUMBER)
					{
						ret = null;
					}
					else
					{
						Bin.ReadInt32();
						// Initializers run in written order, so the nine reads follow the order
						// used by Write.
						ret = new SingleSignal_Chart_Settings() {BackgroundTop_Color = Color.FromArgb(Bin.ReadInt32()), 
							backgroundBottom_Color = Color.FromArgb(Bin.ReadInt32()), 
							InnerBackgroundTop_color = Color.FromArgb(Bin.ReadInt32()), 
							InnerbackgroundBottom_color = Color.FromArgb(Bin.ReadInt32()), Text_color = Color.FromArgb(Bin.ReadInt32()), 
							Grid_color = Color.FromArgb(Bin.ReadInt32()), SignalSerie_color = Color.FromArgb(Bin.ReadInt32()), 
							WinnerSerie_color = Color.FromArgb(Bin.ReadInt32()), LoserSerie_color = Color.FromArgb(Bin.ReadInt32())};
					}
				}
			}
		}

		return (ret);
	}

	private sealed class Legacy_Binder : System.Runtime.Serialization.SerializationBinder
	{
		public override Type BindToType(string assemblyName, string typeName)
		{
			// Only the type name is compared; the assembly name is ignored.
			if (typeName == typeof(SingleSignal_Chart_Settings).FullName)
				return typeof(SingleSignal_Chart_Settings);
			if (typeName == typeof(Color).FullName)
				return typeof(Color);
			throw new System.Runtime.Serialization.SerializationException("Type not allowed: " + typeName);
		}
	}
}


}
