/*
 * Stores ints and floats in PlayerPrefs as Base64 text: a random 16-byte IV followed by the
 * AES-CBC ciphertext of the number's invariant-culture string. Reading reverses these steps. A
 * missing key, text that is not Base64, a value too short or not decryptable, or text that does
 * not parse all return the default, because Decrypt turns each of these into null.
 */
using UnityEngine;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// PlayerPrefs with each value stored encrypted. A missing key, or a value that does not decrypt,
/// reads as the default.
/// </summary>
public static class EncryptedPlayerPrefs {
	static readonly byte[] key = Encoding.UTF8.GetBytes("hex-gem-chain-save-key-32-bytes!");

	public static int GetInt(string name, int defaultValue) {
		int value;
		return int.TryParse(Decrypt(PlayerPrefs.GetString(name, null)), out value) ? value : defaultValue;
	}

	public static void SetInt(string name, int value) {
		PlayerPrefs.SetString(name, Encrypt(value.ToString(System.Globalization.CultureInfo.InvariantCulture)));
	}

	public static float GetFloat(string name, float defaultValue) {
		float value;
		return float.TryParse(Decrypt(PlayerPrefs.GetString(name, null)), System.Globalization.NumberStyles.Float,
			System.Globalization.CultureInfo.InvariantCulture, out value) ? value : defaultValue;
	}

	public static void SetFloat(string name, float value) {
		// The "R" format writes the float so that GetFloat parses back the same value.
		PlayerPrefs.SetString(name, Encrypt(value.ToString("R", System.Globalization.CultureInfo.InvariantCulture)));
	}

	static string Encrypt(string plain) {
		using (var aes = Aes.Create()) {
			aes.Key = key;
			// A fresh IV is made for each write, so storing the same value twice gives different
			// text.
			aes.GenerateIV();
			byte[] data = Encoding.UTF8.GetBytes(plain);
			byte[] cipher = aes.EncryptCbc(data, aes.IV);
			byte[] all = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo(all, 0);
			cipher.CopyTo(all, aes.IV.Length);
			return System.Convert.ToBase64String(all);
		}
	}

	static string Decrypt(string stored) {
		if (stored == null) return null;
		try {
			byte[] all = System.Convert.FromBase64String(stored);
			using (var aes = Aes.Create()) {
				aes.Key = key;
				// The first 16 bytes are the IV, as Encrypt writes it, and the ciphertext is
				// everything after them.
				byte[] iv = new byte[16];
				System.Array.Copy(all, iv, 16);
				return Encoding.UTF8.GetString(aes.DecryptCbc(new System.ReadOnlySpan<byte>(all, 16, all.Length - 16), iv));
			}
		} catch (System.Exception) {
			return null;
		}
	}
}
