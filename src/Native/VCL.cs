using System;

namespace Ixvotix.AudioLab.Native
{
	/// <summary>
	/// Names the native library that every T... binding class imports from. Mono maps
	/// "AudioLabVCL" to libAudioLabVCL.so (the stand-in built from stubs/native/).
	/// </summary>
	public class VCL
	{
		public VCL()
		{
		}

		/// <summary>
		/// The library name given to every [DllImport] of the bindings.
		/// </summary>
		public const string Dll = "AudioLabVCL";

		#region Internal

		/// <summary>
		/// Refills AList from a '\n'-separated native list. A null text means the native side did
		/// not know the handle: the list is left as it is and false is returned.
		/// </summary>
		internal static bool FillStrings( string AText, global::Vcl.Strings AList )
		{
			if( AText == null )
				return false;

			if( AList != null )
			{
				AList.Clear();
				foreach( string AItem in AText.Split( new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries ) )
					AList.Add( AItem );
			}

			return true;
		}

		#endregion //Internal

	} // VCL
}
