/*
 * Holds ints, floats and strings under integer ids in a masked form, so the plain values do not
 * sit in the tables as they are. Ints are offset by a constant and floats XOR'd with the same
 * constant. Strings are AES-encrypted with a random key and IV made per instance on first use, so
 * an encrypted string can only be read back by the same instance. The enabled flag switches
 * strings to plain storage and stops Update, which every two seconds copies each table into a
 * fresh Hashtable. Missing ids read back as 0, 0f or an empty string.
 */
using System;
using System.Collections;
using System.Security.Cryptography;
using System.IO;
using System.Text;

public class EncryptedData
{
	/// <summary>
	/// Read on every string Set and Get, so a string has to be read back under the same setting it
	/// was stored with.
	/// </summary>
	public bool enabled = true;

	private Hashtable hashFloats = new Hashtable();
	private Hashtable hashInts = new Hashtable();
	private Hashtable hashStrings = new Hashtable();
	private string aesIV = string.Empty;
	private string aesKey = string.Empty;
	private float updateTime = 0f;

	/// <summary>
	/// Used both as an additive offset for ints and as an XOR mask over float bits.
	/// </summary>
	private int weakEncryption = 770613;

	private Rijndael aes;
	private ICryptoTransform aesEncryptor;
	private ICryptoTransform aesDecryptor;

	public EncryptedData()
	{
	}

	public void Setup()
	{
		aesIV = RandomString(16);
		aesKey = RandomString(32);
	}

	/// <summary>
	/// Each random byte is reduced modulo 0x80, which keeps every character in the ASCII range.
	/// Encoding.ASCII then turns the 16-character IV into 16 bytes and the 32-character key into 32
	/// bytes.
	/// </summary>
	private string RandomString(int size)
	{
		StringBuilder builder = new StringBuilder();
		byte[] randomBytes = new byte[Math.Max(0, size)];
		RandomNumberGenerator rng = RandomNumberGenerator.Create();
		rng.GetBytes(randomBytes);
		for (int i = 0; i < size; i++)
		{
			char ch = Convert.ToChar(randomBytes[i] % 0x80);
			builder.Append(ch);
		}
		return builder.ToString();
	}

	// This just helps keep values from building up in memory.
	public void Update(float deltaTime)
	{
		if (!enabled) return;
		updateTime += deltaTime;
		// Subtracting 2 rather than zeroing keeps the leftover time, so an accumulated 2.5 s
		// carries 0.5 s into the next period.
		if (updateTime > 2f)
		{
			Hashtable newHashFloats = new Hashtable(hashFloats.Count);
			foreach (DictionaryEntry entry in hashFloats)
			{
				newHashFloats[(int)entry.Key] = entry.Value;
			}
			hashFloats = newHashFloats;

			Hashtable newHashInts = new Hashtable(hashInts.Count);
			foreach (DictionaryEntry entry2 in hashInts)
			{
				newHashInts[(int)entry2.Key] = entry2.Value;
			}
			hashInts = newHashInts;

			Hashtable newHashStrings = new Hashtable(hashStrings.Count);
			foreach (DictionaryEntry entry3 in hashStrings)
			{
				newHashStrings[(int)entry3.Key] = entry3.Value.ToString();
			}
			hashStrings = newHashStrings;

			updateTime -= 2f;
		}
	}

	public float SetFloat(int id, float val)
	{
		// The float's bit pattern is read as an int and XOR'd. GetFloat XORs it again, which
		// restores the exact bits.
		hashFloats[id] = BitConverter.ToInt32(BitConverter.GetBytes(val), 0) ^ weakEncryption;
		return val;
	}

	public float GetFloat(int id)
	{
		if (hashFloats[id] == null)
		{
			return 0f;
		}
		return BitConverter.ToSingle(BitConverter.GetBytes(((int)hashFloats[id]) ^ weakEncryption), 0);
	}

	public int SetInt(int id, int val)
	{
		// For val 5 this stores 5 + 770613, and GetInt subtracts the same amount to return 5.
		hashInts[id] = val + weakEncryption;
		return val;
	}

	public int GetInt(int id)
	{
		if (hashInts[id] == null)
		{
			return 0;
		}
		return ((int)hashInts[id]) - weakEncryption;
	}

	public string SetString(int id, string val)
	{
		if (!enabled)
		{
			hashStrings[id] = val;
		}
		else
		{
			hashStrings[id] = Encrypt(val);
		}
		return val;
	}

	public string GetString(int id)
	{
		if (!enabled)
		{
			if (hashStrings[id] == null)
			{
				return string.Empty;
			}
			return (string)hashStrings[id];
		}
		string str = (string)hashStrings[id];
		if ((str != null) && (str != string.Empty))
		{
			return Decrypt(str);
		}
		return string.Empty;
	}

	private string Encrypt(string data)
	{
		if ((data == null) || (data == string.Empty))
		{
			return string.Empty;
		}
		if (!enabled)
		{
			return data;
		}
		// Key and IV are generated on the first string that needs them.
		if (aesIV == string.Empty)
		{
			Setup();
		}
		// The Rijndael object and the encryptor are cached and reused for every later string.
		if (aes == null)
		{
			aes = Rijndael.Create();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes(aesIV);
			aes.Key = Encoding.ASCII.GetBytes(aesKey);
		}
		if (aesEncryptor == null)
		{
			aesEncryptor = aes.CreateEncryptor();
		}
		// Strings are encoded as UTF-16 before encryption, and the ciphertext comes back as Base64
		// so it can be stored in the string table.
		byte[] bytes = Encoding.Unicode.GetBytes(data);
		MemoryStream stream = new MemoryStream();

		CryptoStream stream2 = new CryptoStream(stream, aesEncryptor, CryptoStreamMode.Write);
		stream2.Write(bytes, 0, bytes.Length);
		stream2.FlushFinalBlock();
		stream2.Close();
		byte[] inArray = stream.ToArray();
		stream.Close();

		return Convert.ToBase64String(inArray);
	}

	private string Decrypt(string data)
	{
		if ((data == null) || (data == string.Empty))
		{
			return string.Empty;
		}
		if (!enabled)
		{
			return data;
		}
		if (aesIV == string.Empty)
		{
			Setup();
		}
		byte[] buffer = Convert.FromBase64String(data);
		// Anything that decodes to fewer than 8 bytes is rejected with an ArgumentException. A
		// Base64 format error is thrown earlier, by Convert.FromBase64String.
		if (buffer.Length < 8)
		{
			throw new ArgumentException("Invalid input data");
		}
		if (aes == null)
		{
			aes = Rijndael.Create();
			aes.Padding = PaddingMode.PKCS7;
			aes.IV = Encoding.ASCII.GetBytes(aesIV);
			aes.Key = Encoding.ASCII.GetBytes(aesKey);
		}
		if (aesDecryptor == null)
		{
			aesDecryptor = aes.CreateDecryptor();
		}
		MemoryStream stream = new MemoryStream();

		CryptoStream stream2 = new CryptoStream(stream, aesDecryptor, CryptoStreamMode.Write);
		stream2.Write(buffer, 0, buffer.Length);
		stream2.FlushFinalBlock();
		stream2.Close();
		byte[] bytes = stream.ToArray();
		stream.Close();

		return Encoding.Unicode.GetString(bytes);
	}
}
