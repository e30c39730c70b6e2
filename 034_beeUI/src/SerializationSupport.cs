/*
 * Extension methods write and read an optional FontData, prefixing a boolean that is true for
 * null; the reader must consume the same layout.
 */
namespace beeUI
{
	#region Using Directives

	using System.IO;
	using System.Windows.Forms;

	#endregion

	public static partial class SerializationSupport
	{
		#region Static Class Methods

		#region Write( this BinaryWriter bw, FontData fd )

		public static void Write( this BinaryWriter bw, FontData fd )
		{
			// A null writer writes nothing, not even the flag.
			if( bw == null )
				return;

			if( fd == null )
				bw.Write( true );
			else
			{
				bw.Write( false );

				fd.WriteFontData( bw );
			}
		}

		#endregion

		#region ReadFontData( this BinaryReader br )

		public static FontData ReadFontData( this BinaryReader br )
		{
			if( br == null )
				return null;

			// True means null was written and no font bytes follow.
			if( br.ReadBoolean() )
				return null;

			return FontData.ReadFontData( br );
		}

		#endregion

		#endregion
	}
}
