/*
 * Issues and checks signed activation keys. GenerateActivationKey serializes ActivationKeyData to
 * JSON and signs its UTF-8 bytes with the RSA private key from an embedded PFX. It returns the
 * Base64 payload and the Base64 signature joined by a delimiter. ValidateActivationKey reverses
 * this: it splits the key and decodes the payload, then verifies the signature with the public key
 * from an embedded certificate. It then compares the machine ID and finally checks expiry.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using ZenroZa.Shared.Model.Licence;

namespace ZenroZa.Shared.Classes.Licence
{
    public static class Activation
    {
        private const string _PrivateKeyResourceName = "ZenroZa.Shared.Resources.SylenixLicencing.pfx";
        private const string _PublicKeyResourceName = "ZenroZa.Shared.Resources.PublicKey.cer";
        /// <summary>
        /// This character never occurs in Base64 text, so it cleanly separates the payload from the
        /// signature.
        /// </summary>
        private const char delimiter = '±';
        /// <summary>
        /// Object identifier of SHA-1, passed as the hash for both signing and verifying; the two
        /// must match or every key fails verification.
        /// </summary>
        static readonly string hashAlgorithm = CryptoConfig.MapNameToOID("SHA1");

        public static string GenerateActivationKey(ActivationKeyData data)
        {
            string result = String.Empty;

            // create JSON
            string jsonData = JsonConvert.SerializeObject(data, Formatting.None, new JsonSerializerSettings { NullValueHandling = NullValueHandling.Ignore });
            var jsonBytes = Encoding.UTF8.GetBytes(jsonData);
            var b64 = Convert.ToBase64String(jsonBytes);

            // sign it
            var publicKeyCert = GetPublicKey();
            var rsa = (RSACryptoServiceProvider)GetPrivateKeyForPublic(publicKeyCert);
            // The signature covers the raw JSON bytes, not the Base64 text, which is why
            // validation decodes the payload before verifying.
            var sig = rsa.SignData(jsonBytes, hashAlgorithm);
            var b64sig = Convert.ToBase64String(sig);

            // The result has the form payloadBase64±signatureBase64.
            result = string.Format("{0}{2}{1}", b64, b64sig, delimiter);
            return result;
        }

        public static ValidationStatus ValidateActivationKey(string key, string machineid)
        {
            // json data can contain periods, so a dedicated delimiter is used
            if (!key.Contains(delimiter))
            {
                return ValidationStatus.Invalid;
            }

            // Only the first and last parts are used, so any extra delimited parts in between are
            // ignored.
            var keyparts = key.Split(delimiter);

            // A part that is not valid Base64 makes Convert.FromBase64String throw FormatException
            // to the caller instead of returning Invalid.
            var payload = Encoding.UTF8.GetString(Convert.FromBase64String(keyparts.First()));
            // Re-encoding the decoded text reproduces the signed bytes for any payload that was
            // valid UTF-8.
            var payloadBytes = Encoding.UTF8.GetBytes(payload);
            var b64sig = keyparts.Last();
            var sig = Convert.FromBase64String(b64sig);

            ActivationKeyData contract;
            try
            {
                // Only JsonReaderException is turned into Invalid; other deserialization
                // exceptions propagate.
                contract = JsonConvert.DeserializeObject<ActivationKeyData>(payload);
            }
            catch (JsonReaderException)
            {
                contract = null;
            }

            if (contract == null)
            {
                return ValidationStatus.Invalid;
            }

            // validate signature and machine
            RSACryptoServiceProvider rsa = (RSACryptoServiceProvider)GetPublicKey().PublicKey.Key;
            // Both checks must pass, and the machine ID match ignores case, so "ABC" and "abc"
            // count as the same machine.
            bool valid = rsa.VerifyData(payloadBytes, hashAlgorithm, sig) && contract.MachineID.Equals(machineid, StringComparison.InvariantCultureIgnoreCase);

            // check it
            if (!valid)
            {
                return ValidationStatus.Invalid;
            }

            // Expiry is checked only after the signature and machine pass, so a forged or foreign
            // key reports Invalid, never Expired. A key with no expiry date never expires, and the
            // date is compared with UTC now.
            var expired = contract.DateExpires.HasValue ? contract.DateExpires < DateTime.UtcNow : false;
            return expired ? ValidationStatus.Expired : ValidationStatus.Valid;
        }

        private static RSA GetPrivateKeyForPublic(X509Certificate2 publickey)
        {
            byte[] binarykeyStore = null;
            using (Stream keyfilePFXStream = typeof(ActivationKeyData).Assembly.GetManifestResourceStream(_PrivateKeyResourceName))
            {
                // A missing embedded resource gives a null stream, which is reported as an
                // ApplicationException naming the resource.
                if (keyfilePFXStream == null)
                {
                    throw new ApplicationException(_PrivateKeyResourceName + " needs adding as a resource");
                }
                // The whole resource is read into one buffer sized from the stream length.
                int length = (int)keyfilePFXStream.Length;
                binarykeyStore = new byte[length];
                keyfilePFXStream.Read(binarykeyStore, 0, length);
            }


            if (binarykeyStore == null)
            {
                throw new ApplicationException("Unable to find private key!");
            }

            X509Certificate2Collection certificates = new X509Certificate2Collection();
            certificates.Import(binarykeyStore, "PRIVATE_KEY_PASSWORD_PLACEHOLDER", X509KeyStorageFlags.PersistKeySet);

            // The first certificate in the PFX must carry an RSA private key usable as
            // RSACryptoServiceProvider, or the cast throws.
            return (RSACryptoServiceProvider)certificates[0].PrivateKey;
        }

        private static X509Certificate2 GetPublicKey()
        {
            byte[] binarykeyStore = null;
            using (Stream keyfilePFXStream = typeof(ActivationKeyData).Assembly.GetManifestResourceStream(_PublicKeyResourceName))
            {
                if (keyfilePFXStream == null)
                {
                    throw new ApplicationException(_PublicKeyResourceName + " needs adding as a resource");
                }
                int length = (int) keyfilePFXStream.Length;
                binarykeyStore = new byte[length];
                keyfilePFXStream.Read(binarykeyStore, 0, length);
            }


            if (binarykeyStore == null)
            {
                throw new ApplicationException("Unable to find public key!");
            }

            X509Certificate2Collection certificates = new X509Certificate2Collection();
            certificates.Import(binarykeyStore, String.Empty, X509KeyStorageFlags.PersistKeySet);
            // The first certificate in the resource supplies the public key that verifies
            // signatures.
            return certificates[0];
        }
    }
}
