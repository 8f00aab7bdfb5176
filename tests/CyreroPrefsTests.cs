/*
 * CyreroPrefs keeps Money under an encrypted key and value, so plain PlayerPrefs cannot read it;
 * missing keys read as 0, and decrypting seven raw bytes throws ArgumentException.
 */
using System;
using UnityEngine;
using Xunit;

public class CyreroPrefsTests : SceneTest
{
	[Fact]
	public void StoresAnIntUnderAnEncryptedKeyAndValue()
	{
		CyreroPrefs.SetInt("Money", 1234);
		Assert.Equal(1234, CyreroPrefs.GetInt("Money"));
		Assert.Equal(0, PlayerPrefs.GetInt("Money"));
		Assert.Equal("1234", CyreroPrefs.Decrypt(PlayerPrefs.GetString(CyreroPrefs.Encrypt("Money"))));
		Assert.Equal(0, CyreroPrefs.GetInt("HighScore"));
		Assert.Throws<ArgumentException>(() => CyreroPrefs.Decrypt(Convert.ToBase64String(new byte[7])));
	}
}
