/// <summary>
/// Shifts each character code down by 68 to encode and back up by 68 to decode, so
/// decode(encode(s)) returns s.
/// </summary>
public class EncryptTool {
	
	public static string encode(string str){		
		string rtnStr = string.Empty;
		for (int i = 0; i < str.Length; i++) {
			rtnStr += (char)(str[i] + 10 - 78);
		}
		return rtnStr;	
	}
	
	public static string decode(string str){		
		string rtnStr = string.Empty;
		for (int i = 0; i < str.Length; i++) {
			rtnStr += (char)(str[i] - 10 + 78);
		}
		return rtnStr;
	}

}
