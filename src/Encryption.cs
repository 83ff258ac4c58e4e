/*
 * Encrypts and decrypts strings with AES in CBC mode, using one fixed key and IV held in static
 * fields. Ciphertext travels as Base64 text, so DecryptIt reverses EncryptIt exactly.
 */
using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// 서버와 주고받는 값의 암호화 (AES, Base64 텍스트)
/// </summary>
public class Encryption
{
	static readonly byte[] key = Encoding.UTF8.GetBytes("rpg.game.protocol.aes.key.32byte");
	static readonly byte[] iv = Encoding.UTF8.GetBytes("rpg.protocol.iv.");

	public static string EncryptIt(string s)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			byte[] data = Encoding.UTF8.GetBytes(s);
			// UTF-8 bytes are encrypted with the library's default padding, then Base64-encoded.
			return Convert.ToBase64String(aes.EncryptCbc(data, iv));
		}
	}

	public static string DecryptIt(string s)
	{
		using (Aes aes = Aes.Create())
		{
			aes.Key = key;
			// Input that is not Base64 or not padded correctly throws here rather than returning
			// text.
			byte[] data = aes.DecryptCbc(Convert.FromBase64String(s), iv);
			return Encoding.UTF8.GetString(data);
		}
	}
}
