namespace TMPro
{
    using UnityEngine;

    /// <summary>
    /// Shapes the digits as they are typed into the form "(555) 123-4567".
    /// </summary>
    [System.Serializable]
    public class TMP_PhoneNumberValidator : TMP_InputValidator
    {
        public override char Validate(ref string text, ref int pos, char ch)
        {
            Debug.Log("Trying to validate...");

            // A non-digit is rejected by returning char 0, and the text stays the same.
            if (ch < '0' || ch > '9')
                return (char)0;

            // Example: "" becomes "(5" with the caret at 2, then "(55", then "(555) " with the
            // caret at 6, then "(555) 1", and so on up to "(555) 123-4567" at length 14.
            int length = text.Length;
            // Every case up to the current length runs, but only the case where i equals the
            // length appends. That case also writes pos last, so the text length alone decides
            // both the append and the caret.
            for (int i = 0; i < length + 1; i++)
            {
                switch (i)
                {
                    case 0: // First number
                        if (i == length) text = "(" + ch; // Add '(' as prefix for area code
                        pos = 2;
                        break;

                    case 1: // Area code second number
                        if (i == length) text = text + ch;
                        pos = 2;
                        break;

                    case 2: // Area code third number
                        if (i == length) text = text + ch;
                        pos = 3;
                        break;

                    case 3: // Add ") " suffix for area code and insert first number
                        if (i == length) text = text + ch + ") ";
                        pos = 6;
                        break;

                    // Cases 1, 4, 5 and 9 match lengths that typing here never produces, such as
                    // "(555" after an edit. They add the missing separator before the digit.
                    case 4: // Insert second number 
                        if (i == length) text = text + ") " + ch;
                        pos = 7;
                        break;

                    case 5: // Insert third number
                        if (i == length) text = text + " " + ch;
                        pos = 7;
                        break;

                    case 6: // Insert 4th number
                        if (i == length) text = text + ch;
                        pos = 7;
                        break;

                    case 7: // Insert 5th number
                        if (i == length) text = text + ch;
                        pos = 8;
                        break;

                    case 8: // Insert 6th number and add '-' suffix
                        if (i == length) text = text + ch + "-";
                        pos = 10;
                        break;

                    case 9: // Insert 7th number 
                        if (i == length) text = text + "-" + ch;
                        pos = 11;
                        break;

                    case 10: // Insert 8th number
                        if (i == length) text = text + ch;
                        pos = 11;
                        break;

                    case 11: // Insert 9th number
                        if (i == length) text = text + ch;
                        pos = 12;
                        break;

                    case 12: // Insert 10th number
                        if (i == length) text = text + ch;
                        pos = 13;
                        break;

                    // From length 14 on no case matches, so the text stops growing, yet ch is
                    // still returned as inserted.
                    case 13: // Insert 11th number
                        if (i == length) text = text + ch;
                        pos = 14;
                        break;
                }
            }

            return ch; // Return the character we inserted.
        }
    }
}
