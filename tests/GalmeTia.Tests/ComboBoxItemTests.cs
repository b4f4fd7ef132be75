/*
 * Checks that a plain ComboBox holding an AsDataComboBoxItem shows the item's name as its text,
 * while the selected item still carries its id in m_sId.
 */
using System.Windows.Forms;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class ComboBoxItemTests
    {
        [Fact]
        public void DropListShowsTheItemTextAndKeepsItsId()
        {
            using (ComboBox cb = new ComboBox())
            {
                cb.Items.Add(new AsDataComboBoxItem("app_1", "Notepad", "<application/>"));
                cb.SelectedIndex = 0;
                Assert.Equal("Notepad", cb.Text);
                Assert.Equal("app_1", ((AsDataComboBoxItem)cb.SelectedItem).m_sId);
            }
        }
    }
}
