/*
 * Builds the fixed list of keys offered by this drop-down: fourteen named keys whose display text
 * is a localized resource string, then the lowercase letters a to z, then the digits 0 to 9. Each
 * item pairs an id with its display text, and letters and digits show their own character. Every
 * call builds and returns a new list.
 */
using System.Collections.Generic;

namespace GalmeTia
{
    /// <summary>
    /// Keys a task can press: the named keys first, then the letters and digits. The id of a named
    /// key is the element name written under send_key/key; a letter or digit is written as text.
    /// </summary>
    public class UCPressKeyComboBox : BaseDropListComboBox
    {
        protected override List<AsDataComboBoxItem> GetItemsList()
        {
            List<AsDataComboBoxItem> list = new List<AsDataComboBoxItem>();
            // Each row holds the key id and then the resource key of its display text, and rows
            // appear in the list in this order.
            string[,] asNamedKeys = {
                                        {"enter", "AS_RES_EnterKey"},
                                        {"tab", "AS_RES_TabKey"},
                                        {"backspace", "AS_RES_BackSpaceKey"},
                                        {"del", "AS_RES_DeleteKey"},
                                        {"escape", "AS_RES_EscapeKey"},
                                        {"space", "AS_RES_SpaceKey"},
                                        {"home", "AS_RES_HomeKey"},
                                        {"end", "AS_RES_EndKey"},
                                        {"pageup", "AS_RES_PageUpKey"},
                                        {"pagedown", "AS_RES_PageDownKey"},
                                        {"up", "AS_RES_UpArrowKey"},
                                        {"down", "AS_RES_DownArrowKey"},
                                        {"left", "AS_RES_LeftArrowKey"},
                                        {"right", "AS_RES_RightArrowKey"}
                                    };
            // GetLength(0) is the row count, 14 here, so a row added above needs no other change.
            for (int i = 0; i < asNamedKeys.GetLength(0); i++)
            {
                list.Add(new AsDataComboBoxItem(asNamedKeys[i, 0],
                    ASResourceProvider.GetInstance().GetString(asNamedKeys[i, 1]), ""));
            }
            // The loop bound is inclusive, so this adds 26 lowercase letters and no uppercase
            // ones.
            for (char c = 'a'; c <= 'z'; c++)
            {
                list.Add(new AsDataComboBoxItem(c.ToString(), c.ToString(), ""));
            }
            // Adds ten digits, so the list ends with 14 + 26 + 10 = 50 items.
            for (char c = '0'; c <= '9'; c++)
            {
                list.Add(new AsDataComboBoxItem(c.ToString(), c.ToString(), ""));
            }
            return list;
        }
    }
}
