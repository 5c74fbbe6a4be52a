/*
 * Encrypts strings with DES under a fixed key and IV and returns the result as Base64, and Decrypt
 * reverses that.
 */
using System;
using System.IO;
using System.Security.Cryptography;

namespace Vallalor.BabelPersistence.Persistence.Crypt
{
	public class StringCrypto
	{
		private byte[] KEY_64 = {0x3D, 0x5C, 0x41, 0x2D, 0x7A, 0x39, 0x69, 0x39}; // placeholder (DES refuses the all-zero key as weak)
		private byte[] IV_64 = {0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00};  // placeholder

		public StringCrypto()
		{
		}
		
		public string Encrypt(string value)
		{
			if (value == null) { throw new ArgumentNullException("value"); }

			DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();
			MemoryStream memoryStream = new MemoryStream();
			CryptoStream cryptoStream = new CryptoStream(memoryStream,
				cryptoProvider.CreateEncryptor(this.KEY_64, this.IV_64),
				CryptoStreamMode.Write);

			StreamWriter writer = new StreamWriter(cryptoStream);
			
			writer.Write(value);
			writer.Flush();
			// Writes the final padded block; without it the last partial block would be missing
			// from the stream.
			cryptoStream.FlushFinalBlock();
			memoryStream.Flush();
			
			// GetBuffer returns the whole underlying array, which may be longer than the data, so
			// only Length bytes are encoded.
			return Convert.ToBase64String(memoryStream.GetBuffer(), 0, Convert.ToInt32(memoryStream.Length));
		}

		public string Decrypt(string value)
		{
			// Unlike Encrypt, a null input yields null instead of throwing.
			if (value == null) { return null; }

			DESCryptoServiceProvider cryptoProvider = new DESCryptoServiceProvider();

			// The input must be Base64 produced by Encrypt with the same key and IV.
			byte[] buffer = Convert.FromBase64String(value);
			MemoryStream memoryStream = new MemoryStream(buffer);
			CryptoStream cryptoStream = new CryptoStream(memoryStream,
				cryptoProvider.CreateDecryptor(this.KEY_64, this.IV_64),
				CryptoStreamMode.Read);

			StreamReader reader = new StreamReader(cryptoStream);
	
			return reader.ReadToEnd();
		}
	}
}
