/*
 * Provides the two secrets the licensing uses: a password-derived AES key that encrypts and
 * decrypts the license XML, and a reversible mapping between a license ID and a 16-character
 * activation code. The file handler calls CreateKey with the customer number and passes the key to
 * EncryptLicFile when saving and to DecryptFile when loading, so the same customer number must be
 * supplied on both sides. The activation code functions share one fixed permutation table, and
 * decoding inverts it before checking the numeric part.
 */
using System.Security.Cryptography;
using System.Security.Cryptography.Xml;
using System.Xml;

namespace ZentaRel;

public static class WeblizenzEncryption
{
    // This function is now used only for the WebLizenz document.
    public static SymmetricAlgorithm CreateKey(string password)
    {
        var key = Aes.Create();
        var salt = "SaltSalt"u8.ToArray();
        // Derive enough bytes for both key and IV.
        byte[] derived = Rfc2898DeriveBytes.Pbkdf2(password, salt, 100000, HashAlgorithmName.SHA256, (key.BlockSize + key.KeySize) / 8);
        int ivLength = key.BlockSize / 8;
        key.IV = derived[..ivLength];
        key.Key = derived[ivLength..];
        return key;
    }

    /// <summary>
    /// Encodes the given license ID into a 16-character activation key.
    ///
    /// The algorithm works as follows:
    /// 1. The first 5 characters are the decimal representation of the given license ID.
    /// 2. The last 11 characters are the truncated multiplication of the license ID with a fixed number.
    ///    The result is truncated right, and the remaining characters are filled with zeros.
    /// 3. The characters are shuffled using a fixed swapping order.
    ///
    /// <param name="licenseId">The license ID to encode. Must be between 1000 and 37000.</param>
    /// <returns>A 16-character string </returns>
    /// <exception cref="ArgumentOutOfRangeException"></exception>
    public static string EncodeActivationCode(int licenseId)
    {
        // The range keeps the ID within five decimal digits, so the D5 part is always exactly five
        // characters.
        if (licenseId < 1000 || licenseId > 37000)
        {
            throw new ArgumentOutOfRangeException(nameof(licenseId), "License ID must be between 1000 and 37000.");
        }

        // First 5 characters: license ID as a decimal number.
        string firstPart = licenseId.ToString("D5");

        // Last 11 characters: truncated multiplication.
        ulong productTrunc = unchecked((ulong)licenseId * 123456789UL) % 1000000000000UL;
        string lastPart = productTrunc.ToString("D11");

        // Combine into 16-character code.
        string code = firstPart + lastPart;

        // Swapping order code.
        int[] swapping = [12, 5, 1, 9, 3, 14, 7, 0, 11, 4, 15, 2, 13, 8, 6, 10];
        var shuffled = new char[16];
        for (int i = 0; i < 16; i++)
        {
            // Character i of the plain code moves to position swapping[i]; the table holds each of
            // 0..15 once, so every output slot is written exactly once.
            shuffled[swapping[i]] = code[i];
        }
        return new string(shuffled);
    }

