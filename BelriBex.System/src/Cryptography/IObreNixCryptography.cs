/*
 * Declares the dispatch-only COM contract for a text cipher component. Callers set an initializer,
 * then call EncryptText or DecryptText with no key, an integer key, or a key string plus a mode
 * string, or call the binary-string variants. Error state is read through Error and HasError and
 * reset with ClearError.
 */
namespace BelriBex.System.Cryptography
{
	using global::System;
	using global::System.Runtime.InteropServices;

	using BelriBex.Common;


	//
	// IObreNixCryptography
	//
	/// <summary>
	///		Exposes the obrenix cryptography Interface to COM and .NET Clients.
	/// </summary>
	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	[Guid("81EC27F5-F999-4a6b-96EF-80C29020D039")]
	public interface IObreNixCryptography
	{
		/// <summary>
		/// Late-bound COM callers find members by these DispIds, so renumbering a member breaks
		/// existing callers.
		/// </summary>
		[DispId( 1 )]
		BelriBexInitializer	Initializer
		{
			get;
			set;
		}


		[DispId( 2 )]
		String	DecryptText(
					String	encryptedText
					);
		[DispId( 3 )]
		String	DecryptText(
					String	encryptedText,
					Int32	key
					);


		[DispId( 4 )]
		String	EncryptText(
					String	text
					);

		[DispId( 5 )]
		String	EncryptText(
					String	text,
					Int32	key
					);


		[DispId( 6 )]
		void Dispose();


		[DispId( 7 )]
		String	EncryptBinaryString(
					String	decryptedText
					);

		[DispId( 8 )]
		String	DecryptBinaryString(
					String	encryptedText
					);


		[DispId( 9 )]
		BelriBexError	Error
		{
			get;
		}

		[DispId( 10 )]
		void ClearError();

		[DispId( 11 )]
		Boolean	HasError
		{
			get;
		}

		/// <summary>
		/// Each DecryptText and EncryptText overload has its own DispId, which is how dispatch
		/// callers tell the overloads apart.
		/// </summary>
		[DispId( 12 )]
		String	DecryptText(
					String	text,
					String	key,
					String	encryptionMode
					);


		[DispId( 13 )]
		String	EncryptText(
					String	text,
					String	key,
					String	encryptionMode
					);
	}
}
