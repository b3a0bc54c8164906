using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace AEDManager.Tests
{
    /// <summary>
    /// The Rescue Center waveform, built as frmMain builds wfDisplay, showing a 60 s rescue.
    /// </summary>
    public class WaveFormTests
    {
        /// <summary>
        /// At 25 mm/s a strip holds the whole seconds of 25 mm * zoom that fit the panel's width
        /// (96 px per inch); strips with their puck strips are 52.8 mm * zoom apart, the last
        /// without its 2 mm gap. Forward One Page goes on from the last second the strips show.
        /// </summary>
        [Fact]
        public void ForwardOnePageFollowsTheStripsShownAtEachZoom()
        {
            WaveForm wf = new WaveForm { DisplayPuckData = true, Dock = DockStyle.Fill, SubGridsPerG = 2, SubGridsPerMv = 10, SubGridsPerSecond = 25 };
            Form form = new Form { ClientSize = new System.Drawing.Size(800, 700) };
            form.Controls.Add(wf);
            form.Show();
            wf.Data = PdfReportTests.Rescue60s().Data;
            Panel panel = WizardTests.All(wf).OfType<DoubleBufferedPanel>().Single();
            TrackBar zoom = WizardTests.All(wf).OfType<TrackBar>().Single(t => t.Name == "trackBarZoom");
            foreach (int z in new[] { 12, 32 })
            {
                zoom.Value = z;
                float mm = 25.4f / 96 / (z / 16f);
                wf.SecondOffset = 0;
                wf.ForwardOnePage();
                Assert.Equal((int)(panel.Width * mm / 25) * (int)((panel.Height * mm + 2) / 52.8f), wf.SecondOffset);
            }
            form.Close();
        }

        /// <summary>
        /// With the event list dragged up as far as it goes, no room for a row below its header,
        /// stepping onto 00:02 still selects the event there, Shock Delivered.
        /// </summary>
        [Fact]
        public void SteppingOntoAnEventWithTheEventListSqueezedToItsHeaderSelectsIt()
        {
            WaveForm wf = new WaveForm { DisplayPuckData = true, Dock = DockStyle.Fill, SubGridsPerG = 2, SubGridsPerMv = 10, SubGridsPerSecond = 25 };
            using (Form form = new Form { ClientSize = new System.Drawing.Size(800, 700) })
            {
                form.Controls.Add(wf);
                form.Show();
                wf.Data = PdfReportTests.Rescue60s().Data;
                ListView list = WizardTests.All(wf).OfType<ListView>().Single();
                SplitContainer split = WizardTests.All(wf).OfType<SplitContainer>().Single(c => c.Panel1.Contains(list));
                split.SplitterDistance = split.Panel1MinSize;
                wf.SecondOffset = 1;
                wf.ForwardOneSecond();
                Assert.Equal("Shock Delivered", list.SelectedItems[0].SubItems[1].Text);
                wf.SecondOffset = 3;
                wf.BackOneSecond();
                Assert.Equal("Shock Delivered", list.SelectedItems[0].SubItems[1].Text);
            }
        }
    }
}
