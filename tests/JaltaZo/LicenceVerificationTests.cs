using System;
using System.Security.Cryptography;
using JaltaZo;
using Xunit;

namespace Renridor.ServiceDesk.Tests.JaltaZoTests
{
	// A key pair made here for the verification functions alone; the product's own check keeps its placeholder key.
	public class LicenceVerificationTests
	{
		/// <summary>
		/// The data carries whitespace between elements, a comment and non-ASCII text. The decoded
		/// form drops the first two and keeps the text whole.
		/// </summary>
		const string Data = "<licence>\n  <!-- comment -->\n  <applicationName>RenridorHelpDesk</applicationName>\n  <namedLicences>25</namedLicences>\n  <owner>Zoë Ødegård – Ünïcode Ltd.</owner>\n</licence>";

		static RSAParameters NewKeyPair()
		{
			// A 1024-bit key gives 128-byte signatures. Both the zero check and the length check
			// below rest on that size.
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider(1024))
			{
				// Key pair through the XML form the key files use.
				return LicenceVerificationManager.GetEncryptionKeyFromXml(LicenceVerificationManager.GetXmlFromEncryptionKey(rsa.ExportParameters(true)));
			}
		}

		[Fact]
		public void SignedDataVerifiesAndDecodesWithoutWhitespaceAndComments()
		{
			RSAParameters keyPair = NewKeyPair();
			string key = LicenceVerificationManager.GenerateLicenceKey(Data, keyPair);
			// Only the modulus and exponent, so Verify needs no private part.
			RSAParameters publicKey = LicenceVerificationManager.GetEncryptionKeyFromXml(LicenceVerificationManager.GetXmlFromEncryptionKey(new RSAParameters { Modulus = keyPair.Modulus, Exponent = keyPair.Exponent }));

			Assert.True(LicenceVerificationManager.Verify(key, publicKey));
			Assert.Equal("<licence><applicationName>RenridorHelpDesk</applicationName><namedLicences>25</namedLicences><owner>Zoë Ødegård – Ünïcode Ltd.</owner></licence>",
				LicenceVerificationManager.ComputeDataFromLicenceKey(key));
		}

		[Fact]
		public void TamperedDataOrOtherKeyFailsVerify()
		{
			RSAParameters keyPair = NewKeyPair();
			byte[] signed = Convert.FromBase64String(LicenceVerificationManager.GenerateLicenceKey(Data, keyPair));
			// Changing one bit of the signed key must make Verify fail.
			signed[signed.Length - 3] ^= 0x10;

			Assert.False(LicenceVerificationManager.Verify(Convert.ToBase64String(signed), keyPair));
			// A key signed with one pair must not verify against another pair.
			Assert.False(LicenceVerificationManager.Verify(LicenceVerificationManager.GenerateLicenceKey(Data, keyPair), NewKeyPair()));
			// 128 bytes is the signature length alone, with no data behind it.
			Assert.False(LicenceVerificationManager.Verify(Convert.ToBase64String(new byte[128]), keyPair));
		}

		[Fact]
		public void LongRepetitiveDataIsCompressedAndComesBackWhole()
		{
			RSAParameters keyPair = NewKeyPair();
			System.Text.StringBuilder xml = new System.Text.StringBuilder("<users>");
			for (int i = 0; i < 400; i++)
			{
				xml.Append("<user id=\"" + i + "\">name" + (char) ('a' + i % 26) + "</user>");
			}
			xml.Append("</users>");
			string key = LicenceVerificationManager.GenerateLicenceKey(xml.ToString(), keyPair);

			// Without the 128 signature bytes, the key must be under three quarters of the text.
			// The text is 10705 characters, so the limit is 8028 bytes.
			Assert.True(Convert.FromBase64String(key).Length - 128 < xml.Length * 3 / 4);
			Assert.Equal(xml.ToString(), LicenceVerificationManager.ComputeDataFromLicenceKey(key));
		}
	}
}
