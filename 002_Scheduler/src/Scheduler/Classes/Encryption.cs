/*
 * Stores text files DES-encrypted behind an 8-byte CRC-32 header and reads them back. FileSave
 * writes the header and the encrypted UTF-8 text to a .tmp file, then moves it over the target.
 * FileLoad with checkCrc skips the header, decrypts the rest and compares CRCs. The one-argument
 * FileLoad falls back to decrypting the file as having no header, and if that text starts with '<'
 * it rewrites the file in the headed form.
 */
namespace SolviTra
{
  using System;
  using System.IO;
  using System.Security.Cryptography;
  using System.Text;
  using ICSharpCode.SharpZipLib.Checksums;

  public static class Encryption
  {
    public static byte[] DesEncryptionKey = { 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF };

    /// <summary>
    /// Any failure of the checked read, including a CRC mismatch, leads to the unchecked read; if
    /// that read fails too, its exception reaches the caller.
    /// </summary>
    public static string FileLoad(string filePath, Encoding encoding = null)
    {
      try
      {
        return FileLoad(filePath, true, encoding);
      }
      catch
      {
      }
      string text = FileLoad(filePath, false, encoding);
      if (text.StartsWith("<"))
      {
        FileSave(filePath, text);
      }
      return text;
    }

    public static string FileLoad(string filePath, bool checkCrc, Encoding encoding = null)
    {
      long crcValue = 0;
      long crcCheck = 0;
      FileStream fstr = new FileStream(filePath, FileMode.Open, FileAccess.Read);
      if (checkCrc)
      {
        BinaryReader reader = new BinaryReader(fstr);
        crcValue = reader.ReadInt64();
        long pos = fstr.Position;
        reader.Close();
        fstr = new FileStream(filePath, FileMode.Open, FileAccess.Read);
        fstr.Position = pos;
      }

      DESCryptoServiceProvider des = new DESCryptoServiceProvider();
      des.Key = DesEncryptionKey;
      // The key also serves as the IV, so saving and loading must both use DesEncryptionKey for
      // both.
      des.IV = DesEncryptionKey;
      ICryptoTransform decrypt = des.CreateDecryptor();
      CryptoStream cs = new CryptoStream(fstr, decrypt, CryptoStreamMode.Read);
      StreamReader reader2 = (encoding == null) ?
        new StreamReader(cs) : new StreamReader(cs, encoding);
      string text = reader2.ReadToEnd();
      reader2.Close();
      if (checkCrc)
      {
        // The CRC covers the ASCII bytes of the decoded text, the same bytes FileSave hashes, not
        // the bytes stored in the file.
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        crcCheck = GetCrcValue(bytes);
        if (crcCheck != crcValue)
          throw new Exception("File CRC Check Error");
      }
      return text;
    }

    public static void FileSave(string filePath, string text)
    {
      // Writing to a temporary file first leaves the target untouched if encryption or writing
      // fails.
      string temp = Path.ChangeExtension(filePath, ".tmp");
      try
      {
        byte[] bytes = Encoding.ASCII.GetBytes(text);
        FileStream fs = new FileStream(temp, FileMode.Create, FileAccess.Write);
        BinaryWriter writer = new BinaryWriter(fs);
        long crcValue = GetCrcValue(bytes);
        // The uint CRC is widened and written as an 8-byte long, which FileLoad reads back with
        // ReadInt64.
        writer.Write(crcValue);
        writer.Close();
        fs = new FileStream(temp, FileMode.Append, FileAccess.Write);
        DESCryptoServiceProvider des = new DESCryptoServiceProvider();
        des.Key = DesEncryptionKey;
        des.IV = DesEncryptionKey;
        ICryptoTransform encrypt = des.CreateEncryptor();
        CryptoStream cs = new CryptoStream(fs, encrypt, CryptoStreamMode.Write);
        StreamWriter writer2 = new StreamWriter(cs, Encoding.UTF8);
        writer2.Write(text);
        writer2.Close();

        if (File.Exists(filePath))
        {
          File.Delete(filePath);
        }
        File.Move(temp, filePath);
      }
      finally
      {
        // The temporary file is removed only when the target also exists, so a save that fails
        // before the move leaves the .tmp file in place.
        if (File.Exists(temp) && File.Exists(filePath))
        {
          File.Delete(temp);
        }
      }
    }

    public static uint GetCrcValue(byte[] buffer)
    {
      // Computes the CRC-32 of the whole buffer with SharpZipLib; the value fits in 32 bits, hence
      // the uint result.
      ICSharpCode.SharpZipLib.Checksums.Crc32 crc = new Crc32();
      crc.Reset();
      crc.Update(buffer);
      return (uint)crc.Value;
    }
  }
}
