using System;
using System.Drawing;
using System.Net;
using System.Security.Cryptography;
using System.Text;

namespace Helpers
{
    public static class Md5Helper
    {
        // 32 lowercase hex digits of the MD5 of the text's UTF-8 bytes.
        public static string EncryptWithMD5(string source)
        {
            using (MD5 md5 = MD5.Create())
            {
                byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(source));
                StringBuilder sb = new StringBuilder();
                foreach (byte b in hash)
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        // 512 gives "512 B", 1536 "1.5 KB", 2359296 "2.25 MB".
        public static string FormatFileSize(double bytes)
        {
            string[] units = { "B", "KB", "MB", "GB", "TB" };
            int i = 0;
            while (bytes >= 1024 && i < units.Length - 1)
            {
                bytes = bytes / 1024;
                i++;
            }
            return Math.Round(bytes, 2).ToString(System.Globalization.CultureInfo.InvariantCulture) + " " + units[i];
        }
    }

    public static class RandomHelper
    {
        private static Random random = new Random();

        public static string GetRandomString(int length, bool useNum, bool useLow, bool useUpp, bool useSpe, string custom)
        {
            string chars = custom;
            if (useNum) chars += "0123456789";
            if (useLow) chars += "abcdefghijklmnopqrstuvwxyz";
            if (useUpp) chars += "ABCDEFGHIJKLMNOPQRSTUVWXYZ";
            if (useSpe) chars += "!\"#$%&'()*+,-./:;<=>?@[\\]^_`{|}~";
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < length; i++)
            {
                sb.Append(chars[random.Next(chars.Length)]);
            }
            return sb.ToString();
        }

        // Each channel stays at or below 200, so the colour is never the white that the barrage
        // form makes transparent and stays readable on a light slide.
        public static Color GetRandomColor()
        {
            return Color.FromArgb(random.Next(201), random.Next(201), random.Next(201));
        }
    }

    public static class HttpHelper
    {
        public static string HttpPost(string url, string postData, string cookie)
        {
            WebClient wc = new WebClient();
            wc.Headers.Add("Content-Type", "application/x-www-form-urlencoded");
            wc.Headers.Add("Cookie", cookie);
            byte[] reply = wc.UploadData(url, "POST", Encoding.UTF8.GetBytes(postData));
            wc.Dispose();
            return Encoding.UTF8.GetString(reply);
        }

        // WebClient sends the file as multipart/form-data in the field "file" with its name.
        public static string UploadFile(string url, string localFile, string cookie)
        {
            WebClient wc = new WebClient();
            wc.Headers.Add("Cookie", cookie);
            byte[] reply = wc.UploadFile(url, "POST", localFile);
            wc.Dispose();
            return Encoding.UTF8.GetString(reply);
        }

        public static string UrlEncode(string str)
        {
            return WebUtility.UrlEncode(str);
        }
    }

    /// <summary>
    /// Keyed reversible encoding of the remembered-user file: UTF-8 bytes XORed with an MD5
    /// keystream of a fixed key, then Base64.
    /// </summary>
    public static class AuthcodeHelper
    {
        private static string key = "QuanoRix_remember_user_key";

        public static string Encode(string source)
        {
            return Convert.ToBase64String(xor(Encoding.UTF8.GetBytes(source)));
        }

        // Text that is not Base64 or not UTF-8 after decoding gives "".
        public static string Decode(string source)
        {
            try
            {
                return new UTF8Encoding(false, true).GetString(xor(Convert.FromBase64String(source)));
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static byte[] xor(byte[] data)
        {
            byte[] result = new byte[data.Length];
            byte[] block = new byte[0];
            using (MD5 md5 = MD5.Create())
            {
                for (int i = 0; i < data.Length; i++)
                {
                    if (i % 16 == 0)
                    {
                        block = md5.ComputeHash(Encoding.UTF8.GetBytes(key + (i / 16)));
                    }
                    result[i] = (byte)(data[i] ^ block[i % 16]);
                }
            }
            return result;
        }
    }
}
