/*
 * Round-trips text and files through Security's two ciphers without the OnDevice setup. The key
 * differs in case and padding between encryption and decryption, so these tests require Security
 * to trim and upper-case the key before using it.
 */
using System;
using System.IO;
using WMMobileAndriodGUI;
using Xunit;

namespace SolviVik.Tests
{
    public class SecurityTests
    {
        private readonly Security security = new Security();

        [Fact]
        public void StringsRoundTripWithTheKeyTrimmedAndUpperCased()
        {
            string des = security.Encrypt64("ABC", "secret text");
            Assert.NotEqual("secret text", des);
            // " abc " decrypts what "ABC" encrypted, which only works if the key is trimmed and
            // upper-cased.
            Assert.Equal("secret text", security.Decrypt64(" abc ", des));

            string aes = security.Encrypt256("KEY1", "secret text");
            // The 256 cipher must give different ciphertext for the same text than the 64 one.
            Assert.NotEqual(des, aes);
            Assert.Equal("secret text", security.Decrypt256("key1", aes));
        }

        [Fact]
        public void FilesRoundTrip()
        {
            string dir = Directory.CreateTempSubdirectory("solvivik-security-").FullName;
            string plain = Path.Combine(dir, "plain.txt"), encrypted = Path.Combine(dir, "encrypted"), decrypted = Path.Combine(dir, "decrypted.txt");
            // Over 2500 characters, so the file spans several thousand-byte buffers.
            File.WriteAllText(plain, "a file's contents, longer than one buffer of a thousand bytes: " + new string('x', 2500));

            security.EncryptFile256("key", plain, encrypted);
            security.DecryptFile256("KEY", encrypted, decrypted);

            Assert.DoesNotContain("contents", File.ReadAllText(encrypted));
            Assert.Equal(File.ReadAllText(plain), File.ReadAllText(decrypted));
            Directory.Delete(dir, true);
        }

        [Fact]
        public void OpeningAMissingFileThrows()
        {
            string missing = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
            // Assert.Throws matches the exact type, so the error must be a plain Exception, not a
            // subclass such as FileNotFoundException.
            Exception thrown = Assert.Throws<Exception>(() => security.OpenFile(missing, FileMode.Open, FileAccess.Read));
            Assert.Contains("does not exists", thrown.Message);
        }
    }
}
