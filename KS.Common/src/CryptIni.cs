using System;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace KS.Common
{
	/// <summary>
	/// Encrypts one INI value with a pass key (TripleDES, key and IV from the pass key's hash),
	/// as Base64 so it fits on one line. Decrypting "" gives "".
	/// </summary>
	public static class CryptIni
	{
		private static SymmetricAlgorithm CreateAlgorithm(string passKey)
		{
			byte[] hash;
			using (SHA256 sha = SHA256.Create())
				hash = sha.ComputeHash(Encoding.UTF8.GetBytes(passKey ?? ""));
			TripleDES des = TripleDES.Create();
			byte[] key = new byte[24];
			byte[] iv = new byte[8];
			Array.Copy(hash, 0, key, 0, 24);
			Array.Copy(hash, 24, iv, 0, 8);
			des.Key = key;
			des.IV = iv;
			return des;
		}

		public static string EncryptINI(string plain, string passKey)
		{
			using (SymmetricAlgorithm alg = CreateAlgorithm(passKey))
			{
				byte[] data = Encoding.UTF8.GetBytes(plain ?? "");
				return Convert.ToBase64String(alg.CreateEncryptor().TransformFinalBlock(data, 0, data.Length));
			}
		}

		public static string DecryptINI(string cipher, string passKey)
		{
			if (string.IsNullOrEmpty(cipher))
				return "";
			try
			{
				using (SymmetricAlgorithm alg = CreateAlgorithm(passKey))
				{
					byte[] data = Convert.FromBase64String(cipher);
					return Encoding.UTF8.GetString(alg.CreateDecryptor().TransformFinalBlock(data, 0, data.Length));
				}
			}
			catch (Exception)
			{
				return "";
			}
		}
	}
}
