/*
 * Checks three things about AsSnapshotUtility. An image converted to Base64 comes back with its
 * size and exact pixels. A snapshot already held in a loaded trigger's image element survives the
 * pane's save. Text that cannot be decoded gives null. The round trip passes through a serialized
 * and reparsed XmlDocument, as a profile that is saved and reopened would.
 */
using System.Drawing;
using System.Xml;
using GalmeTia;
using Xunit;

namespace GalmeTia.Tests
{
    public class SignatureSnapshotTests
    {
        [Fact]
        public void SnapshotPngSurvivesTheRoundTripThroughTheProfileXml()
        {
            AsSnapshotUtility oSnapshots = new AsSnapshotUtility();
            string sBase64;
            using (Bitmap bmp = new Bitmap(40, 30))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.White);
                    g.DrawRectangle(Pens.Red, 5, 5, 20, 10);
                }
                // One pixel with distinct channel values sits in the far corner, so the round trip
                // must keep its exact ARGB value.
                bmp.SetPixel(39, 29, Color.FromArgb(255, 10, 20, 30));
                sBase64 = oSnapshots.ConvertFromImageToBase64(bmp);
            }

            // Kept as the image of a trigger's signature in the profile, saved and read back.
            XmlDocument xd = new XmlDocument();
            xd.LoadXml("<all_data><sso_site><wnd_activate_trigger><signature>/child::wnd[@class_name=\"Notepad\"]</signature>" +
                       "<image/></wnd_activate_trigger></sso_site></all_data>");
            xd.SelectSingleNode("//image").InnerText = sBase64;
            XmlDocument xdRead = new XmlDocument();
            // Reparsing OuterXml shows that the Base64 text comes back unchanged from XML.
            xdRead.LoadXml(xd.OuterXml);

            using (Bitmap bmpRead = (Bitmap)oSnapshots.ConvertFromBase64ToImage(xdRead.SelectSingleNode("//image").InnerText))
            {
                Assert.Equal(new Size(40, 30), bmpRead.Size);
                // Pixel (5,5) is the rectangle's top-left corner and is drawn red. The rectangle
                // spans x 5 to 25 and y 5 to 15, so (10,10) lies inside it and stays white.
                Assert.Equal(Color.Red.ToArgb(), bmpRead.GetPixel(5, 5).ToArgb());
                Assert.Equal(Color.White.ToArgb(), bmpRead.GetPixel(10, 10).ToArgb());
                Assert.Equal(Color.FromArgb(255, 10, 20, 30).ToArgb(), bmpRead.GetPixel(39, 29).ToArgb());
            }
        }

        [Fact]
        public void ASnapshotInALoadedTriggerStaysWhenItsPaneSaves()
        {
            // Uses TriggerPaneTests.LoadTrigger, which places the trigger in state s1 leading to
            // s2 and returns its wrapping trigger node.
            XmlNode xn = TriggerPaneTests.LoadTrigger("<wnd_activate_trigger><signature>/wnd[@title=\"Logon\"]</signature>" +
                "<image>iVBORw0KGgo=</image><next_state_id>s2</next_state_id><actions/></wnd_activate_trigger>");
            UC_wnd_activate_trigger pane = new UC_wnd_activate_trigger();
            using (PaneHost.Open(pane, xn))
                PaneHost.Save(pane);

            // The null-conditional operator makes a missing image element fail the comparison
            // instead of throwing an exception.
            Assert.Equal("iVBORw0KGgo=", xn.SelectSingleNode("wnd_activate_trigger/image")?.InnerText);
        }

        [Fact]
        public void TextThatIsNoPngGivesNoImage()
        {
            Assert.Null(new AsSnapshotUtility().ConvertFromBase64ToImage("not base64 at all"));
        }
    }
}
