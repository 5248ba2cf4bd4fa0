/*
 * Defines a serializable on-screen keyboard layout: a definition holds rows, each row holds keys,
 * and each key carries characters and captions for the normal, shifted and language-shifted
 * states, along with flags for spacer, caps, shift and language-shift keys. LoadFromString
 * deserializes a layout through GenSerializer and falls back to an empty layout when that fails.
 * LoadDefault builds a small layout in code and round-trips it through the serializer. GetKey and
 * GetKeyFaceName combine the shift, caps and language-shift state into the text a key sends and
 * the caption it displays.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Lorbenix.GenericLib;

namespace SurveyToGo.Pocket.ControlsV2
{
    public class KeyBoardLayoutDefintion
    {
        /// <summary>
        /// Null in the empty layout that LoadFromString returns when deserialization fails.
        /// </summary>
        public KeyBoardRow[] Rows;

        public static KeyBoardLayoutDefintion LoadFromString(string inString)
        {
            KeyBoardLayoutDefintion kbLayout = null;
            // When the serializer reports failure, a new definition with Rows left null is
            // returned, so callers never get a null layout from this method.
            if (!GenSerializer.DeSerializeObjectFromString<KeyBoardLayoutDefintion>(inString, out kbLayout))
            {
                kbLayout = new KeyBoardLayoutDefintion();
            }
            return kbLayout;
        }

        public static KeyBoardLayoutDefintion LoadDefault()
        {
            KeyBoardLayoutDefintion kbLayout = new KeyBoardLayoutDefintion();
            // Each row gets a 5-slot array, but row 1 fills only slots 0 to 2 and row 2 fills only
            // slots 0 to 3; code reading this layout meets null keys.
            kbLayout.Rows = new KeyBoardRow[3];

            kbLayout.Rows[0] = new KeyBoardRow();
            kbLayout.Rows[0].Keys = new KeyBoardKey[5];
            kbLayout.Rows[0].Keys[0] = new KeyBoardKey() { Key = ">" };
            kbLayout.Rows[0].Keys[1] = new KeyBoardKey() { Key = "נ" };
            kbLayout.Rows[0].Keys[2] = new KeyBoardKey() { Key = "й" };
            kbLayout.Rows[0].Keys[3] = new KeyBoardKey() { VirtualKey = Keys.Return, Name = "Enter", Columns = 2 };
            // ShiftOnCaps is false, so caps lock alone leaves this key at "2" and only Shift
            // produces "@".
            kbLayout.Rows[0].Keys[4] = new KeyBoardKey() { Key = "2", ShiftKey = "@", ShiftOnCaps = false };

            kbLayout.Rows[1] = new KeyBoardRow();
            kbLayout.Rows[1].Keys = new KeyBoardKey[5];
            kbLayout.Rows[1].Keys[0] = new KeyBoardKey() { VirtualKey = Keys.Back, Name = "Backspace" };
            kbLayout.Rows[1].Keys[1] = new KeyBoardKey() { Key = "б" };
            kbLayout.Rows[1].Keys[2] = new KeyBoardKey() { IsShift = true, Name = "Shift", Color = KnownColor.Red };

            kbLayout.Rows[2] = new KeyBoardRow();
            kbLayout.Rows[2].Keys = new KeyBoardKey[5];
            kbLayout.Rows[2].Keys[0] = new KeyBoardKey() { IsSpacer = true };
            kbLayout.Rows[2].Keys[1] = new KeyBoardKey() { VirtualKey = Keys.Space, Name = "SPACE", Columns = 2 };
            kbLayout.Rows[2].Keys[2] = new KeyBoardKey() { Name = "CAPS LOCK", Columns = 1, IsCapsLock = true };
            kbLayout.Rows[2].Keys[3] = new KeyBoardKey() { Name = "SPANISH", Columns = 1, IsLangShift = true };

            // Sanity
            string string1;
            // Round-trips the layout through the serializer, so the returned object holds only
            // what deserialization restores; if the round trip fails, LoadFromString yields an
            // empty layout.
            GenSerializer.SerializeObjectToString<KeyBoardLayoutDefintion>(kbLayout, out string1);
            kbLayout = LoadFromString(string1);

            return kbLayout;
        }
    }

    public class KeyBoardRow
    {
        public KeyBoardKey[] Keys;
    }

    public class KeyBoardKey
    {
        /// <summary>
        /// Each DefaultValue matches its field's initializer; serializers that honor DefaultValue
        /// leave out fields still holding these values.
        /// </summary>
        [DefaultValue(null)]
        public string Key;
        [DefaultValue(null)]
        public string ShiftKey;
        [DefaultValue(null)]
        public string LangShiftKey;
        [DefaultValue(Keys.None)]
        public Keys VirtualKey = Keys.None;

        [DefaultValue(null)]
        public string Name;
        [DefaultValue(null)]
        public string ShiftName;
        [DefaultValue(null)]
        public string LangShiftName;

        [DefaultValue(false)]
        public bool IsSpacer;
        [DefaultValue(false)]
        public bool IsCapsLock;
        [DefaultValue(false)]
        public bool IsShift;
        [DefaultValue(false)]
        public bool IsLangShift;
        [DefaultValue(false)]
        public bool IsSpecial;

        [DefaultValue(KnownColor.Desktop)]
        public KnownColor Color = KnownColor.Desktop;

        [DefaultValue(2)]
        public int Columns = 2;

        [DefaultValue(true)]
        public bool ShiftOnCaps = true;

        /// <summary>
        /// Caps flips shift only for keys with ShiftOnCaps. For example, caps on with Shift held
        /// gives (true &amp;&amp; true) ^ true = false, so the unshifted face appears. Language
        /// shift takes precedence over shift. An empty shifted or language face falls back to the
        /// plain face. A lone "&amp;" is doubled because Windows Forms treats "&amp;" in control
        /// text as a mnemonic prefix.
        /// </summary>
        public string GetKeyFaceName(bool inShift, bool inCaps, bool inLangShift)
        {
            bool shift = (inCaps && ShiftOnCaps) ^ inShift;
            string res = inLangShift ? GetKeyFaceName(false, true) : GetKeyFaceName(shift, false);
            if (shift || inLangShift)
            {
                if (string.IsNullOrEmpty(res))
                {
                    res = GetKeyFaceName(false, false);
                }
            }
            if (res == "&")
            {
                res = "&&";
            }
            return res;
        }

        /// <summary>
        /// Within each state, a set caption (Name, ShiftName or LangShiftName) is preferred over
        /// the key's character.
        /// </summary>
        private string GetKeyFaceName(bool inShift, bool inLangShift)
        {
            if (!inLangShift)
            {
                if (!inShift)
                {
                    if (!string.IsNullOrEmpty(Name))
                    {
                        return Name;
                    }
                    else
                    {
                        return Key;
                    }
                }
                else
                {
                    if (!string.IsNullOrEmpty(ShiftName))
                    {
                        return ShiftName;
                    }
                    else
                    {
                        return ShiftKey;
                    }
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(LangShiftName))
                {
                    return LangShiftName;
                }
                else
                {
                    return LangShiftKey;
                }
            }
        }

        /// <summary>
        /// Uses the same caps and shift combination as GetKeyFaceName but never falls back, so an
        /// unset ShiftKey or LangShiftKey returns null in that state. Example for the "2" key: caps
        /// only gives "2", and Shift gives "@".
        /// </summary>
        public string GetKey(bool inShift, bool inCaps, bool inLangShift)
        {
            bool shift = (inCaps && ShiftOnCaps) ^ inShift;
            if (!inLangShift)
            {
                if (!shift)
                {
                    return Key;
                }
                else
                {
                    return ShiftKey;
                }
            }
            else
            {
                return LangShiftKey;
            }
        }
    }
}
