using System;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

/// <summary>
/// Encrypts the names the game stores on its server (friend lists, the account name) and reads
/// them back. AES with a key and IV derived from the caller's key and this class's passphrase;
/// the result is Base64 text. DecryptString with the same key gives the original text back.
/// </summary>
public class EncryptionHelper : MonoBehaviour
{
    public static EncryptionHelper instance;

    private const string passphrase = "board-race-names-v1";

    void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this.gameObject);
        }
    }

    public string EncryptString(string text, string key)
    {
        using (Aes aes = CreateAes(key))
        {
            byte[] plain = Encoding.UTF8.GetBytes(text);
            return Convert.ToBase64String(aes.EncryptCbc(plain, aes.IV));
        }
    }

    public string DecryptString(string text, string key)
    {
        using (Aes aes = CreateAes(key))
        {
            byte[] plain = aes.DecryptCbc(Convert.FromBase64String(text), aes.IV);
            return Encoding.UTF8.GetString(plain);
        }
    }

    private static Aes CreateAes(string key)
    {
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(key, Encoding.UTF8.GetBytes(passphrase), 1000, HashAlgorithmName.SHA256, 48);
        Aes aes = Aes.Create();
        aes.Key = derived[0..32];
        aes.IV = derived[32..48];
        return aes;
    }
}
