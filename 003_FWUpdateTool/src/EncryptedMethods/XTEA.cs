/*
 * Enciphers or deciphers one two-word block with a four-word key. Decrypt reverses Encrypt only
 * when both get the same round count and key.
 */
namespace EncryptedMethods
{
    /// <summary>
    /// XTEA block cipher (64-bit block, 128-bit key). Both methods work on v in place.
    /// </summary>
    public class XTEA
    {
        private const uint Delta = 0x9E3779B9;

        public void Encrypt(uint num_rounds, uint[] v, uint[] key)
        {
            uint v0 = v[0], v1 = v[1], sum = 0;
            for (uint i = 0; i < num_rounds; i++)
            {
                v0 += (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
                sum += Delta;
                v1 += (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
            }
            v[0] = v0;
            v[1] = v1;
        }

        public void Decrypt(uint num_rounds, uint[] v, uint[] key)
        {
            // Starting at Delta times the round count, wrapping modulo 2^32, gives the sum Encrypt
            // ends on. Each round then undoes one of Encrypt's rounds, last first.
            uint v0 = v[0], v1 = v[1], sum = Delta * num_rounds;
            for (uint i = 0; i < num_rounds; i++)
            {
                v1 -= (((v0 << 4) ^ (v0 >> 5)) + v0) ^ (sum + key[(sum >> 11) & 3]);
                sum -= Delta;
                v0 -= (((v1 << 4) ^ (v1 >> 5)) + v1) ^ (sum + key[sum & 3]);
            }
            v[0] = v0;
            v[1] = v1;
        }
    }
}
