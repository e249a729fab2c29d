/*
 * Converts strings to and from Base64 text with TripleDES. ProcessPassword picks Encrypt or
 * Decrypt by the action string, and both use the same static key string. Encrypt turns UTF-8 text
 * into cipher bytes and then Base64, and Decrypt reverses each step. A value therefore only
 * decrypts with the same key and byte array.
 */
using System;
using System.Security.Cryptography;
using System.Text;
using System.IO;

public class Encryption {

   private static readonly string encryptionKey = "YOUR_ENCRYPTION_KEY_OF_24_CHARS_OR_MORE";

   /// <summary>
   /// Any action other than exactly "Encrypt" or "Decrypt" returns null. Failures are rethrown as a
   /// plain Exception that carries only the original message.
   /// </summary>
   public static string ProcessPassword(string password, string action) {
      try {
         string result = null;
         switch (action) {
            case "Encrypt":
               result = Encrypt(password, encryptionKey);
               break;
            case "Decrypt":
               result = Decrypt(password, encryptionKey);
               break;
         }
         return result;
      } catch (Exception ex) {
         throw new Exception(ex.Message);
      }
   }

   private static string Encrypt(string strText, string strEncrKey) {
      byte[] iv = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef, 0x12, 0x34, 0x78, 0x56, 0x90, 0xab, 0xcd, 0xef, 0x12, 0x34, 0x56, 0x90, 0x78, 0xab, 0xcd, 0xef };
      byte[] IV;
      // The first 24 characters of the key string, as UTF-8 bytes, are passed as the key, and the
      // fixed byte array is passed as the IV. A key string shorter than 24 characters makes
      // Substring throw.
      IV = System.Text.Encoding.UTF8.GetBytes(strEncrKey.Substring(0, 24));
      TripleDESCryptoServiceProvider dCSP = new TripleDESCryptoServiceProvider();
      byte[] byt;
      byt = System.Text.Encoding.UTF8.GetBytes(strText);

      MemoryStream ms = new MemoryStream();
      CryptoStream cs = new CryptoStream(ms,
         dCSP.CreateEncryptor(IV, iv), CryptoStreamMode.Write);

      cs.Write(byt, 0, byt.Length);
      // FlushFinalBlock writes the padded last block; without it the output would be incomplete.
      cs.FlushFinalBlock();

      return Convert.ToBase64String(ms.ToArray());
   }

   private static string Decrypt(string strText, string strDecrKey) {
      byte[] iv = { 0x12, 0x34, 0x56, 0x78, 0x90, 0xab, 0xcd, 0xef, 0x12, 0x34, 0x78, 0x56, 0x90, 0xab, 0xcd, 0xef, 0x12, 0x34, 0x56, 0x90, 0x78, 0xab, 0xcd, 0xef };
      byte[] IV;
      IV = System.Text.Encoding.UTF8.GetBytes(strDecrKey.Substring(0, 24));

      byte[] inputByteArray;
      TripleDESCryptoServiceProvider DCSP = new TripleDESCryptoServiceProvider();
      // Input that is not valid Base64 throws FormatException here, and ProcessPassword rethrows
      // it.
      inputByteArray = Convert.FromBase64String(strText);
      MemoryStream ms = new MemoryStream();
      CryptoStream cs = new CryptoStream(ms,
         DCSP.CreateDecryptor(IV, iv), CryptoStreamMode.Write);
      cs.Write(inputByteArray, 0, inputByteArray.Length);
      cs.FlushFinalBlock();

      System.Text.Encoding encoding = System.Text.Encoding.UTF8;

      return encoding.GetString(ms.ToArray());
   }
}
