using System.IO;
using System.Linq;
using System.Drawing;
using Xunit;

// One test a job of ../shared/JOBS.md, each through the program as a user runs it.
public class JobTests
{
    [Fact]
    public void StartResumesTheLastTrackPausedAtItsPosition()
    {
        using (var app = new Vpp())
        {
            string a = app.Track("a.mp3"), b = app.Track("b.ogg", "long.ogg"), gone = Path.Combine(app.Tracks, "gone.mp3");
            File.WriteAllLines(Path.Combine(Vpp.Dir, "vpp_last.txt"), new[] { gone + "|5", a + "|88200", gone + "|0", gone + "|0", b + "|8000" });
            app.Start();
            Assert.Equal("a.mp3", app.Text("__main_lbltrack"));
            Assert.Equal("0:00:02 / 0:00:03", app.Text("__main_lblcounter"));
            Assert.Equal("Play", app.Text("__main_btnplay"));
            Assert.Equal(Color.FromArgb(0, 255, 0).ToArgb(), app.Ui(() => app.Get<System.Windows.Forms.Button>("__main_btnplay").BackColor.ToArgb()));
            Assert.Equal(new[] { "+3s", "-20s", "+15m" }, new[] { "__main_btn3f", "__main_btn20b", "__main_btn15mf" }.Select(app.Text));
            Assert.Equal(new[] { a + "|88200", b + "|8000", "" }, app.Recent.Take(3));
        }
    }
}