    /// <summary>
    /// Decodes a 16-character activation key back into the license ID.
    ///
    /// The algorithm works as follows:
    /// 1. The 16-character activation key is unshuffled using the swapping order.
    /// 2. The first 5 characters are parsed as the decimal representation of the license ID.
    /// 3. The last 11 characters are checked against the expected truncated multiplication result.
    /// 
    /// <param name="activationCode">The 16-character activation key to decode.</param>
    /// <returns>The license ID if the code is valid, or -1 if the code is invalid.</returns>
    public static int DecodeActivationCode(string activationCode)
    {
        // Swapping order code.
        int[] swapping = [12, 5, 1, 9, 3, 14, 7, 0, 11, 4, 15, 2, 13, 8, 6, 10];

        // Create the deswapping table.
        var deswapping = new int[16];
        for (int i = 0; i < 16; i++)
        {
            // Inverts the permutation: deswapping[p] is the plain index whose character was placed
            // at position p.
            deswapping[swapping[i]] = i;
        }

        // Unshuffle the activation code.
        var unshuffled = new char[16];
        for (int i = 0; i < 16; i++)
        {
            // An activationCode shorter than 16 characters throws IndexOutOfRangeException here,
            // and ActivateDevice does not catch it.
            unshuffled[deswapping[i]] = activationCode[i];
        }

        string code = new string(unshuffled);

        // Extract the first 5 characters as the license ID.
        int firstPart = int.Parse(code[..5]);

        // Extract the last 11 characters and verify the truncated multiplication.
        string lastPart = code.Substring(5, 11) + "0";
        ulong productTrunc = unchecked((ulong)firstPart * 123456789UL) % 1000000000000UL;
        string expectedLastPart = productTrunc.ToString("D11");
        if (lastPart != expectedLastPart)
        {
            return -1; // Invalid activation code.
        }

        return firstPart;
    }

    /// <summary>
    /// Encrypts a specific element in an XmlDocument using the given key.
    /// The element is replaced with an EncryptedData element.
    /// </summary>
    public static void EncryptLicFile(XmlDocument doc, string elementName, SymmetricAlgorithm key)
    {
        XmlNodeList nodeList = doc.GetElementsByTagName(elementName);
        if (nodeList.Count == 0)
            return;
        if (nodeList[0] is not XmlElement elementToEncrypt)
            return;

        var exml = new EncryptedXml();
        // Passing false encrypts the whole element, tag included, which is why the type is set to
        // XmlEncElementUrl and ReplaceElement later swaps out the entire element.
        byte[] encryptedBytes = exml.EncryptData(elementToEncrypt, key, false);
        var encryptedData = new EncryptedData
        {
            Type = EncryptedXml.XmlEncElementUrl
        };
        string algUrl;
        // Only AES keys are accepted; the URL recorded in EncryptionMethod tells a reader which
        // AES key size was used.
        if (key is Aes)
        {
            algUrl = key.KeySize switch
            {
                128 => EncryptedXml.XmlEncAES128Url,
                192 => EncryptedXml.XmlEncAES192Url,
                256 => EncryptedXml.XmlEncAES256Url,
                _ => "null",
            };
        }
        else
        {
            throw new CryptographicException("The specified algorithm is not supported for XML Encryption.");
        }

        encryptedData.EncryptionMethod = new EncryptionMethod(algUrl);
        encryptedData.CipherData.CipherValue = encryptedBytes;

        // Replace the plaintext element with the encrypted element.
        EncryptedXml.ReplaceElement(elementToEncrypt, encryptedData, false);
    }

    /// <summary>
    /// Decrypts an encrypted element in an XmlDocument using the given key.
    /// The encrypted element is expected to be named "EncryptedData".
    /// Returns true if decryption succeeded, false if the element is not found or decryption failed.
    /// </summary>
    public static bool DecryptFile(XmlDocument doc, SymmetricAlgorithm alg)
    {
        XmlNodeList nodeList = doc.GetElementsByTagName("EncryptedData");
        if (nodeList.Count == 0 || nodeList[0] is not XmlElement encryptedElem)
            return false;

        var encryptedData = new EncryptedData();
        encryptedData.LoadXml(encryptedElem);
        var exml = new EncryptedXml();
        try
        {
            // Decrypt the content. If the wrong password is used, this will throw a CryptographicException.
            byte[] decryptedBytes = exml.DecryptData(encryptedData, alg);
            // ReplaceData puts the decrypted element back in place of the EncryptedData node, so
            // after success the caller can read the original root from doc.DocumentElement.
            exml.ReplaceData(encryptedElem, decryptedBytes);
        }
        catch (Exception)
        {
            // Likely a wrong password, return false silently.
            return false;
        }

        return true;
    }

}
