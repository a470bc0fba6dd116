/*
 * Declares the dispatch-only COM contract for a Triple DES text cipher. Its members and DispIds
 * match the RSA interface, but it has its own interface Guid.
 */
namespace BelriBex.System.Cryptography
{
	using global::System;
	using global::System.Runtime.InteropServices;

	using BelriBex.Common;


	//
	// ITripleDesCryptography
	//
	/// <summary>
	///		Exposes the cryptography Interface to COM and .NET Clients.
	/// </summary>

	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	[Guid("FE4845E5-A2B0-4533-A362-B9A4C0168942")]
	public interface ITripleDesCryptography
	{
		/// <summary>
		/// Dispatch callers bind to members by these DispIds, so changing a number breaks existing
		/// callers.
		/// </summary>
		[DispId( 1 )]
		BelriBexInitializer	Initializer
		{
			get;
			set;
		}


		[DispId( 2 )]
		void Dispose();


		[DispId( 3 )]
		BelriBexError	Error
		{
			get;
		}

		[DispId( 4 )]
		void ClearError();

		[DispId( 5 )]
		Boolean	HasError
		{
			get;
		}


		[DispId( 6 )]
		String	EncryptText(
					String	decryptedText
					);
		[DispId( 7 )]
		String	DecryptText(
					String	encryptedText
					);
	}
}
