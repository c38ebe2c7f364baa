/*
 * Reports that SignCharacter could not measure a character for rendering.
 */
using System;

namespace SolviTra.Classes
{
    internal class SignCharacterException : Exception
    {
        public SignCharacterException(string message) : base(message) {}
    }
}
