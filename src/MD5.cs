using System.Text;

public static class MD5 {
	/// <summary>
	/// Lowercase hex MD5 of the string's UTF-8 bytes.
	/// </summary>
	public static string MD5Sum (string strToEncrypt) {
		var hash = System.Security.Cryptography.MD5.HashData(Encoding.UTF8.GetBytes(strToEncrypt));
		return System.Convert.ToHexString(hash).ToLowerInvariant();
	}
}
