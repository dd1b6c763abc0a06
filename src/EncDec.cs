using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Encrypts saved preferences with AES, its key and IV derived from the key string, so the same text
/// and key always give the same result and entries can be looked up by their encrypted name.
/// </summary>
public class EncDec {

	public static string Encrypt(string text, string key) {
		using (Aes aes = CreateAes(key)) {
			return Convert.ToBase64String(aes.EncryptCbc(Encoding.UTF8.GetBytes(text), aes.IV));
		}
	}

	public static string Decrypt(string text, string key) {
		using (Aes aes = CreateAes(key)) {
			return Encoding.UTF8.GetString(aes.DecryptCbc(Convert.FromBase64String(text), aes.IV));
		}
	}

	private static Aes CreateAes(string key) {
		byte[] keyBytes = Encoding.UTF8.GetBytes(key);
		Aes aes = Aes.Create();
		aes.Key = SHA256.HashData(keyBytes);
		aes.IV = MD5.HashData(keyBytes);
		return aes;
	}
}
