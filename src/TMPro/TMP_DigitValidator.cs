/*
 * Lets only the characters 0 to 9 into a TextMeshPro input field. Each accepted digit is appended
 * to the end of the text and the caret advances by one; any other character returns 0.
 */
namespace TMPro
{
    using System;
    using UnityEngine;

    [Serializable]
    public class TMP_DigitValidator : TMP_InputValidator
    {
        // Custom text input validation function
        public override char Validate(ref string text, ref int pos, char ch)
        {
            if (ch >= '0' && ch <= '9')
            {
                text += ch;
                pos += 1;
                return ch;
            }

            return (char)0;
        }
    }
}
