/*
 * Keeps the saved settings in one cached Parametros held in the static Result. Get loads it
 * lazily: it reads the save file, decrypts it with the key from GetUniqueKey and deserializes the
 * XML. It falls back to defaults when the file is missing or any step fails. Set runs the reverse
 * path and then replaces the cache. Save rewrites the file from Result, so edits to the object Get
 * returned reach disk only through Save or Set.
 */
using UnityEngine;
using System.IO;
using System.Xml.Serialization;
using System;
using System.Text;
using System.Security.Cryptography;
using System.Linq;

public class DataBaseController : MonoBehaviour {
	
	/// <summary>
	/// The public field and both public properties are what XML serialization stores. A new
	/// instance starts with sound on and zero level and coins.
	/// </summary>
	[Serializable]
	[XmlRoot]
	public class Parametros {
		public bool soundToggle = true;
				
		public int lastWorld { get; set; }
		public int MaxCoin { get; set; }

		/// <summary>
		/// Salva cuantas coins ha conseguido hasta el momento
		/// </summary>
		/// <param name="coin"></param>
		/// <returns></returns>
		public bool SaveMaxCoin(int coin) { 
			// Only a strictly higher count is stored and written. Save writes the cached Result,
			// so the change persists only when this instance is the one Get returned.
			if (MaxCoin < coin) {
				MaxCoin = coin;
				Save();
				return true;
			}
			return false;
		}
		/// <summary>
		/// Activa o desactiva el sonido
		/// </summary>
		/// <returns></returns>
		public bool ToggleSound() {
			// Only flips the flag. Nothing is written or applied here, so callers still need Save
			// and CheckSound for it to take effect.
			soundToggle = ! soundToggle;
			return soundToggle;
		}

		public void UpdateLvl(int lvl)
		{
			// Raises lastWorld and never lowers it. The change stays in memory until Save.
			if (lvl > lastWorld)
				lastWorld = lvl;
		}
		/// <summary>
		/// Entrega un nivel aleatorio en base a los ya desbloqueados
		/// </summary>
		/// <returns></returns>
		public string getRandomLvl()
		{
			// lastWorld of 0 or 1 gives nivel1. For 4, the int overload of Random.Range excludes
			// the upper bound, so lastWorld + 1 yields nivel1 to nivel4.
			if (lastWorld <= 1)
				return "nivel1";
			var random = UnityEngine.Random.Range(1,lastWorld + 1);
			return "nivel"+random;
		}
	}

	public class Encrypt {
		/// <summary>
		/// Encripta la cadena, el key significa la llave con la que se encriptara la variable
		/// </summary>
		/// <param name="cadena"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public string EncryptKey(string cadena, string key){
			byte[] keyArray;
			byte[] data = Encoding.UTF8.GetBytes(cadena);
			
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			// The MD5 of the key text gives 16 bytes, which TripleDES accepts as its key. The same
			// text always gives the same key.
			keyArray = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
			md5.Clear();
			
			TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
			tripleDes.Key = keyArray;
			// DecryptKey must use this same mode and padding to read the output back.
			tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
			tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
			ICryptoTransform cTransform = tripleDes.CreateEncryptor();
			byte[] result = cTransform.TransformFinalBlock(data, 0, data.Length);
			tripleDes.Clear();
			
