// Stand-ins for nsoftware.core.ipw61es and ipw61ak (missing): the security model of the SNMP core
// (ipw61b1 signs and encrypts outgoing SNMPv3 messages with it, ipw61cv checks and decrypts
// incoming ones) and its one kind, the user-based security model of SNMPv3 (RFC 3414): keys made
// from the passwords and localized to the engine id (MD5 or SHA-1, as the authentication
// protocol says: 1 MD5, 2 SHA-1), HMAC-MD5-96 or HMAC-SHA-96 signatures and DES-CBC privacy.
using System;
using System.Security.Cryptography;

namespace nsoftware.core
{
	internal abstract class ipw61es
	{
		// The SNMP engine that uses it, and the authentication protocol of the keys.
		internal ipw61b1 i;
		internal int f = 1;

		// Makes the keys of a user's passwords for an engine id.
		internal abstract void a(byte[] engineId, int authProtocol, byte[] authPassword, byte[] privPassword);

		// The signature of a whole message (its placeholder zeroed), and whether one is right.
		internal abstract byte[] d(byte[] message);
		internal abstract bool b(byte[] message, byte[] signature);

		// Encrypts and decrypts a scoped PDU with the privacy parameters (salt) it travels with.
		internal abstract byte[] a(byte[] data, byte[] salt);
		internal abstract byte[] c(byte[] data, byte[] salt);
	}

	internal class ipw61ak : ipw61es
	{
		private byte[] authKey = new byte[0];
		private byte[] privKey = new byte[0];
		private string keysOf;

		internal override void a(byte[] engineId, int authProtocol, byte[] authPassword, byte[] privPassword)
		{
			string inputs = Convert.ToBase64String(engineId) + " " + authProtocol + " " + Convert.ToBase64String(authPassword) + " " + Convert.ToBase64String(privPassword);
			if (inputs == keysOf)
				return;
			f = authProtocol;
			authKey = LocalizedKey(authPassword, engineId);
			privKey = LocalizedKey(privPassword, engineId);
			keysOf = inputs;
		}

		private HashAlgorithm Hash()
		{
			return f == 2 ? (HashAlgorithm)SHA1.Create() : MD5.Create();
		}

		// RFC 3414 A.2: the password repeated over a megabyte and hashed, then hashed again between
		// two copies of itself around the engine id.
		private byte[] LocalizedKey(byte[] password, byte[] engineId)
		{
			if (password.Length == 0)
				return new byte[0];
			byte[] stretched = new byte[1048576];
			for (int n = 0; n < stretched.Length; n++)
				stretched[n] = password[n % password.Length];
			byte[] key = Hash().ComputeHash(stretched);
			byte[] localized = new byte[key.Length * 2 + engineId.Length];
			key.CopyTo(localized, 0);
			engineId.CopyTo(localized, key.Length);
			key.CopyTo(localized, key.Length + engineId.Length);
			return Hash().ComputeHash(localized);
		}

		internal override byte[] d(byte[] message)
		{
			HMAC mac = f == 2 ? (HMAC)new HMACSHA1(authKey) : new HMACMD5(authKey);
			byte[] signature = new byte[12];
			Array.Copy(mac.ComputeHash(message), signature, 12);
			return signature;
		}

		internal override bool b(byte[] message, byte[] signature)
		{
			return signature.Length == 12 && ipw61ap.a(d(message), signature);
		}

		internal override byte[] a(byte[] data, byte[] salt)
		{
			byte[] padded = new byte[(data.Length + 7) / 8 * 8];
			data.CopyTo(padded, 0);
			return Des().CreateEncryptor(DesKey(), Iv(salt)).TransformFinalBlock(padded, 0, padded.Length);
		}

		internal override byte[] c(byte[] data, byte[] salt)
		{
			if (privKey.Length < 16 || salt.Length != 8 || data.Length % 8 != 0)
				throw new SnmpException(SnmpException.DecryptionFailed);
			return Des().CreateDecryptor(DesKey(), Iv(salt)).TransformFinalBlock(data, 0, data.Length);
		}

		// RFC 3414 8.1.1: the DES key is the first half of the privacy key, the IV the second half
		// with the salt laid over it.
		private static DES Des()
		{
			DES des = DES.Create();
			des.Mode = CipherMode.CBC;
			des.Padding = PaddingMode.None;
			return des;
		}

		private byte[] DesKey()
		{
			byte[] key = new byte[8];
			Array.Copy(privKey, key, 8);
			return key;
		}

		private byte[] Iv(byte[] salt)
		{
			byte[] iv = new byte[8];
			for (int n = 0; n < 8; n++)
				iv[n] = (byte)(privKey[8 + n] ^ salt[n]);
			return iv;
		}
	}
}
