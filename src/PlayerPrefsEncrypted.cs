/*
 * Wraps PlayerPrefs so that each key and each value is passed through EncDec.Encrypt with one
 * fixed key. Typed getters and setters convert through strings.
 */
using UnityEngine;

public class PlayerPrefsEncrypted {
	private static string encryption_key = "PREFS_ENCRYPTION_KEY_PLACEHOLDER";

	public static string GetString(string keyenc, string default_value) {
		string key = EncDec.Encrypt(keyenc,encryption_key);
		if (!PlayerPrefs.HasKey(key)) 
			return default_value;
		string value = PlayerPrefs.GetString(key, default_value);
		// A stored value equal to the default is returned without decrypting.
		if (value == default_value) return value;
		return EncDec.Decrypt(value,encryption_key);
	}
	
	public static void SetString(string keyenc, string value)
	{
		string key = EncDec.Encrypt(keyenc,encryption_key);
		PlayerPrefs.SetString(key,EncDec.Encrypt(value,encryption_key));
	}
	
	public static int GetInt(string key, int default_value) {
	    // int.Parse throws if the decrypted text is not an integer.
	    return int.Parse(GetString(key,string.Empty + default_value));
	}
	
	public static void SetInt(string key, int value) {
	   SetString(key,string.Empty + value);
	}  
	
	public static bool GetBool(string key, bool default_value) {
		string r = GetString(key, (default_value ? 1 : 0) + string.Empty);
		// Only the first character matters, because SetBool appends a suffix.
		if (r.Substring(0,1) == "1")
			return true;
		return false;
	}
	
	public static void SetBool(string key, bool value) {
	   // A random six-digit suffix varies the stored text: true may be saved as "1483920".
	   SetString(key,(string.Empty + (value?1:0))+string.Empty+Random.Range(100000,999999));
	}  
}
