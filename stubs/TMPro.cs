// Stand-in for TextMesh Pro: its text, dropdown and input field, and the validator base class. Not
// TextMesh Pro's code; nothing is drawn.
using UnityEngine;

namespace TMPro
{
    public class TMP_Text : Behaviour
    {
        public string text = "";
    }

    public class TextMeshProUGUI : TMP_Text { }

    public class TMP_Dropdown : Behaviour
    {
        public int value;
    }

    public abstract class TMP_InputValidator : ScriptableObject
    {
        public abstract char Validate(ref string text, ref int pos, char ch);
    }

    public class TMP_InputField : Behaviour
    {
        public string text = "";
        public int caretPosition;
        public TMP_InputValidator inputValidator;

        /// <summary>A typed character, handed to the validator with the text and caret; a character
        /// that it refuses (char 0) leaves the field as it was.</summary>
        public void Append(char ch)
        {
            string t = text;
            int pos = caretPosition;
            if (inputValidator.Validate(ref t, ref pos, ch) == 0) return;
            text = t;
            caretPosition = pos;
        }
    }
}
