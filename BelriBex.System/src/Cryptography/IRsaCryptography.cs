/*
 * Declares the dispatch-only COM contract for an RSA text cipher. It has a settable initializer,
 * single-argument EncryptText and DecryptText, and Dispose, with error state read through Error
 * and HasError and reset with ClearError.
 */
namespace BelriBex.System.Cryptography
{
	using global::System;
	using global::System.Runtime.InteropServices;

	using BelriBex.Common;


	//
	// IRsaCryptography
	//
	/// <summary>
	///		Exposes the cryptography Interface to COM and .NET Clients.
	/// </summary>
	[InterfaceType( ComInterfaceType.InterfaceIsIDispatch )]
	[Guid("BA39110B-EE60-498f-9ADF-066E3F1AB2CA")]
	public interface IRsaCryptography
	{
		[DispId( 1 )]
		BelriBexInitializer	Initializer
		{
			get;
			set;
		}


		/// <summary>
		/// Dispose is declared directly on the interface, so dispatch clients can call it through
		/// DispId 2.
		/// </summary>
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