			// Base64 lets the ciphertext be written as one text line.
			return Convert.ToBase64String(result, 0, result.Length);
		}
		/// <summary>
		/// Desincripta la cadena, el key significa la llave con la que se encriptara la variable
		/// </summary>
		/// <param name="cadena"></param>
		/// <param name="key"></param>
		/// <returns></returns>
		public string DecryptKey(string cadena, string key){
			byte[] keyArray;
			// Malformed Base64, a different key or damaged data throws here or in
			// TransformFinalBlock. Get catches that and falls back to defaults.
			byte[] data = Convert.FromBase64String(cadena);
			
			MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
			keyArray = md5.ComputeHash(Encoding.UTF8.GetBytes(key));
			md5.Clear();
			
			TripleDESCryptoServiceProvider tripleDes = new TripleDESCryptoServiceProvider();
			tripleDes.Key = keyArray;
			tripleDes.Mode = System.Security.Cryptography.CipherMode.ECB;
			tripleDes.Padding = System.Security.Cryptography.PaddingMode.PKCS7;
			ICryptoTransform cTransform = tripleDes.CreateDecryptor();
			byte[] result = cTransform.TransformFinalBlock(data, 0, data.Length);
			tripleDes.Clear();

			return Encoding.UTF8.GetString(result);
		}
	}

	/// <summary>
	/// Single save file under Unity's persistent data folder.
	/// </summary>
	static readonly string FilePath =Path.Combine(Application.persistentDataPath,"Stages.asav");
	/// <summary>
	/// Comprueba si el sonido estara encendido o apagado al 
	/// </summary>
	public static void CheckSound () {
		// Uses the cached copy and loads it first if needed. Volume is either full or muted.
		AudioListener.volume = Get (false).soundToggle ? 1 : 0;
	}
	// Use this for initialization
	void Start () { 
	}


	/// <summary>
	/// Shared cache for all callers; null means not yet loaded.
	/// </summary>
	static Parametros Result { get; set; }
	
	/// <summary>
	/// Salva la modificacion de Result
	/// </summary>
	public static void Save () {
		// Writes whatever Result holds, so Get must have loaded it first.
		Set (Result);
	}
	/// <summary>
	/// Asigna y salva var.
	/// </summary>
	/// <param name="par"></param>
	public static void Set(Parametros par){
		string s = string.Empty;
		
		MemoryStream memoryStream = new MemoryStream();
		XmlSerializer xs = new XmlSerializer(typeof(Parametros));
		using (memoryStream) {
			xs.Serialize(memoryStream, par);
			// Rewinds so the reader starts at the serialized XML rather than at the end of the
			// stream.
			memoryStream.Position = 0;
			
			StreamReader mWriter = new StreamReader(memoryStream); 
			s = mWriter.ReadToEnd();
		}
		
		var encrypt = new Encrypt();
		// Arguments evaluate left to right, so the XML in s is passed before the out parameter
		// overwrites s. s then takes the encrypted text.
		s = encrypt.EncryptKey(s, GetUniqueKey(out s));
		using (StreamWriter ans = new StreamWriter(FilePath)) {
			ans.WriteLine(s);
			ans.Close();
		};
		// The cache is updated only after the write succeeds; an exception above leaves the old
		// Result in place.
		Result = par;
	}
	/// <summary>
	/// Recarga y retorna el XML como una Variable
	/// </summary>
	/// <returns></returns>
	public static Parametros Reload () {
		return Get (true);
	}
	/// <summary>
	/// Retorna varible con todos los datos de la aplicacion necesarios, la segunda variable especifica si se desea recargar la variable
	/// a partir del XML
	/// </summary>
	/// <param name="file"></param>
	/// <returns></returns>
	public static Parametros Get (bool file = false) { 
		// Passing true drops the cache and forces a reread from disk.
		if (file)
						Result = null;
		if (Result == null) {

						XmlSerializer xs = new XmlSerializer (typeof(Parametros));
			
						if (File.Exists (FilePath)) {
								try {
										string strReturn = string.Empty;
										using (StreamReader sw = new StreamReader(FilePath)) {
												var Encrypt = new Encrypt ();
												// The out value is discarded, because strReturn is
												// then reassigned to the decrypted text.
												strReturn = Encrypt.DecryptKey (sw.ReadToEnd (), GetUniqueKey (out strReturn));
												sw.Close ();
										}
										var deserializer = new XmlSerializer (typeof(Parametros));
										using (var memoryStream = new MemoryStream (Encoding.UTF8.GetBytes (strReturn))) {
												Result = (Parametros)deserializer.Deserialize (memoryStream);
										}
								} catch (Exception) {
										// Any failure yields defaults without touching the file;
										// the next Set overwrites it.
										Result = new Parametros ();
								}
						} else {
								Result = new Parametros ();
						}
				}
		return Result;
		;
	}
	/// <summary>
	/// Genera la llave en base a las letras de la palabra "WECANDOIT", también me da la llave utilizada
	/// para desincriptar un archivo
	/// </summary>
	/// <param name="str"></param>
	/// <returns></returns>
	static string GetUniqueKey(out string str) { 
		string s = string.Empty;
		string palabra = "WECANDOIT";
		// Groups the word's letters by character with their counts, in order of first appearance.
		var group = (from c in palabra
			group c by c into g select new {
				Llave = g.Key, Cantidad = g.Count ()
		}).ToArray ();
		// The rounded mean of count times 50 across the distinct letters becomes the XOR mask.
		var average = (int)Math.Round (group.Average (p => p.Cantidad * 50));
		foreach (var p in group) {
			var key = p.Llave;
			// Each distinct letter, masked, is appended twice.
			s += (char)(key^average);
			s += (char)(key^average);
		}
		// Appends one more char: the truncated mean of the string's UTF-16 bytes, plus 5.
		var avg = (char)((int)System.Text.Encoding.Unicode.GetBytes (s).Average (p=>p) + 5);
		s += avg;
		// The out parameter gets the unreversed string, while the return value is reversed.
		// Nothing here is random, so Set and Get always derive the same key.
		str = s;
		char[] array = s.ToCharArray();
		Array.Reverse(array);
		s = new String(array);
		return s;
	}
}
