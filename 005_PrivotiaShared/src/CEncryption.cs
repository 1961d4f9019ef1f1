using System;

namespace Privotia.Shared
{
    /// <summary>
    /// Each input character becomes four output characters: two offset nibbles, the offset letter,
    /// and a checksum character.
    /// </summary>
    public class CEncryption
    {
        public CEncryption()
        {
        }

        //
        //Encrypt:  Encrypts an Atom string and returns the encrypted string
        //
        public static string Encrypt(string sValue)
        {
            string sReturnValue = "";
            char cFirstChr;
            char cSecondChr;
            char cOffsetChr;
            char cNewFirstChr;
            char cNewSecondChr;
            char cChecksumChar;

            int iLen = sValue.Length;
            int iLen2;
            int iPos;
            int iPos2;
            int iOffset;
            int iChar;

            // Offsets are random, so the same input encrypts differently on each call; Decrypt
            // reads the offset back from each chunk.
            Random rnd = new Random();

            for (iPos = 0; iPos < iLen; iPos++)
            {
                //Split the character 
                cFirstChr = (char)((sValue[iPos] & 0xF0) >> 4);
                // Only the low eight bits of each character survive; 'a' (0x61) splits into 6 and
                // 1.
                cSecondChr = (char)(sValue[iPos] & 0x0F);

                //Create a random number offset character 
                iOffset = rnd.Next(9);
                // Next(9) returns 0 to 8, so the offset letter is 'A' to 'I'. With offset 2 ('C'),
                // 'a' gives "IDC".
                cOffsetChr = (char)(iOffset + 0x41);

                //Create the two new characters
                cNewFirstChr = (char)(cOffsetChr + cFirstChr);
                cNewSecondChr = (char)(cOffsetChr + cSecondChr);

                //Append the new characters and the offset character to the string
                sReturnValue += cNewFirstChr;
                sReturnValue += cNewSecondChr;
                sReturnValue += cOffsetChr;

                //Calculate the checksum for this character set:  The sum of the encrypted 
                //characters XOR'd together, then added to thet offset character
                cChecksumChar = (char)0;
                // The checksum covers the whole output so far, not only this chunk. For "IDC" the
                // low nibbles give 9^4^3 = 0xE, and adding 'C' gives 'Q'.
                iLen2 = sReturnValue.Length;

                for (iPos2 = 0; iPos2 < iLen2; iPos2++)
                {
                    //Since the encrypted versions of the two characters will always have a 0 in 
                    //the high 4 bits, we need to remove them to get the orginal character
                    iChar = sReturnValue[iPos2] & 0x0F;

                    //XOR the modified character with the accumulated checksum character 
                    cChecksumChar = (char)(cChecksumChar ^ (char)(iChar));
                }

                //Add the offset character back into the checksum character
                cChecksumChar = (char)(cChecksumChar + cOffsetChr);

                //Append the checksum character to the return string
                sReturnValue += cChecksumChar;
            }

            return sReturnValue;
        }

        //
        //Decrypt:  Decrypts an Atom string and returns the decrypted string
        //
        public static string Decrypt(string sValue)
        {
            char cFirstChr;
            char cSecondChr;
            char cOffsetChr;
            char cNewFirstChr;
            char cNewSecondChr;

            int iLen = sValue.Length;
            int iPos;

            string sReturnValue = "";

            //If the input string isn't in the correct 4-byte chunk format, fail
            if (iLen % 4 != 0)
            {
                // Empty input passes this check and yields an empty string.
                return "";
            }

            for (iPos = 0; iPos < iLen; iPos++)
            {
                cFirstChr = sValue[iPos];
                // With the loop increment, the position advances four per chunk, so the checksum
                // character is never read.
                iPos++;

                cSecondChr = sValue[iPos];
                iPos++;

                cOffsetChr = sValue[iPos];
                iPos++;

                // Subtracting the offset letter restores the nibble: 'I' (0x49) minus 'C' gives 6.
                cNewFirstChr = (char)(cFirstChr - (cOffsetChr - 0x41) - 0x41);
                cNewSecondChr = (char)(cSecondChr - (cOffsetChr - 0x41) - 0x41);

                cNewFirstChr = (char)(cNewFirstChr << 4);
                cNewSecondChr = (char)(cNewSecondChr & 0x0F);

                cNewFirstChr += cNewSecondChr;

                sReturnValue += cNewFirstChr;
            }

            return sReturnValue;
        }
    }
}
