/*
 * Implements an on-screen keyboard control: LoadLayout builds one button per non-spacer key,
 * ArrangeKeys places them on a column grid at load and on every resize, and UpdateFaces refreshes
 * labels and colors from the shift, caps and language state. Key_Click either toggles that state
 * or turns the key into a SendKeys string for the focused control. mButtons is kept in layout
 * order, which ArrangeKeys relies on to pair keys with buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SurveyToGo.Pocket.ControlsV2
{
    /// <summary>
    /// On-screen keyboard built from a KeyBoardLayoutDefintion: one row of buttons per layout row,
    /// each key as wide as its Columns. The keys never take the focus, so a pressed key is typed
    /// into the control that has it. Shift is released after the next typed key; caps lock and
    /// the language layer stay until pressed again.
    /// </summary>
    public class KeyBoard : UserControl
    {
        /// <summary>
        /// A button that can't be selected, so clicking it leaves the focus where it was; Key ties
        /// it to its layout entry.
        /// </summary>
        private class KeyButton : Button
        {
            public KeyBoardKey Key;

            public KeyButton()
            {
                SetStyle(ControlStyles.Selectable, false);
            }
        }

        private KeyBoardLayoutDefintion mLayout;
        /// <summary>
        /// One entry per non-null, non-spacer key, in row then key order; ArrangeKeys walks the
        /// layout in the same order to match each key with its button.
        /// </summary>
        private List<KeyButton> mButtons = new List<KeyButton>();
        private bool mShift;
        private bool mCaps;
        private bool mLangShift;
        private Color mKeyColor = SystemColors.Control;
        private Color mSpecialKeyColor = SystemColors.ControlDark;

        public KeyBoard()
        {
            // The keyboard itself also refuses the focus, so clicks on its background don't take
            // it from the target control.
            SetStyle(ControlStyles.Selectable, false);
        }

        public void SetColors(Color inKeyColor, Color inSpecialKeyColor, Color inBackColor)
        {
            mKeyColor = inKeyColor;
            mSpecialKeyColor = inSpecialKeyColor;
            BackColor = inBackColor;
            // Faces are repainted at once so a color change shows without reloading the layout.
            UpdateFaces();
        }

        public void LoadLayout(KeyBoardLayoutDefintion inLayout)
        {
            mLayout = inLayout;
            SuspendLayout();
            // Old buttons are removed and disposed before the new layout is built, so reloading
            // doesn't pile up controls.
            foreach (KeyButton tButton in mButtons)
            {
                Controls.Remove(tButton);
                tButton.Dispose();
            }
            mButtons.Clear();
            // A null layout or null rows leave the keyboard empty.
            if (mLayout != null && mLayout.Rows != null)
            {
                foreach (KeyBoardRow tRow in mLayout.Rows)
                {
                    if (tRow == null || tRow.Keys == null)
                    {
                        continue;
                    }
                    foreach (KeyBoardKey tKey in tRow.Keys)
                    {
                        if (tKey != null && !tKey.IsSpacer)
                        {
                            KeyButton tButton = new KeyButton();
                            tButton.Key = tKey;
                            tButton.Click += new EventHandler(Key_Click);
                            mButtons.Add(tButton);
                            Controls.Add(tButton);
                        }
                    }
                }
            }
            // Layout is suspended while adding buttons so only one layout pass runs at
            // ResumeLayout.
            ArrangeKeys();
            UpdateFaces();
            ResumeLayout();
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            ArrangeKeys();
        }

        /// <summary>
        /// Every row is laid out over the same number of columns: that of the widest row.
        /// Spacers take their columns but get no button.
        /// </summary>
        private void ArrangeKeys()
        {
            if (mLayout == null || mLayout.Rows == null || mLayout.Rows.Length == 0)
            {
                return;
            }
            // Starts at 1 so a layout whose rows hold no columns doesn't divide by zero.
            int tMaxColumns = 1;
            foreach (KeyBoardRow tRow in mLayout.Rows)
            {
                int tColumns = 0;
                if (tRow != null && tRow.Keys != null)
                {
                    foreach (KeyBoardKey tKey in tRow.Keys)
                    {
                        if (tKey != null)
                        {
                            tColumns += tKey.Columns;
                        }
                    }
                }
                tMaxColumns = Math.Max(tMaxColumns, tColumns);
            }
            // Example: rows of 10 and 8 columns on a 240-pixel wide keyboard give 24-pixel
            // columns; the 8-column row then ends 48 pixels short of the right edge.
            float tColumnWidth = (float)ClientSize.Width / tMaxColumns;
            // Integer division: a 100-pixel height over 3 rows gives 33-pixel rows, leaving 1
            // pixel unused at the bottom; null rows still count, so they show as empty bands.
            int tRowHeight = ClientSize.Height / mLayout.Rows.Length;
            int tButtonIdx = 0;
            for (int tRowIdx = 0; tRowIdx < mLayout.Rows.Length; tRowIdx++)
            {
                KeyBoardRow tRow = mLayout.Rows[tRowIdx];
                if (tRow == null || tRow.Keys == null)
                {
                    continue;
                }
                int tColumn = 0;
                foreach (KeyBoardKey tKey in tRow.Keys)
                {
                    if (tKey == null)
                    {
                        continue;
                    }
                    if (!tKey.IsSpacer)
                    {
                        KeyButton tButton = mButtons[tButtonIdx++];
                        // Positions are computed from the float column width before truncating, so
                        // rounding doesn't accumulate along a row.
                        tButton.Bounds = new Rectangle((int)(tColumn * tColumnWidth), tRowIdx * tRowHeight,
                            (int)(tKey.Columns * tColumnWidth), tRowHeight);
                    }
                    // Spacers still advance the column, leaving a gap of their width.
                    tColumn += tKey.Columns;
                }
            }
        }

        private void UpdateFaces()
        {
            foreach (KeyButton tButton in mButtons)
            {
                KeyBoardKey tKey = tButton.Key;
                tButton.Text = tKey.GetKeyFaceName(mShift, mCaps, mLangShift);
                // Modifier keys, keys with a virtual key and keys marked special all take the
                // special color.
                bool tSpecial = tKey.IsSpecial || tKey.IsShift || tKey.IsCapsLock || tKey.IsLangShift || tKey.VirtualKey != Keys.None;
                // KnownColor.Desktop serves as the "no color set" value; any other known color on
                // the key overrides both keyboard colors.
                if (tKey.Color != KnownColor.Desktop)
                {
                    tButton.BackColor = Color.FromKnownColor(tKey.Color);
                }
                else
                {
                    tButton.BackColor = tSpecial ? mSpecialKeyColor : mKeyColor;
                }
                // a pressed shift, caps lock or language key is shown pressed
                bool tOn = (tKey.IsShift && mShift) || (tKey.IsCapsLock && mCaps) || (tKey.IsLangShift && mLangShift);
                tButton.FlatStyle = tOn ? FlatStyle.Flat : FlatStyle.Standard;
            }
        }

        private void Key_Click(object sender, EventArgs e)
        {
            KeyBoardKey tKey = ((KeyButton)sender).Key;
            // Modifier keys only toggle state and send nothing.
            if (tKey.IsShift)
            {
                mShift = !mShift;
            }
            else if (tKey.IsCapsLock)
            {
                mCaps = !mCaps;
            }
            else if (tKey.IsLangShift)
            {
                mLangShift = !mLangShift;
            }
            else
            {
                string tKeys;
                // A virtual key takes precedence over the key's text.
                if (tKey.VirtualKey != Keys.None)
                {
                    tKeys = GetVirtualKeyString(tKey.VirtualKey);
                }
                else
                {
                    tKeys = EscapeSendKeys(tKey.GetKey(mShift, mCaps, mLangShift));
                }
                if (!string.IsNullOrEmpty(tKeys))
                {
                    SendKeys.Send(tKeys);
                }
                // Shift lasts for one key: it is cleared after any non-modifier key, even when
                // nothing was sent.
                mShift = false;
            }
            // Faces refresh after every click so labels and pressed looks follow the new modifier
            // state.
            UpdateFaces();
        }

        private static string GetVirtualKeyString(Keys inKey)
        {
            switch (inKey)
            {
                case Keys.Space:
                    return " ";
                case Keys.Return:
                    return "{ENTER}";
                case Keys.Back:
                    return "{BACKSPACE}";
                case Keys.Delete:
                    return "{DELETE}";
                default:
                    // Other keys map to their enum name in braces, e.g. Keys.Tab gives {TAB}.
                    return "{" + inKey.ToString().ToUpperInvariant() + "}";
            }
        }

        /// <summary>
        /// SendKeys reads + ^ % ~ ( ) { } [ ] as commands; each is sent as itself inside braces.
        /// </summary>
        private static string EscapeSendKeys(string inText)
        {
            if (string.IsNullOrEmpty(inText))
            {
                // Null or empty text is returned as is, and Key_Click then sends nothing.
                return inText;
            }
            System.Text.StringBuilder tRes = new System.Text.StringBuilder();
            foreach (char c in inText)
            {
                if ("+^%~(){}[]".IndexOf(c) >= 0)
                {
                    // Example: "a+b" becomes "a{+}b", so the plus is typed rather than read as
                    // Shift.
                    tRes.Append('{').Append(c).Append('}');
                }
                else
                {
                    tRes.Append(c);
                }
            }
            return tRes.ToString();
        }
    }
}
