using System;
using System.IO;
using System.Data;
using System.Text;
using System.Security.Cryptography;

namespace DorvaTro
{
	/// <summary>
	/// Writes a DataSet as AES-encrypted XML and reads it back. The key is derived from the two
	/// strings; each file starts with its own random IV.
	/// </summary>
	public class XMLEncryptor
	{
		private byte[] Key;

		public XMLEncryptor(string password, string salt)
		{
			Key = new Rfc2898DeriveBytes(password, Encoding.UTF8.GetBytes(salt), 1000).GetBytes(32);
		}

		/// <summary>
		/// Returns null when the file is missing or cannot be decrypted.
		/// </summary>
		public DataSet ReadEncryptedXML(string path)
		{
			try
			{
				using (Aes aes = Aes.Create())
				using (FileStream file = File.OpenRead(path))
				{
					byte[] iv = new byte[aes.BlockSize / 8];
					if (file.Read(iv, 0, iv.Length) != iv.Length)
						return null;
					using (CryptoStream crypto = new CryptoStream(file, aes.CreateDecryptor(Key, iv), CryptoStreamMode.Read))
					{
						DataSet result = new DataSet();
						result.ReadXml(crypto);
						return result;
					}
				}
			}
			catch
			{
				return null;
			}
		}

		public void WriteEncryptedXML(DataSet data, string path)
		{
			using (Aes aes = Aes.Create())
			using (FileStream file = File.Create(path))
			{
				file.Write(aes.IV, 0, aes.IV.Length);
				using (CryptoStream crypto = new CryptoStream(file, aes.CreateEncryptor(Key, aes.IV), CryptoStreamMode.Write))
				{
					data.WriteXml(crypto);
				}
			}
		}
	}
}
