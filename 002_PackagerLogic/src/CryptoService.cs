/*
 * Provides RC2 encryption and decryption, key derivation and MD5 hashing, all through static
 * members. Encrypt and Decrypt each take a transform from GetEncryptor or GetDecryptor. Each then
 * hands the transform to the matching Release method, which removes it from its static dictionary
 * and disposes it, so a transform lives for one call only. GenerateUID chains GenerateKey, Encrypt
 * and GetMD5Hash to turn a semicolon-separated info string, as built by InitBaseInfo, into a hex
 * identifier.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Text;

namespace PackagerLogic
{
    public class CryptoService
    {
        /// <summary>
        /// Eight bytes, RC2's block size, used as the IV of every transform created here.
        /// </summary>
        static byte[] IV = new byte[8];
        /// <summary>
        /// Keyed by byte[] under the default comparer, so a lookup matches only the very array
        /// instance stored, not equal contents; the encryptor dictionary behaves the same way.
        /// </summary>
        static Dictionary<byte[], ICryptoTransform> sm_decryptors = new Dictionary<byte[], ICryptoTransform>();
        static Dictionary<byte[], ICryptoTransform> sm_encryptors = new Dictionary<byte[], ICryptoTransform>();

        public static ICryptoTransform GetDecryptor(byte[] cKey)
        {
            if (sm_decryptors.ContainsKey(cKey))
            {
                return sm_decryptors[cKey];
            }

            // A new RC2 provider in its default CBC mode with PKCS7 padding; the key must have a
            // length RC2 accepts, such as the 16 bytes GenerateKey yields.
            SymmetricAlgorithm sym = new RC2CryptoServiceProvider();
            ICryptoTransform decryptor = sym.CreateDecryptor(cKey, IV);

            // The dictionary holds a copy of the key, so later changes to the caller's array do
            // not alter the stored entry.
            byte[] cKeyBytes = cKey.Clone() as byte[];
            sm_decryptors.Add(cKeyBytes, decryptor);

            return decryptor;
        }

        public static ICryptoTransform GetEncryptor(byte[] cKey)
        {
            if (sm_encryptors.ContainsKey(cKey))
            {
                return sm_encryptors[cKey];
            }

            SymmetricAlgorithm sym = new RC2CryptoServiceProvider();
            ICryptoTransform encryptor = sym.CreateEncryptor(cKey, IV);

            byte[] cKeyBytes = cKey.Clone() as byte[];
            sm_encryptors.Add(cKeyBytes, encryptor);

            return encryptor;
        }

        public static string InitBaseInfo(string strGUID, string strISVName, string strIndustry, string strMVName, string strCountry)
        {
            SAPB1.Addon.Logger.GetLogger().Write("UIDGenerator.Initialize", System.Diagnostics.TraceLevel.Info);

            // Pairs are appended in a fixed order, each ending in ';'; for GUID "G" and ISVName
            // "I" the string begins "Version=1.0;GUID=G;ISVName=I;".
            string strBaseInfo = "Version=1.0;";

            strBaseInfo += "GUID=" + strGUID + ";";
            strBaseInfo += "ISVName=" + strISVName + ";";
            strBaseInfo += "Industry=" + strIndustry + ";";
            strBaseInfo += "MVName=" + strMVName + ";";
            strBaseInfo += "Country=" + strCountry + ";";

            return strBaseInfo;
        }

        public static bool Decrypt(byte[] cSource, out byte[] cDecrypted, byte[] cKey)
        {
            ICryptoTransform deCryptor = GetDecryptor(cKey);
            // A wrong key or bad padding surfaces as an exception, not as a false result, so the
            // true returned below means success.
            cDecrypted = deCryptor.TransformFinalBlock(cSource, 0, cSource.Length);

            // Release disposes the transform straight after its single use, so the reference must
            // not be used again.
            ReleaseDecryptor(deCryptor);

            return true;
        }

        public static bool Encrypt(byte[] cSource, out byte[] cEncrypted, byte[] cKey)
        {
            ICryptoTransform encryptor = GetEncryptor(cKey);
            // PKCS7 padding rounds the output up to the next multiple of 8 bytes and adds a full
            // block when the input already fits: 10 bytes give 16, and 8 bytes also give 16.
            cEncrypted = encryptor.TransformFinalBlock(cSource, 0, cSource.Length);

            ReleaseEncryptor(encryptor);
            
            return true;
        }

        public static string GenerateUID(string strBaseInfo)
        {
            // Encrypt first
            byte[] cKey = GenerateKey("UID_KEY_PLACEHOLDER");
            // UTF-16 gives two bytes per character; with the fixed key and shared IV, equal info
            // strings always encrypt to equal bytes and so give the same identifier.
            byte[] cOriginal = Encoding.Unicode.GetBytes(strBaseInfo);
            byte[] cEncrypted;
            Encrypt(cOriginal, out cEncrypted, cKey);

            byte[] cHashValue = GetMD5Hash(cEncrypted);

            string strMD5 = string.Empty;

            // The 16 MD5 bytes become uppercase two-digit hex, so the identifier is always 32
            // characters long; a byte of 10 becomes "0A".
            foreach (byte b in cHashValue)
            {
                strMD5 += b.ToString("X2");
            }

            return strMD5;
        }

        public static byte[] GenerateKey(string strKey)
        {
            char[] charKeys = strKey.ToCharArray();

            // Reversing, then adding each position to its character, changes the text before
            // hashing; "abc" reverses to "cba", and adding 0, 1 and 2 gives "ccc".
            Array.Reverse(charKeys);

            for (int i = 0; i < charKeys.Length; i++)
            {
                charKeys[i] += (char)i;
            }

            byte[] cKeys = Encoding.Unicode.GetBytes(charKeys);

            // MD5 always yields 16 bytes, so the key is 128 bits whatever the length of the input
            // string.
            return GetMD5Hash(cKeys);
        }

        public static byte[] GetMD5Hash(byte[] cKeys)
        {
            MD5CryptoServiceProvider md5 = new MD5CryptoServiceProvider();
            byte[] md5Data = md5.ComputeHash(cKeys);

            return md5Data;
        }

        public static void ReleaseDecryptor(ICryptoTransform decryptor)
        {
            byte[] removeKey = null;
            // The search compares the transform by reference because the caller passes the
            // transform, not its key. Removal waits until after the loop because changing a
            // dictionary while enumerating it throws.
            foreach (byte[] cKey in sm_decryptors.Keys)
            {
                if (object.ReferenceEquals(sm_decryptors[cKey], decryptor))
                {
                    removeKey = cKey;
                    break;
                }
            }

            if (removeKey != null)
            {
                sm_decryptors.Remove(removeKey);
                decryptor.Dispose();
            }
            else
            {
                // A transform that is not found, including one already released, raises an
                // exception and is not disposed.
                throw new Exception("Can't release a descryptor which is not created in CrptorService");
            }
        }

        public static void ReleaseEncryptor(ICryptoTransform encryptor)
        {
            // Mirrors ReleaseDecryptor over the encryptor dictionary.
            byte[] removeKey = null;
            foreach (byte[] cKey in sm_encryptors.Keys)
            {
                if (object.ReferenceEquals(sm_encryptors[cKey], encryptor))
                {
                    removeKey = cKey;
                    break;
                }
            }

            if (removeKey != null)
            {
                sm_encryptors.Remove(removeKey);
                encryptor.Dispose();
            }
            else
            {
                throw new Exception("Can't release a enscryptor which is not created in CrptorService");
            }
        }
    }
}
